/*
 * Keeps layer records in an integer-keyed serializable dictionary, with a counter that hands out
 * keys and a shared placeholder record for lookups that miss. Callers take a key from Index, store
 * the record with SetValue and read it back with GetValue.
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
    public class Cl_LayerContainer
    {
        /// <summary>
        /// Static, so it is shared by every container. GetValue returns this same instance for each
        /// missing key, so a change made to a returned placeholder shows up on later misses.
        /// </summary>
        private static LayerInfo nullLineInfo = new LayerInfo()
                                    {
                                        Name = "undefined",
                                        date = "never",
                                        time = "now",
                                    };
        #region Constructor
        public Cl_LayerContainer()
        { }
        #endregion

        #region Member
        private int m_curSize = 0;
        private SerializableDictionary<int, LayerInfo> m_d_Layers = new SerializableDictionary<int, LayerInfo>();
        #endregion

        #region Properties

        public SerializableDictionary<int, LayerInfo> LayerEntries
        {
            get { return m_d_Layers; }
            set { m_d_Layers = value; }
        }

        /// <summary>
        /// Each read returns the current counter and then advances it, so successive reads yield 0,
        /// 1, 2. The setter sets the value the next read returns.
        /// </summary>
        public int Index
        {
            get { m_curSize++; return (m_curSize - 1); }
            set { m_curSize = value; }
        }

        #endregion

        #region Functions
        public LayerInfo GetValue(int key)
        {
            foreach (KeyValuePair<int, LayerInfo> kvp in m_d_Layers)
            {
                if (kvp.Key.Equals(key))
                    return kvp.Value;
            }
            return nullLineInfo;
        }


        public void SetValue(int key, LayerInfo value)
        {
            m_d_Layers[key] = value;
        }
         #endregion

    }

}
