/*
 * Holds polyline records with their code, style, layer and timestamps in an integer-keyed
 * serializable dictionary, and finds them either by key or by the drawing handle stored on each
 * record. Keys come from the Index counter. Set, Remove and GetKey all locate a record by handle,
 * and nothing here keeps handles unique, so the first match in enumeration order wins. Lookups by
 * key or by handle return null on a miss.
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
using aldenor.GEO;

namespace zendeNia
{
    public class LineSymbolInfo
    {
        public PolyLine3D_X line { get; set; }
        public string code { get; set; }
        public bool closed { get; set; }
        /// <summary>
        /// Line thickness
        /// </summary>
        public double thickness { get; set; }
        public int colorIndex { get; set; }
        public string layer { get; set; }
        public bool issurface { get; set; }
        public string note { get; set; }
        public string date { get; set; }
        public string time { get; set; }

        /// <summary>
        /// Internal, so only code in this assembly sets the handle that the handle-based lookups
        /// compare against.
        /// </summary>
        internal vdHandle m_VdHandle { get; set; }
    }

    public class Cl_LineContainer
    {
        /// <summary>
        /// No lookup in this class returns this record, unlike the placeholders of the layer and
        /// point containers; misses here yield null.
        /// </summary>
        private static LineSymbolInfo nullLineInfo = new LineSymbolInfo()
                                    {
                                        line = new PolyLine3D_X(),
                                        code = string.Empty,
                                        closed = false,
                                        thickness = 0.0,
                                        colorIndex = 0, // red = 1
                                        layer = "undefined",
                                        issurface = false,
                                        note = string.Empty,
                                        date = "never",
                                        time = "now",
                                    };
        #region Constructor
        public Cl_LineContainer()
        { }
        #endregion

        #region Member
        private int m_curSize = 0;
        private SerializableDictionary<int, LineSymbolInfo> m_d_Lines = new SerializableDictionary<int, LineSymbolInfo>();
        #endregion

        #region Properties

        public SerializableDictionary<int, LineSymbolInfo> LineEntries
        {
            get { return m_d_Lines; }
            set { m_d_Lines = value; }
        }

        /// <summary>
        /// Reading advances the key counter: the first read gives 0, the next 1, and so on. It is
        /// not derived from LineEntries, so after the dictionary is replaced the counter keeps its
        /// old value unless Index is also set.
        /// </summary>
        public int Index
        {
            get { m_curSize++; return (m_curSize - 1); }
            set { m_curSize = value; }
        }

        #endregion

        #region Functions
        public LineSymbolInfo GetValue(int key)
        {
            foreach (KeyValuePair<int, LineSymbolInfo> kvp in m_d_Lines)
            {
                if (kvp.Key.Equals(key))
                    return kvp.Value;
            }
            return null;
        }

        public LineSymbolInfo GetValue(vdHandle _VdHandle)
        {
            foreach (KeyValuePair<int, LineSymbolInfo> kvp in m_d_Lines)
            {
                if (kvp.Value.m_VdHandle == _VdHandle)
                    return kvp.Value;
            }
            return null;
        }

        /// <summary>
        /// Returns -1 when no record carries the handle, so -1 cannot double as a real key for
        /// callers of this method.
        /// </summary>
        public int GetKey(vdHandle _VdHandle)
        {

            foreach (KeyValuePair<int, LineSymbolInfo> kvp in m_d_Lines)
            {
                if (kvp.Value.m_VdHandle == _VdHandle)
                    return kvp.Key;
            }
            return -1;
        }

        public void SetValue(int key, LineSymbolInfo value)
        {
            m_d_Lines[key] = value;
        }
        /// <summary>
        /// Replaces only the inner polyline of the found record's line wrapper; the record's other
        /// fields stay unchanged. Returns false, changing nothing, when the handle is not found.
        /// </summary>
        public bool Set(vdHandle _VdHandle, PolyLine3D clPolyLine)
        {
            LineSymbolInfo cl_lineInfo = GetValue(_VdHandle);
            if (cl_lineInfo == null)
                return false;

            cl_lineInfo.line.Polyline3D = clPolyLine;
            
            return true;
        }

        /// <summary>
        /// Removing inside the foreach works only because the method returns right after the
        /// removal, before the enumerator is asked for another item.
        /// </summary>
        public bool Remove(vdHandle _VdHandle)
        {
            foreach (KeyValuePair<int, LineSymbolInfo> kvp in m_d_Lines)
            {
                if (kvp.Value.m_VdHandle == _VdHandle)
                    return m_d_Lines.Remove(kvp.Key);
            }
            return false;
        }
        #endregion

    }

}
