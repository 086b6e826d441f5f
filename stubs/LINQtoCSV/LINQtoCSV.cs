// Stand-in for the outside library LINQtoCSV (not available here): reads and writes rows of a class whose
// properties carry [CsvColumn(FieldIndex = n)], columns split by one separator char, numbers in FileCultureInfo.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace LINQtoCSV
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class CsvColumnAttribute : Attribute
    {
        public int FieldIndex { get; set; }
        public bool CanBeNull { get; set; }
    }

    public class CsvFileDescription
    {
        public char SeparatorChar { get; set; } = ',';
        public bool FirstLineHasColumnNames { get; set; } = true;
        /// <summary>
        /// Never read in this stub: only properties marked [CsvColumn] become columns, while
        /// LINQtoCSV with this false uses all public fields and properties.
        /// </summary>
        public bool EnforceCsvColumnAttribute { get; set; }
        public CultureInfo FileCultureInfo { get; set; } = CultureInfo.CurrentCulture;
        public bool IgnoreUnknownColumns { get; set; }
    }

    public class CsvContext
    {
        private static PropertyInfo[] Columns(Type t)
        {
            return t.GetProperties().Where(p => p.GetCustomAttribute<CsvColumnAttribute>() != null)
                .OrderBy(p => p.GetCustomAttribute<CsvColumnAttribute>().FieldIndex).ToArray();
        }

        /// <summary>Rows of the file; read lazily while enumerated. A missing field or a bad number throws FormatException.</summary>
        public IEnumerable<T> Read<T>(string fileName, CsvFileDescription d) where T : new()
        {
            PropertyInfo[] cols = Columns(typeof(T));
            bool skip = d.FirstLineHasColumnNames;
            foreach (string line in File.ReadLines(fileName))
            {
                if (skip) { skip = false; continue; }
                if (line.Trim().Length == 0) continue;
                // Fields are split at every separator with no quote handling, unlike LINQtoCSV,
                // where a quoted field may hold the separator.
                string[] f = line.Split(d.SeparatorChar);
                if (f.Length > cols.Length && !d.IgnoreUnknownColumns) throw new FormatException("Too many columns: " + line);
                var row = new T();
                for (int i = 0; i < cols.Length; i++)
                {
                    string v = i < f.Length ? f[i].Trim() : null;
                    if (string.IsNullOrEmpty(v))
                    {
                        if (cols[i].GetCustomAttribute<CsvColumnAttribute>().CanBeNull) continue;
                        throw new FormatException("Field " + (i + 1) + " missing: " + line);
                    }
                    cols[i].SetValue(row, Convert.ChangeType(v, cols[i].PropertyType, d.FileCultureInfo));
                }
                yield return row;
            }
        }

        public void Write<T>(IEnumerable<T> values, string fileName, CsvFileDescription d)
        {
            PropertyInfo[] cols = Columns(typeof(T));
            using (var w = new StreamWriter(fileName))
            {
                if (d.FirstLineHasColumnNames) w.WriteLine(string.Join(d.SeparatorChar.ToString(), cols.Select(c => c.Name)));
                foreach (T v in values)
                    w.WriteLine(string.Join(d.SeparatorChar.ToString(), cols.Select(c => Convert.ToString(c.GetValue(v), d.FileCultureInfo))));
            }
        }
    }
}
