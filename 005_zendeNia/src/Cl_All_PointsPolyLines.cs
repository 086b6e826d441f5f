/*
 * Collects points, polylines and layer names as one document that can be written to an XML file.
 * Each Add overload builds an entry stamped with the current date and time. It inserts the entry
 * into the matching container under that container's Index value. Each AddAndSave overload calls
 * the matching Add and then rewrites the whole document to the stored file name, if one is set.
 * Point coordinates are rounded up to four decimals, and plain polylines are converted to the
 * extended form before storing.
 */
using System;
using System.Linq;
using obmeno.Util;

namespace zendeNia
{
    public class Cl_All_PointsPolyLines
    {
        Cl_PointContainer m_points = new Cl_PointContainer();
        Cl_LineContainer m_lines = new Cl_LineContainer();
        Cl_LayerContainer m_layers = new Cl_LayerContainer();
        
        /// <summary>
        /// Free-text value exposed only through BaustelleGewerk; no method in this class reads it.
        /// </summary>
        string m_baustelleGewerk= string.Empty;
        public Cl_All_PointsPolyLines()
        {

        }
        /// <summary>
        /// Stores the target file used by the AddAndSave overloads and the parameterless
        /// SerializeXML; with the default constructor the name stays empty, so AddAndSave only
        /// adds.
        /// </summary>
        public Cl_All_PointsPolyLines(string csFullFileName)
        {
            m_csFullFileName = csFullFileName;
        }
        string m_csFullFileName = string.Empty;
        /// <summary>
        /// Lets the save target be set or changed after construction.
        /// </summary>
        internal string FullFileName
        {
            get { return m_csFullFileName; }
            set { m_csFullFileName = value; }
        }
        public Cl_PointContainer Points
        {
            get { return m_points; }
            set { m_points = value; }
        }
        public Cl_LineContainer Lines
        {
            get { return m_lines; }
            set { m_lines = value; }
        }
        public Cl_LayerContainer Layers
        {
            get { return m_layers; }
            set { m_layers = value; }
        }
        public string BaustelleGewerk
        {
            get { return m_baustelleGewerk; }
            set { m_baustelleGewerk = value; }
        }

        /// <summary>
        /// Rounds each coordinate up with Ceiling at four decimals, so 2.00001 becomes 2.0001 and
        /// 2.0 stays 2.0; no point number or note is set on this entry.
        /// </summary>
        public void Add(aldenor.GEO.Point3D clPoint, double dScaleFactor, string csLayer)
        {
            System.DateTime dt = DateTime.Now;
            this.Points.PointEntries.Add(this.Points.Index,
                new PointSymbolInfo
                {
                    punkt = new aldenor.GEO.Point3D(System.Math.Ceiling(clPoint.X * 10000) / 10000,
                                                System.Math.Ceiling(clPoint.Y * 10000) / 10000,
                                                System.Math.Ceiling(clPoint.Z * 10000) / 10000),
                    scale = dScaleFactor,
                    layer = csLayer,
                    date = dt.ToShortDateString(),
                    time = dt.ToShortTimeString()
                }
                    );
        }
        /// <summary>
        /// Same rounding and timestamping as the three-argument Add, also recording the point
        /// number and storing the description as the entry's note.
        /// </summary>
        public void Add(aldenor.GEO.Point3D clPoint, double dScaleFactor, string csLayer, string csPointNo, string csBeschreibung)
        {
            System.DateTime dt = DateTime.Now;
            this.Points.PointEntries.Add(this.Points.Index,
                new PointSymbolInfo
                {
                    punkt = new aldenor.GEO.Point3D(System.Math.Ceiling(clPoint.X * 10000) / 10000,
                                                System.Math.Ceiling(clPoint.Y * 10000) / 10000,
                                                System.Math.Ceiling(clPoint.Z * 10000) / 10000),
                    PointNo = csPointNo,
                    scale = dScaleFactor,
                    layer = csLayer,
                    note = csBeschreibung,
                    date = dt.ToShortDateString(),
                    time = dt.ToShortTimeString()
                }
                    );
        }
        public void AddAndSave(aldenor.GEO.Point3D clPoint, double dScaleFactor, string csLayer)
        {
            this.Add(clPoint, dScaleFactor, csLayer);
            // A null, empty or whitespace-only file name skips saving; the bool returned by
            // SerializeXML is discarded, so the caller gets no result either way.
            if (!string.IsNullOrWhiteSpace(m_csFullFileName)) this.SerializeXML(m_csFullFileName);
        }
        public void AddAndSave(aldenor.GEO.Point3D clPoint, double dScaleFactor, string csLayer, string csPointNo, string csBeschreibung)
        {
            this.Add(clPoint, dScaleFactor, csLayer,csPointNo,csBeschreibung);
            if (!string.IsNullOrWhiteSpace(m_csFullFileName)) this.SerializeXML(m_csFullFileName);
        }

