/*
 * Describes a paper format by its name, the point PktPsUl, DeltaX and DeltaY, and LegendeX and
 * LegendeY, and loads such formats from a text file. Both loaders find a section through
 * CL_aldenorIO.LocateIniFile and read a row count from its first line. They then read that many
 * rows of seven whitespace-separated columns. LoadTypeTable puts the rows into a type table.
 * CL_aldenorMAP_PapersizeContainer keeps them in a list and can also write and read that list as
 * XML through XmlSerializer. Whenever the container's Load returns, the list holds at least one
 * entry, the default A4_quer format if nothing else.
 */
using System;
using System.Windows.Forms;

using System.Collections.Generic;
using System.Globalization;
using System.Resources;
using System.IO;

using VectorDraw.Professional.ActionUtilities;
using VectorDraw.Professional.Dialogs;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Render;
using VectorDraw.Professional.vdFigures;
using System.Xml.Serialization;

using aldenor.GEO;
using aldenor.Tools;

namespace aldenor.MAP
{
    public class CL_aldenorMAP_Papersize
    {
        internal string         m_csName;
        internal Point3D        m_PktPsUl;

        internal double         m_dDeltaX;
        internal double         m_dDeltaY;

        internal double         m_dLegendeX;
        internal double         m_dLegendeY;


        /// <summary>
        /// These defaults describe A4_quer with deltas 270 and 185 and legend values 70 and 45; the
        /// container's Load adds exactly this object when no row was loaded.
        /// </summary>
        public CL_aldenorMAP_Papersize()
        {
            m_csName = "A4_quer";
            m_PktPsUl = new Point3D();
            m_dDeltaX = 270.0;
            m_dDeltaY = 185.0;

            m_dLegendeX = 70.0;
            m_dLegendeY = 45.0;
        }

        #region Properties
        public String Name
        {
            get { return this.m_csName; }
            set { this.m_csName = value; }
        }
        public Point3D PktPsUl
        {
            get { return this.m_PktPsUl; }
            // The setter stores a new Point3D built from value instead of keeping the caller's
            // instance.
            set { this.m_PktPsUl = new Point3D(value); }
        }
        public double DeltaX
        {
            get { return this.m_dDeltaX; }
            set { this.m_dDeltaX = value; }
        }
        public double DeltaY
        {
            get { return this.m_dDeltaY; }
            set { this.m_dDeltaY = value; }
        }
        public double LegendeX
        {
            get { return this.m_dLegendeX; }
            set { this.m_dLegendeX = value; }
        }
        public double LegendeY
        {
            get { return this.m_dLegendeY; }
            set { this.m_dLegendeY = value; }
        }
        #endregion Properties

        #region TypeTable-Methoden

        public static void LoadTypeTable(CL_aldenorTypeTable clTypTbl_PapierFmt , String csDateiname)
        {
            StreamReader sr;
            String csLine;
            Int32 Cnt;

            CL_aldenorMAP_Papersize clPapier;
            String[] lsTokken;

            Char[] lcTokkenTrenner = new Char[2];

            lcTokkenTrenner[0] = ' ';
            lcTokkenTrenner[1] = '\t';

            // Clearing before opening means a file that cannot be opened, or has no matching
            // section, leaves the table empty.
            clTypTbl_PapierFmt.Clear();
            try 
            { 
                sr = new StreamReader(csDateiname); 
                if (sr == null) 
                    return ;
            }
            catch
            {
                return;
            }
/*
;Anzahl der DINA4-Zeilen -- PKTPS_X  PKTPS_Y     Delta_X  Delta_Y    Legende_X  Legende_Y
10
A4_hoch          0.0       590.42485  210.00   297.00    125.00    20.00
A4_quer          0.0       256.75740  290.00   210.00     75.00    20.00
A3_hoch          0.0       957.37681  297.00   420.00    125.00    20.00
A3_quer          0.0       333.07951  410.00   297.00     75.00    20.00 // */
            if (aldenor.Tools.CL_aldenorIO.LocateIniFile(sr, aldenor.MAP.Properties.Resources.IDS_MAP_20008, aldenor.MAP.Properties.Resources.IDS_MAP_20009))
            {
                // The first line of the section holds the number of rows that follow; a count that
                // does not parse as an integer closes the file and leaves the table empty.
                aldenor.Tools.CL_aldenorIO.NextLineIniFile(sr, out csLine);
                if (Int32.TryParse(csLine, out Cnt) == false) { sr.Close(); return; }
                // Exactly Cnt rows are read after the count line, whatever else the section
                // contains.
                for (Int32 ii = 0; ii < Cnt; ii++)
                {
                    aldenor.Tools.CL_aldenorIO.NextLineIniFile(sr, out csLine);
                    lsTokken = csLine.Split(lcTokkenTrenner, StringSplitOptions.RemoveEmptyEntries);
                    // Example: the row A4_quer 0.0 256.75740 290.00 210.00 75.00 20.00 gives
                    // PktPsUl (0.0, 256.7574), DeltaX 290, DeltaY 210, LegendeX 75 and LegendeY
                    // 20.
                    clPapier = new CL_aldenorMAP_Papersize();
                    clPapier.m_csName = lsTokken[0];
                    double dWert;
                    // A bad number closes the file and stops the whole load, but rows already
                    // added stay in the table.
                    if (Double.TryParse(lsTokken[1], NumberStyles.Float, CultureInfo.InvariantCulture, out dWert) == false) { sr.Close(); return; }
                    clPapier.m_PktPsUl.X = dWert;
                    if (Double.TryParse(lsTokken[2], NumberStyles.Float, CultureInfo.InvariantCulture, out dWert) == false) { sr.Close(); return; }
                    clPapier.m_PktPsUl.Y = dWert;
                    if (Double.TryParse(lsTokken[3], NumberStyles.Float, CultureInfo.InvariantCulture, out dWert) == false) { sr.Close(); return; }
                    clPapier.m_dDeltaX = dWert;
                    if (Double.TryParse(lsTokken[4], NumberStyles.Float, CultureInfo.InvariantCulture, out dWert) == false) { sr.Close(); return; }
                    clPapier.m_dDeltaY = dWert;
                    if (Double.TryParse(lsTokken[5], NumberStyles.Float, CultureInfo.InvariantCulture, out dWert) == false) { sr.Close(); return; }
                    clPapier.m_dLegendeX = dWert;
                    if (Double.TryParse(lsTokken[6], NumberStyles.Float, CultureInfo.InvariantCulture, out dWert) == false) { sr.Close(); return; }
                    clPapier.m_dLegendeY = dWert;
                    // Table numbers come from the loop index and so start at 1.
                    clTypTbl_PapierFmt.AddToList(ii + 1, -1, clPapier.m_csName, clPapier);
                }
            }
            sr.Close();
        }
        #endregion
    }


