using System;
using System.Collections;
using System.IO;

namespace aldenor.Tools
{
    public static class CL_aldenorString
    {
        /// <summary>Turns the '|' line marks of a message text into line breaks ("|A|B|" gives "A\r\nB").</summary>
        public static string DefLinesCrLf(this string s) => s == null ? null : s.Trim('|').Replace("|", "\r\n");
    }

    /// <summary>Reading of the maker's ini-like text files: sections "[Name]", comment lines start with ';'.</summary>
    public static class CL_aldenorIO
    {
        static bool Is(string line, string name) { line = line.Trim(); return line == name || line == "[" + name + "]"; }

        /// <summary>Positions the reader after the entry csKey of section csSection (searched from the file start).</summary>
        public static bool LocateIniFile(StreamReader sr, string csSection, string csKey)
        {
            sr.BaseStream.Seek(0, SeekOrigin.Begin); sr.DiscardBufferedData();
            string line; bool inSection = false;
            while ((line = sr.ReadLine()) != null)
            {
                if (!inSection) inSection = Is(line, csSection);
                else if (Is(line, csKey)) return true;
            }
            return false;
        }

        /// <summary>Next line that is neither empty nor a comment (';'); false at the end of the file.</summary>
        public static bool NextLineIniFile(StreamReader sr, out string csLine)
        {
            while ((csLine = sr.ReadLine()) != null)
            {
                string t = csLine.Trim();
                if (t.Length > 0 && !t.StartsWith(";")) { csLine = t; return true; }
            }
            csLine = "";
            return false;
        }
    }

    /// <summary>Item of a type table (id and designation), shown in list controls.</summary>
    public class CL_aldenorTypeTableItem
    {
        public long m_lId;
        public string m_csBezeichnung;
        public object m_oAttribut;
        public override string ToString() => m_csBezeichnung;
    }

    /// <summary>Table of (id, designation, attribute) items.</summary>
    public class CL_aldenorTypeTable : CollectionBase
    {
        public bool m_bSorted;
        public CL_aldenorTypeTable() { }
        public CL_aldenorTypeTable(bool bSorted) { m_bSorted = bSorted; }
        public CL_aldenorTypeTableItem this[int i] => (CL_aldenorTypeTableItem)List[i];
        /// <summary>Adds an item; nPos -1 appends (sorted by designation for a sorted table), otherwise inserts at nPos.</summary>
        public void AddToList(long lId, int nPos, string csBezeichnung, object oAttribut = null)
        {
            var it = new CL_aldenorTypeTableItem { m_lId = lId, m_csBezeichnung = csBezeichnung, m_oAttribut = oAttribut };
            int i = nPos >= 0 && nPos <= Count ? nPos : Count;
            if (nPos < 0 && m_bSorted) { i = 0; while (i < Count && string.Compare(((CL_aldenorTypeTableItem)List[i]).m_csBezeichnung, csBezeichnung, StringComparison.Ordinal) < 0) i++; }
            List.Insert(i, it);
        }
        /// <summary>Attribute of the item at index i.</summary>
        public object GetAttribut(int i) => ((CL_aldenorTypeTableItem)List[i]).m_oAttribut;
    }
}