        /// <summary>
        /// Stores the polyline in the entry together with thickness, color index and layer; bIsArea
        /// is kept as issurface.
        /// </summary>
        public void Add(aldenor.GEO.PolyLine3D_X clPolyLine, double dThickness, int nColorIndex, string csLayer, bool bIsArea = false)
        {
            System.DateTime dt = DateTime.Now;
            this.Lines.LineEntries.Add(this.Lines.Index,
                new LineSymbolInfo
                {
                    line = clPolyLine,
                    thickness = dThickness,
                    colorIndex = nColorIndex,
                    layer = csLayer,
                    issurface = bIsArea,
                    date = dt.ToShortDateString(),
                    time = dt.ToShortTimeString()
                }
                    );
        }
        public void Add(aldenor.GEO.PolyLine3D clPolyLine, double dThickness, int nColorIndex, string csLayer, bool bIsArea =false)
        {
            System.DateTime dt = DateTime.Now;
            // Converts to the extended polyline and also sets layer, color and width on it, so
            // these values sit both on the line and in the entry built by the other overload.
            aldenor.GEO.PolyLine3D_X clPcX = new aldenor.GEO.PolyLine3D_X(clPolyLine);
            clPcX.Layer = csLayer   ;
            clPcX.Farbe = nColorIndex ;
            clPcX.Width = dThickness;
            // The argument is now a PolyLine3D_X, so this call resolves to the overload above
            // rather than to this one.
            this.Add(clPcX , dThickness ,nColorIndex , csLayer, bIsArea);
        }
        public void AddAndSave(aldenor.GEO.PolyLine3D_X clPolyLine, double dThickness, int nColorIndex, string csLayer , bool bIsArea = false)
        {
            this.Add(clPolyLine, dThickness, nColorIndex, csLayer, bIsArea);
            if (!string.IsNullOrWhiteSpace(m_csFullFileName)) this.SerializeXML(m_csFullFileName);
        }

        public void AddAndSave(aldenor.GEO.PolyLine3D clPolyLine, double dThickness, int nColorIndex, string csLayer , bool bIsArea = false)
        {
            this.Add(clPolyLine, dThickness, nColorIndex, csLayer, bIsArea);
            if (!string.IsNullOrWhiteSpace(m_csFullFileName)) this.SerializeXML(m_csFullFileName);
        }

        /// <summary>
        /// Records a layer name with a timestamp; the name is not compared with names already in
        /// the container, so repeats are added again.
        /// </summary>
        public void Add(string clLayer)
        {
            System.DateTime dt = DateTime.Now;
            this.Layers.LayerEntries.Add(this.Layers.Index,
                new LayerInfo
                {
                    Name = clLayer,                     
                    date = dt.ToShortDateString(),
                    time = dt.ToShortTimeString()
                }
                    );
        }
        public void AddAndSave(string clLayer)
        {
            this.Add(clLayer);
            if (!string.IsNullOrWhiteSpace(m_csFullFileName)) this.SerializeXML(m_csFullFileName);
        }

        /// <summary>
        /// Uses the stored file name as it stands, without the whitespace check that AddAndSave
        /// makes.
        /// </summary>
        public bool SerializeXML()
        {
            // MemberwiseClone makes a shallow copy, so the clone shares the same containers and
            // the file reflects their contents at this moment.
            Cl_All_PointsPolyLines p = (Cl_All_PointsPolyLines)this.MemberwiseClone();
            return Cl_XmlSerDeser<Cl_All_PointsPolyLines>.SerializeXmlFile(m_csFullFileName, p);
        }
        public bool SerializeXML(string filename)
        {
            Cl_All_PointsPolyLines p = (Cl_All_PointsPolyLines)this.MemberwiseClone();
            return Cl_XmlSerDeser<Cl_All_PointsPolyLines>.SerializeXmlFile(filename, p);;
        }
        /// <summary>
        /// Hands directory, subdirectory and file name to the helper's three-part SerializeXML
        /// instead of a single path.
        /// </summary>
        public bool SerializeXML(string dir, string sub_dir, string filename)
        {
            Cl_All_PointsPolyLines p = (Cl_All_PointsPolyLines)this.MemberwiseClone();
            return Cl_XmlSerDeser<Cl_All_PointsPolyLines>.SerializeXML(dir,sub_dir, filename, p); ;
        }
    }
}