    #region XML-Container

    /// <summary>
    /// XmlInclude registers the element type with XmlSerializer; only public read-write properties,
    /// such as Items and the paper-size properties, reach the XML, while the internal fields and
    /// the read-only Count do not.
    /// </summary>
    [XmlInclude(typeof(CL_aldenorMAP_Papersize))]
    public class CL_aldenorMAP_PapersizeContainer
    {
        internal List<CL_aldenorMAP_Papersize>     m_liItems;

        public CL_aldenorMAP_PapersizeContainer()
        {
            m_liItems = new System.Collections.Generic.List<CL_aldenorMAP_Papersize>();
        }

        #region Properties

        public List<CL_aldenorMAP_Papersize>    Items
        {
            get
            {
                return m_liItems;
            }
            set
            {
                m_liItems = value;
            }
        }
        public int    Count
        {
            get
            {
                return m_liItems.Count;
            }
        }
        #endregion

        /// <summary>
        /// Returns the position of the first item whose name CompareTo reports as equal, or -1 when
        /// none matches; string.CompareTo compares with the current culture and is case-sensitive.
        /// </summary>
        public int  GetIndex(string csName)
        {
            for (int ii = 0; ii < this.Count; ii++)
            {
                if (m_liItems[ii].m_csName.CompareTo(csName) == 0)
                    return ii;
            }
            return -1;
        }
        #region --- Serialisierung ---

