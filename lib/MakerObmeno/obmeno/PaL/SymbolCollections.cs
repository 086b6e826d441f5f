/*
 * Describes point and line symbols and keeps them in lookup tables keyed by name. Each collection
 * has a built-in set from DefineStandard and an optional user table read from an XML file. GetItem
 * looks in the built-in set, then in the user table, and falls back to the first built-in entry.
 * Relative block and picture paths of point symbols are resolved against the folder passed to
 * DefineStandard or LoadUserSymbolTableFromFile.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using aldenor.GEO.aldenorTools;

namespace obmeno.PaL
{
    /// <summary>A point symbol: a VectorDraw block file (.vdcl) inserted at the point, on its layer, at a scale.</summary>
    public class CL_obmenoPointSymbol
    {
        public string Name { get; set; }
        /// <summary>Block file as given (relative to the program or user symbol folder).</summary>
        public string Filename { get; set; }
        public string FullFilename { get; set; }
        public double Scale { get; set; } = 1.0;
        public string Layername { get; set; }
        public string Code { get; set; }
        /// <summary>Button picture of the symbol.</summary>
        public string FullFileName_Pic { get; set; }

        public CL_obmenoPointSymbol() { }

        public CL_obmenoPointSymbol(string name, string filename, double scale, string layername, CL_obmenoPointSymbolCollection collection)
        {
            // Name doubles as Code, so a lookup by either matches these symbols; without a
            // collection the file name is kept unresolved.
            Name = Code = name; Filename = filename; Scale = scale; Layername = layername;
            FullFilename = collection != null ? collection.Resolve(filename) : filename;
        }

        public CL_obmenoPointSymbol Clone() { return (CL_obmenoPointSymbol)MemberwiseClone(); }
    }

    /// <summary>A line symbol: pen width, line type and colour, on its layer.</summary>
    public class CL_obmenoLineSymbol
    {
        public string Name { get; set; }
        public double Width { get; set; }
        public string Code { get; set; }
        public string Layername { get; set; }
        public int ColorArgb { get; set; }
        public string LineType { get; set; }
        /// <summary>Button picture of the symbol.</summary>
        public string FullFileName_Pic { get; set; }
        /// <summary>
        /// Built anew from ColorArgb on each read and not serialised; the stored colour is the ARGB
        /// integer.
        /// </summary>
        [XmlIgnore] public CL_aldenorColor aldenorColor { get { return new CL_aldenorColor(System.Drawing.Color.FromArgb(ColorArgb)); } }

        public CL_obmenoLineSymbol() { }

        public CL_obmenoLineSymbol(string name, double width, string code, string layername, int colorArgb, CL_obmenoLineSymbolCollection collection, string lineType, string picture)
        {
            Name = name; Width = width; Code = code; Layername = layername; ColorArgb = colorArgb; LineType = lineType; FullFileName_Pic = picture;
        }

        public CL_obmenoLineSymbol Clone() { return (CL_obmenoLineSymbol)MemberwiseClone(); }
    }

    /// <summary>Point symbols by button name; the user's own table is loaded from UserPointSymbolTable.upst (XML).</summary>
    public class CL_obmenoPointSymbolCollection
    {
        /// <summary>
        /// Keyed by symbol name and not serialised directly; the Symbols property carries it to and
        /// from XML. Setting Symbols rebuilds the dictionary, and ToDictionary throws when two
        /// symbols share a name.
        /// </summary>
        [XmlIgnore] public Dictionary<string, CL_obmenoPointSymbol> Items = new Dictionary<string, CL_obmenoPointSymbol>();
        [XmlIgnore] public CL_obmenoPointSymbolCollection UserSymbolTable;
        [XmlIgnore] public string BaseDirectory = string.Empty;
        /// <summary>XML form of Items.</summary>
        public CL_obmenoPointSymbol[] Symbols { get { return Items.Values.ToArray(); } set { Items = value.ToDictionary(s => s.Name); } }

        /// <summary>
        /// The first entry Items enumerates, or null when the collection is empty; GetItem returns
        /// it for unknown and null codes.
        /// </summary>
        public CL_obmenoPointSymbol DefaultSymbol { get { return Items.Values.FirstOrDefault(); } }

        /// <summary>
        /// Empty and rooted paths pass through unchanged; any other path is combined with
        /// BaseDirectory, so SystemDrawings\PS_Ring_Red.vdcl ends up inside BaseDirectory.
        /// </summary>
        internal string Resolve(string file) { return string.IsNullOrEmpty(file) || Path.IsPathRooted(file) ? file : Path.Combine(BaseDirectory, file); }

        /// <summary>The program's own symbols (blocks in SystemDrawings beside the program).</summary>
        public void DefineStandard(string startupPath)
        {
            // BaseDirectory must be set before the symbols are built, because each constructor
            // resolves its file through Resolve; clearing first lets a second call run without Add
            // throwing on duplicate keys.
            BaseDirectory = startupPath;
            Items.Clear();
            // Each colour gives one symbol; for Red that is RingRed, block
            // SystemDrawings\PS_Ring_Red.vdcl, scale 0.25, layer OBMENO_PointsRingRed.
            foreach (string c in new[] { "Black", "Red", "Blue", "Green" })
                Items.Add("Ring" + c, new CL_obmenoPointSymbol("Ring" + c, @"SystemDrawings\PS_Ring_" + c + ".vdcl", 0.25, "OBMENO_PointsRing" + c, this));
        }

        public void LoadUserSymbolTableFromFile(string file, string directory)
        {
            // A missing file leaves any user table loaded earlier in place.
            if (!File.Exists(file)) return;
            using (FileStream fs = File.OpenRead(file))
                UserSymbolTable = (CL_obmenoPointSymbolCollection)new XmlSerializer(typeof(CL_obmenoPointSymbolCollection)).Deserialize(fs);
            // BaseDirectory is not in the XML, so it is set after loading, and only then are the
            // block and picture paths resolved.
            UserSymbolTable.BaseDirectory = directory;
            foreach (CL_obmenoPointSymbol s in UserSymbolTable.Items.Values) { s.FullFilename = UserSymbolTable.Resolve(s.Filename); s.FullFileName_Pic = UserSymbolTable.Resolve(s.FullFileName_Pic); }
        }

        /// <summary>Symbol by code/name, from the standard or the user table; the default symbol when unknown.</summary>
        public CL_obmenoPointSymbol GetItem(string code)
        {
            CL_obmenoPointSymbol s;
            // Built-in symbols win over user symbols of the same name; a null code skips both
            // lookups.
            if (code != null && Items.TryGetValue(code, out s)) return s;
            if (code != null && UserSymbolTable != null && UserSymbolTable.Items.TryGetValue(code, out s)) return s;
            return DefaultSymbol;
        }

        public CL_obmenoPointSymbol GetSymbolByButton(string buttonName) { return GetItem(buttonName); }
    }

    /// <summary>Line symbols by button name; the user's own table is loaded from UserLineSymbolTable.ulst (XML).</summary>
    public class CL_obmenoLineSymbolCollection
    {
        [XmlIgnore] public Dictionary<string, CL_obmenoLineSymbol> Entries = new Dictionary<string, CL_obmenoLineSymbol>();
        [XmlIgnore] public CL_obmenoLineSymbolCollection UserSymbolTable;
        public CL_obmenoLineSymbol[] Symbols { get { return Entries.Values.ToArray(); } set { Entries = value.ToDictionary(s => s.Name); } }

        public CL_obmenoLineSymbol DefaultSymbol { get { return Entries.Values.FirstOrDefault(); } }

        public void DefineStandard()
        {
            Entries.Clear();
            // Three solid lines of width 0.05 in black, red and blue, named and layered by
            // Color.Name, e.g. SolidRed on layer OBMENO_LinesRed.
            foreach (System.Drawing.Color c in new[] { System.Drawing.Color.Black, System.Drawing.Color.Red, System.Drawing.Color.Blue })
                Entries.Add("Solid" + c.Name, new CL_obmenoLineSymbol("Solid" + c.Name, 0.05, "Solid", "OBMENO_Lines" + c.Name, c.ToArgb(), this, "SOLID", ""));
        }

        /// <summary>The guidance screen's line symbols: the standard set.</summary>
        public void DefineStandard_Navi() { DefineStandard(); }

        public void LoadUserSymbolTableFromFile(string file, string directory)
        {
            // Unlike the point table, no paths are resolved and no base folder is kept; a missing
            // file leaves the earlier table.
            if (!File.Exists(file)) return;
            using (FileStream fs = File.OpenRead(file))
                UserSymbolTable = (CL_obmenoLineSymbolCollection)new XmlSerializer(typeof(CL_obmenoLineSymbolCollection)).Deserialize(fs);
        }

        public CL_obmenoLineSymbol GetItem(string code)
        {
            CL_obmenoLineSymbol s;
            if (code != null && Entries.TryGetValue(code, out s)) return s;
            if (code != null && UserSymbolTable != null && UserSymbolTable.Entries.TryGetValue(code, out s)) return s;
            return DefaultSymbol;
        }

        public CL_obmenoLineSymbol GetSymbolByButton(string buttonName) { return GetItem(buttonName); }
    }

    /// <summary>User codes (UserCodeTable.uct): code → description.</summary>
    public class CL_obmenoCodeCollection
    {
        public Dictionary<string, string> Codes = new Dictionary<string, string>();
    }
}
