/*
 * Builds point symbol records for newly captured points. A manager keeps the numbering state and
 * options. Each GetNewPointSymbolInfo call consumes one number from the active counter, rounds the
 * coordinates and stamps the record with the current local date and time.
 */
using System;

using VectorDraw.Geometry;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdPrimaries;

using System.Xml.Serialization;
using System.Windows.Forms;

using obmeno.Util;

using aldenor.Geo.Vd;
using zendeNia;
using aldenor.GEO;

namespace zendeNia
{
    public class PointSymbolInfo
    {
        public Point3D punkt;
        public string PointNo { get; set; }
        public string code { get; set; }
        public double scale { get; set; }
        public string layer { get; set; }
        public string note { get; set; }
        public string date { get; set; }
        public string time { get; set; }

        internal vdHandle m_VdHandle { get; set; }
    }

    public class CL_PointSymbolInfoManager
    {
        #region Constructor

        internal CL_PointSymbolInfoManager()
        {
        }
        #endregion

        #region Member
        internal string m_csPointName = string.Empty;
        internal int m_nPointNo = 1;
        internal int m_nPointNo_Auto = 1;

        /// <summary>
        /// Chooses which of the two counters numbers the next point. Each counter advances only
        /// when it is used, so switching modes resumes each sequence where it stopped.
        /// </summary>
        internal bool m_bPunktNo_Auto = true;

        /// <summary>
        /// When true, new records get an empty note and m_csDescriptionText is ignored.
        /// </summary>
        internal bool m_bDescription_Auto = true;
        internal string m_csDescriptionText = string.Empty;

        internal SymbolInfo m_clStandardSymbol = new SymbolInfo("SystemDrawings\\greenRing_PntNo.vdcl", 0.2, "OBMENO_Geo_PktDgm", "PktDgm");

        #endregion

        #region Functions
        /// <summary>
        /// Rounds each coordinate up, toward positive infinity, to four decimals: 1.23451 gives
        /// 1.2346 and -1.23456 gives -1.2345. The code field is not set, so it stays null, and date
        /// and time use the current culture's short formats.
        /// </summary>
        internal PointSymbolInfo GetNewPointSymbolInfo(Point3D clPoint, double dScaleFactor, string csLayer)
        {
            DateTime dt = DateTime.Now;

            string csDescription = m_bDescription_Auto ? string.Empty : m_csDescriptionText;

            string csPointNo = string.Empty;

            // Auto mode gives plain numbers such as 1, 2. Otherwise the name and the counter are
            // joined, so name P with counter 7 gives P_7, then P_8.
            if (m_bPunktNo_Auto)
                csPointNo = string.Format("{0}", m_nPointNo_Auto++);
            else
                csPointNo = string.Format("{0}_{1}", m_csPointName, m_nPointNo++);


            //Zweck runden auf max 4 nachkommastellen
            PointSymbolInfo clPointInfo = new PointSymbolInfo()
            {
                punkt = new Point3D(Math.Ceiling(clPoint.X * 10000) / 10000, Math.Ceiling(clPoint.Y * 10000) / 10000, Math.Ceiling(clPoint.Z * 10000) / 10000),
                PointNo = csPointNo,
                scale = dScaleFactor,
                layer = csLayer,
                note = csDescription,
                date = dt.ToShortDateString(),
                time = dt.ToShortTimeString(),
            };
            return clPointInfo;
        }
        #endregion
    }   // class CL_PointSymbolInfoManager
}