        public void Load(String csDateiname)
        {
            StreamReader sr;
            String csLine;
            Int32 Cnt;

            CL_aldenorMAP_Papersize clPapier;
            String[] lsTokken;

            Char[] lcTokkenTrenner = new Char[2];

            lcTokkenTrenner[0] = ' ';
            lcTokkenTrenner[1] = '\t';

            // Unlike LoadTypeTable, a file that cannot be opened does not end the method: sr stays
            // null and control falls through to the default entry below.
            m_liItems.Clear();
            try
            {
                sr = new StreamReader(csDateiname);
            }
            catch
            {
                sr = null;
            }
            /*
            ;Anzahl der DINA4-Zeilen -- PKTPS_X  PKTPS_Y     Delta_X  Delta_Y    Legende_X  Legende_Y
            10
            A4_hoch          0.0       590.42485  210.00   297.00    125.00    20.00
            A4_quer          0.0       256.75740  290.00   210.00     75.00    20.00
            A3_hoch          0.0       957.37681  297.00   420.00    125.00    20.00
            A3_quer          0.0       333.07951  410.00   297.00     75.00    20.00 // */
            if (sr != null)
            {
                if (aldenor.Tools.CL_aldenorIO.LocateIniFile(sr, aldenor.MAP.Properties.Resources.IDS_MAP_20008, aldenor.MAP.Properties.Resources.IDS_MAP_20009))
                {
                    aldenor.Tools.CL_aldenorIO.NextLineIniFile(sr, out csLine);
                    // A count that does not parse skips all rows, leaving the list empty for the
                    // fallback.
                    if (Int32.TryParse(csLine, out Cnt))
                    {
                        for (Int32 ii = 0; ii < Cnt; ii++)
                        {
                            aldenor.Tools.CL_aldenorIO.NextLineIniFile(sr, out csLine);
                            lsTokken = csLine.Split(lcTokkenTrenner, StringSplitOptions.RemoveEmptyEntries);
                            clPapier = new CL_aldenorMAP_Papersize();
                            clPapier.m_csName = lsTokken[0];
                            double dWert;
                            // A bad number leaves the loop with break, keeping the rows added so
                            // far and discarding the partly filled object.
                            if (Double.TryParse(lsTokken[1], NumberStyles.Float, CultureInfo.InvariantCulture, out dWert) == false) break;
                            clPapier.m_PktPsUl.X = dWert;
                            if (Double.TryParse(lsTokken[2], NumberStyles.Float, CultureInfo.InvariantCulture, out dWert) == false) break;
                            clPapier.m_PktPsUl.Y = dWert;
                            if (Double.TryParse(lsTokken[3], NumberStyles.Float, CultureInfo.InvariantCulture, out dWert) == false) break;
                            clPapier.m_dDeltaX = dWert;
                            if (Double.TryParse(lsTokken[4], NumberStyles.Float, CultureInfo.InvariantCulture, out dWert) == false) break;
                            clPapier.m_dDeltaY = dWert;
                            if (Double.TryParse(lsTokken[5], NumberStyles.Float, CultureInfo.InvariantCulture, out dWert) == false) break;
                            clPapier.m_dLegendeX = dWert;
                            if (Double.TryParse(lsTokken[6], NumberStyles.Float, CultureInfo.InvariantCulture, out dWert) == false) break;
                            clPapier.m_dLegendeY = dWert;
                            m_liItems.Add(clPapier);
                        }
                    }
                }
                sr.Close();
            }
            // With nothing loaded, one default format is added, so the list is not empty after
            // Load.
            if (m_liItems.Count <= 0)
            {
                clPapier = new CL_aldenorMAP_Papersize();
                m_liItems.Add(clPapier);
            }
        }
        /// <summary>
        /// Writes the container with XmlSerializer; a null or empty file name returns at once
        /// without touching the disk.
        /// </summary>
        public virtual void Serialize(String csFileName)
        {
            // zieht sich so rein, muss so auch wieder rauskommen
            if (csFileName == null) return;
            if (csFileName.Length <= 0) return;

            TextWriter oSerFile = null;
            try
            {
                oSerFile = new StreamWriter(csFileName);
                // GetType yields the runtime type, so a derived container is written as itself,
                // whereas Deserialize always reads CL_aldenorMAP_PapersizeContainer.
                XmlSerializer serializer = new XmlSerializer(GetType());
                serializer.Serialize(oSerFile, this);
            }
            catch (System.Exception Exc)
            {
                // The messages are only read into locals, so a failed write returns normally to
                // the caller; finally still closes the writer.
                String csMsg = Exc.Message;
                if (Exc.InnerException != null)
                {
                    String csInnerMsg = Exc.InnerException.Message;
                }
            }
            finally
            {
                if (oSerFile != null)
                    oSerFile.Close();
            }
        }
        /// <summary>
        /// Returns null for an empty name, for a file that cannot be opened and for content the
        /// serializer rejects, and otherwise returns the newly built container.
        /// </summary>
        public static CL_aldenorMAP_PapersizeContainer Deserialize(String csFilename)
        {
            if (String.IsNullOrEmpty(csFilename))
                return null;

            try
            {
                CL_aldenorMAP_PapersizeContainer clPapSizeContainer;
                FileStream oFile;
                XmlSerializer serializer = new XmlSerializer(typeof(CL_aldenorMAP_PapersizeContainer));
                oFile = new FileStream(csFilename, FileMode.Open, FileAccess.Read);
                try
                {
                    clPapSizeContainer = (CL_aldenorMAP_PapersizeContainer)serializer.Deserialize(oFile);
                    oFile.Close();
                    return clPapSizeContainer;
                }
                catch (System.Exception Exc)
                {
                    // Content that fails to deserialize is handled here, closing the open stream
                    // before returning null.
                    String csMsg = Exc.Message;
                    if (Exc.InnerException != null)
                    {
                        String csInnerMsg = Exc.InnerException.Message;
                    }
                    if (oFile != null)
                        oFile.Close();
                    return null;
                }
            }
            catch (System.Exception Exc)
            {
                // Reached when building the serializer or opening the file throws, before any
                // stream has been assigned.
                String csMsg = Exc.Message;
                if (Exc.InnerException != null)
                {
                    String csInnerMsg = Exc.InnerException.Message;
                }
                return null;
            }
        }

        #endregion --- Serialisierung ---

    }
    #endregion XML-Container
}
