/*
 * Holds a trade's points and lines in memory and moves them to and from an XML file, with a CSV
 * export of the points. Points and lines sit in keyed containers: each Add takes the next free key
 * and records it in MaxKey, which is saved with the data, so keys at or below it are not handed
 * out again after a reload. The constructor reads the file when it exists, and SerializeXML writes
 * it back, keeping the new path only on success. The Clone methods give copies that can be edited
 * apart from the original.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using aldenor.GEO;
using aldenor.GEO.aldenorTools;
using obmeno.Util;

namespace obmeno.PaL
{
    /// <summary>What a point or line stands for (XData id written with it into the drawing).</summary>
    public enum eOBMENO_XDataID
    {
        null_xdata, dot_xdata, target_point_xdata, PointMeasurement, BaseSectionAndSurfacePoint, BW_DGM_CROSSED,
        OBMENO_xrecFixpointsFile, OBMENO_xrecStakeoutPointsFile
    }

    public enum eDateMode { UnkownImportType, TmpDate, FileDate }

    public class CL_obmenoPointAttributes
    {
        public string PointNo = string.Empty;
        public string Code = string.Empty;
        public string Description = string.Empty;
        public string Layername = string.Empty;
        public string Symbol = string.Empty;
        public eOBMENO_XDataID obmenoXDataID = eOBMENO_XDataID.null_xdata;
        public double Scale = 1.0;
        public string Precision = string.Empty;
        public string DeviceInfo = string.Empty;
        /// <summary>File attached to the point (photo, document), empty when none.</summary>
        public string Attachment = string.Empty;
        /// <summary>
        /// Defaults to the moment the attributes object is created; a date present in the loaded
        /// XML replaces it.
        /// </summary>
        public DateTime Date = DateTime.Now;
        /// <summary>
        /// Handle of the figure in the open drawing; XmlIgnore keeps it out of the saved file.
        /// </summary>
        [XmlIgnore] public VectorDraw.Professional.vdObjects.vdHandle VdrawHandle;

        /// <summary>
        /// MemberwiseClone copies each field as it stands; strings are immutable, so changing the
        /// copy's text fields leaves the original alone.
        /// </summary>
        public CL_obmenoPointAttributes Clone() { return (CL_obmenoPointAttributes)MemberwiseClone(); }
    }

    public class CL_obmenoLineAttributes
    {
        public string Code = string.Empty;
        public string Description = string.Empty;
        public string Layername = string.Empty;
        public string Symbol = string.Empty;
        public bool Closed;
        public bool IsArea;
        public double Width;
        public CL_aldenorColor aldenorColor = new CL_aldenorColor();
        public string Attachment = string.Empty;
        [XmlIgnore] public VectorDraw.Professional.vdObjects.vdHandle VdrawHandle;

        public CL_obmenoLineAttributes Clone() { return (CL_obmenoLineAttributes)MemberwiseClone(); }
    }

    /// <summary>A measured or imported point with its attributes.</summary>
    public partial class CL_obmenoPoint
    {
        public Point3D obmenoPoint = new Point3D();
        public CL_obmenoPointAttributes Attributes = new CL_obmenoPointAttributes();
        /// <summary>Keys of the terrain models the point belongs to; points without one are not shown.</summary>
        public List<int> KeysOfDedicatedDgms = new List<int>();

        public CL_obmenoPoint() { }
        public CL_obmenoPoint(Point3D pnt) { obmenoPoint = new Point3D(pnt); }

        /// <summary>Copy with its own point, attributes and terrain-model keys.</summary>
        public CL_obmenoPoint Clone()
        {
            // MemberwiseClone alone would share the point, attributes and key list with the
            // original, so the next lines replace each with a new object built from the
            // original's.
            CL_obmenoPoint c = (CL_obmenoPoint)MemberwiseClone();
            c.obmenoPoint = new Point3D(obmenoPoint);
            c.Attributes = Attributes.Clone();
            c.KeysOfDedicatedDgms = new List<int>(KeysOfDedicatedDgms);
            return c;
        }
    }

    public class CL_obmenoLine
    {
        public PolyLine3D Polyline = new PolyLine3D();
        public CL_obmenoLineAttributes Attributes = new CL_obmenoLineAttributes();
        /// <summary>Measured points the line was built from (may be empty).</summary>
        public CL_obmenoPointContainer ControlPoints = new CL_obmenoPointContainer();
    }

    public partial class CL_obmenoPointContainer
    {
        public SerializableDictionary<int, CL_obmenoPoint> PointEntries = new SerializableDictionary<int, CL_obmenoPoint>();
        /// <summary>
        /// Highest key handed out so far, saved in the XML. Example: keys 1 and 2 with MaxKey 2;
        /// after entry 2 is removed, Index is max(2, 1) + 1 = 3, so key 2 is not reused. An empty
        /// container with MaxKey 0 starts at 1.
        /// </summary>
        public int MaxKey;
        /// <summary>Next free key.</summary>
        [XmlIgnore] public int Index { get { return PointEntries.Count == 0 ? Math.Max(MaxKey, 0) + 1 : Math.Max(MaxKey, PointEntries.Keys.Max()) + 1; } }

        /// <summary>Adds the point under the next free key; a point without a number (one recorded on the guidance screen) is numbered by that key.</summary>
        public int Add(CL_obmenoPoint p)
        {
            // MaxKey moves up to the new key right away. A point added without a number takes the
            // key as its number, written in the invariant culture: key 7 gives PointNo "7".
            int k = Index; PointEntries.Add(k, p); MaxKey = k;
            if (string.IsNullOrEmpty(p.Attributes.PointNo)) p.Attributes.PointNo = k.ToString(CultureInfo.InvariantCulture);
            return k;
        }
    }

    public partial class CL_obmenoLineContainer
    {
        public SerializableDictionary<int, CL_obmenoLine> LineEntries = new SerializableDictionary<int, CL_obmenoLine>();
        public int MaxKey;
        /// <summary>
        /// Same rule as for points: one above the larger of MaxKey and the highest key, and 1 for
        /// an empty container whose MaxKey is 0 or below.
        /// </summary>
        [XmlIgnore] public int Index { get { return LineEntries.Count == 0 ? Math.Max(MaxKey, 0) + 1 : Math.Max(MaxKey, LineEntries.Keys.Max()) + 1; } }

        public int Add(CL_obmenoLine l) { int k = Index; LineEntries.Add(k, l); MaxKey = k; return k; }
    }

    /// <summary>All points and lines of a trade, kept in one XML file (PointsAndLines.xml).</summary>
    public partial class CL_obmenoPointsAndLines
    {
        [XmlIgnore] public string FullFileName = string.Empty;
        public CL_obmenoPointContainer Points = new CL_obmenoPointContainer();
        public CL_obmenoLineContainer Lines = new CL_obmenoLineContainer();

        public CL_obmenoPointsAndLines() { }

        /// <summary>Loads the file when it exists; otherwise starts empty and saves there later.</summary>
        public CL_obmenoPointsAndLines(string fullFileName)
        {
            FullFileName = fullFileName;
            if (!File.Exists(fullFileName)) return;
            using (FileStream fs = File.OpenRead(fullFileName))
            {
                // The serializer builds a separate object, and only its Points and Lines are taken
                // over; FullFileName stays the path passed in. Read and format errors are not
                // caught here and reach the caller.
                CL_obmenoPointsAndLines read = (CL_obmenoPointsAndLines)new XmlSerializer(typeof(CL_obmenoPointsAndLines)).Deserialize(fs);
                Points = read.Points;
                Lines = read.Lines;
            }
        }

        public int Add(CL_obmenoPoint point) { return Points.Add(point); }
        public int Add(CL_obmenoLine line) { return Lines.Add(line); }

        public bool SerializeXML() { return SerializeXML(FullFileName); }

        public bool SerializeXML(string fullFileName)
        {
            try
            {
                // StreamWriter replaces any file already at that path.
                using (StreamWriter w = new StreamWriter(fullFileName))
                    new XmlSerializer(typeof(CL_obmenoPointsAndLines)).Serialize(w, this);
                // Set only after the write succeeds, so a failed save under a new name keeps the
                // earlier path for the parameterless overload.
                FullFileName = fullFileName;
                return true;
            }
            catch (Exception ex)
            {
                // Failures are logged and reported as false, not thrown.
                Logger.writeToLogFile("CL_obmenoPointsAndLines.SerializeXML " + fullFileName + ": " + ex.Message);
                return false;
            }
        }

        /// <summary>Points as "PointNo;X;Y;Z;Code;Description" lines.</summary>
        public bool WriteToCsv(string path)
        {
            try
            {
                using (StreamWriter w = new StreamWriter(path))
                {
                    w.WriteLine("PointNo;X;Y;Z;Code;Description");
                    // Coordinates use four decimals and the invariant culture, so the decimal
                    // separator is a dot whatever the locale, e.g. 12.5 is written as 12.5000.
                    foreach (CL_obmenoPoint p in Points.PointEntries.Values)
                        w.WriteLine(string.Join(";", p.Attributes.PointNo, p.obmenoPoint.X.ToString("F4", CultureInfo.InvariantCulture),
                            p.obmenoPoint.Y.ToString("F4", CultureInfo.InvariantCulture), p.obmenoPoint.Z.ToString("F4", CultureInfo.InvariantCulture),
                            p.Attributes.Code, p.Attributes.Description));
                }
                return true;
            }
            catch (Exception ex)
            {
                Logger.writeToLogFile("CL_obmenoPointsAndLines.WriteToCsv " + path + ": " + ex.Message);
                return false;
            }
        }
    }
}
