/*
 * Holds the parameters of a 7-parameter Helmert datum transformation together with projection
 * settings and grid points, stores and loads them as XML, and applies the Helmert step to 3D
 * points. OBMENO_7H_xml and OBMENO_TD_xml are plain property bags. XmlSerializer maps their public
 * read/write properties to XML attributes, and maps GridPoints to a child element. LocSerialize7H
 * and LocSerializeTD write such an object to a file path and read it back. Trans7P keeps one
 * shared parameter set in static state. InitHelmert7P must be called before Transform7P; otherwise
 * every parameter is zero and points pass through unchanged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using System.Globalization;
using OBMENO = obmeno;
using MathNet.Numerics.LinearAlgebra;


using aldenor;
using aldenor.GEO;
using obmenoAdmin = aldenor.obmenoAdmin;
using obmenoDevice = aldenor.obmenoDevice;
using aldenorTarget = aldenor.Target;
using aldenorGNSS = aldenor.GNSS;
using obmenoTarget = obmeno.Target;

using obmeno.GNSS;

namespace zendeNia.Lokalisierung
{
    /// <summary>
    /// Projektionsparameter der "7-Parameterlösung"
    /// </summary>
    public class OBMENO_7H_xml
    {
        private const int MAX_TABLE_DIM = 1;    // Dimension der Tabelle der 7H-Parameter

        private string m_dateTime;

        private double m_squFirstNumericExcentrity;     // Exzentrizität1^2
        private double m_referenceMeridian;             // Referenzmeridian
        private double m_scaleMiddleMeridian;           // Maßstab auf dem Mittelmeridian
        private double m_semiMajorAxis80;               // große Halbachse
        private double m_semiMinorAxis80;               // kleine Halbachse
        private double m_semiMajorAxisGK;               // große Halbachse Gauß-Krüger-Abbildung
        private double m_semiMinorAxisGK;               // kleine Halbachse Gauß_Krüger-Abbildung
        private int m_zone;                             // Zonennummer

        private double m_helmert_dX;                    // Helmert shift dX
        private double m_helmert_dY;                    // Helmert shift dY
        private double m_helmert_dZ;                    // Helmert shift dZ
        private double m_helmert_RotX;                  // Helmert Rotx
        private double m_helmert_RotY;                  // Helmert Roty
        private double m_helmert_RotZ;                  // Helmert Rotz
        private double m_helmert_ScaleFactor;           // Helmert scale factor

        private double m_stdAbw;                        // Standardabweichung
        private double m_rotation;                      // Rotation Ortsbezogenes X-> N / Y-> E
        private double m_massstab;                      // Massstab Projektion
        private double m_MerConv;                       // MeridianKonvergenz
        private double m_distXmean;                     // Mittelwert Abstand X_gk zu 7P
        private double m_distYmean;                     // Mittelwert Abstand Y_gk zu 7P

        /// <summary>
        /// Created at construction, so GridPoints is not null unless a caller sets it to null.
        /// </summary>
        private List<Point3DUndul> m_GridPoints = new List<Point3DUndul>();       // Verzeichnis der Stützpunkte
        private CultureInfo cultInfo = CultureInfo.InvariantCulture;              // Setzt die CultureInfo auf InvariantCulture, damit beim Serialisieren Zahlen mit dem Dezimaltrennzeichen "." im XML-File ausgegeben werden

        /// <summary>
        /// Leerer Konstruktor damit der XMLSerializer funktioniert
        /// </summary>
        public OBMENO_7H_xml()
        {
        }

        /// <summary>
        /// Konstruktor zur Anlage der 7-Parameterlösung aus vorhanden Werten
        /// </summary>
        public OBMENO_7H_xml(double h1, double h2, double h3, double h4, double h5, double h6, double h7)
        {
            // The seven arguments map in the same order as Trans7P.InitHelmert7P takes them, so
            // values can be passed across one to one. Every field not set here, including the
            // axes, zone and DateTime, keeps its default of zero or null.
            m_helmert_dX = h1;
            m_helmert_dY = h2;
            m_helmert_dZ = h3;
            m_helmert_RotX = h4;
            m_helmert_RotY = h5;
            m_helmert_RotZ = h6;
            m_helmert_ScaleFactor = h7;
            m_squFirstNumericExcentrity = 0.00672267;   // Quadrat der 1. numerischen Exzentrizität (a*a-b*b)/(a*a)
            m_scaleMiddleMeridian = 0.9996;             // Maßstab m0 auf dem Mittelmeridian
        }

        // Serialisierungsattribute der einzelnen Elemente
        [XmlAttribute("DateTime")]
        public string DateTime
        {
            // A free-form string that this class never fills; it holds only what the caller or the
            // XML file supplies.
            get { return m_dateTime; }
            set { m_dateTime = value; }
        }

        [XmlAttribute("Zone")]
        public int Zone
        {
            get { return m_zone; }
            set { m_zone = value; }
        }

        /// <summary>
        /// Here and below, some attribute names differ from the property names
        /// (SquareOfFirstNumericExcentrity, ScaleOfMiddleMeridian), and the XML file must use the
        /// attribute names.
        /// </summary>
        [XmlAttribute("SquareOfFirstNumericExcentrity")]
        public double SquFirstNumericExcentrity
        {
            get { return m_squFirstNumericExcentrity; }
            set { m_squFirstNumericExcentrity = value; }
        }

        [XmlAttribute("ReferenceMeridian")]
        public double ReferenceMeridian
        {
            get { return m_referenceMeridian; }
            set { m_referenceMeridian = value; }
        }

        [XmlAttribute("ScaleOfMiddleMeridian")]
        public double ScaleMiddleMeridian
        {
            get { return m_scaleMiddleMeridian; }
            set { m_scaleMiddleMeridian = value; }
        }

        /// <summary>
        /// The 80 and GK axis pairs are independent values. Nothing here derives one from another
        /// or from SquFirstNumericExcentrity, so callers must keep them consistent.
        /// </summary>
        [XmlAttribute("SemiMajorAxis80")]
        public double SemiMajorAxis80
        {
            get { return m_semiMajorAxis80; }
            set { m_semiMajorAxis80 = value; }
        }

        [XmlAttribute("SemiMinorAxis80")]
        public double SemiMinorAxis80
        {
            get { return m_semiMinorAxis80; }
            set { m_semiMinorAxis80 = value; }
        }

        [XmlAttribute("SemiMajorAxisGK")]
        public double SemiMajorAxisGK
        {
            get { return m_semiMajorAxisGK; }
            set { m_semiMajorAxisGK = value; }
        }

        [XmlAttribute("SemiMinorAxisGK")]
        public double SemiMinorAxisGK
        {
            get { return m_semiMinorAxisGK; }
            set { m_semiMinorAxisGK = value; }
        }

        /// <summary>
        /// If these values are handed to Trans7P.InitHelmert7P, the rotations must be small angles
        /// in radians and the scale factor a deviation from 1, because Transform7P uses them that
        /// way.
        /// </summary>
        [XmlAttribute("Helmert_dX")]
        public double Helmert_dX
        {
            get { return m_helmert_dX; }
            set { m_helmert_dX = value; }
        }
        [XmlAttribute("Helmert_dY")]
        public double Helmert_dY
        {
            get { return m_helmert_dY; }
            set { m_helmert_dY = value; }
        }
        [XmlAttribute("Helmert_dZ")]
        public double Helmert_dZ
        {
            get { return m_helmert_dZ; }
            set { m_helmert_dZ = value; }
        }
        [XmlAttribute("Helmert_RotX")]
        public double Helmert_RotX
        {
            get { return m_helmert_RotX; }
            set { m_helmert_RotX = value; }
        }
        [XmlAttribute("Helmert_RotY")]
        public double Helmert_RotY
        {
            get { return m_helmert_RotY; }
            set { m_helmert_RotY = value; }
        }
        [XmlAttribute("Helmert_RotZ")]
        public double Helmert_RotZ
        {
            get { return m_helmert_RotZ; }
            set { m_helmert_RotZ = value; }
        }
        [XmlAttribute("Helmert_ScaleFactor")]
        public double Helmert_ScaleFactor
        {
            get { return m_helmert_ScaleFactor; }
            set { m_helmert_ScaleFactor = value; }
        }

        /// <summary>
        /// This property, the meridian convergence and the mean distances are only stored and
        /// serialized here; nothing in this file computes or reads them.
        /// </summary>
        [XmlAttribute("MassstabProjektion")]
        public double MassstabProjektion
        {
            set { m_massstab = value; }
            get { return m_massstab; }
        }

        [XmlAttribute("StdAbweichung")]
        public double StdAbweichung
        {
            set { m_stdAbw = value; }
            get { return m_stdAbw; }
        }

        [XmlAttribute("Rotation")]
        public double Rotation
        {
            get { return m_rotation; }
            set { m_rotation = value; }
        }
        
        [XmlAttribute("MeridianKonvergenz")]
        public double MeridianKonvergenz
        {
            set {m_MerConv = value ;}
            get {return m_MerConv;}
        }

        [XmlAttribute("DistXmean")]
        public double DistXmean
        {
            get { return m_distXmean; }
            set { m_distXmean = value; }
        }
        [XmlAttribute("DistYmean")]
        public double DistYmean
        {
            get { return m_distYmean; }
            set { m_distYmean = value; }
        }

        /// <summary>
        /// Has no XmlAttribute, so XmlSerializer writes it as a nested element holding one entry
        /// per Point3DUndul. Assigning a new list replaces the one created at construction.
        /// </summary>
        public List<Point3DUndul> GridPoints
        {
            get { return m_GridPoints; }
            set { m_GridPoints = value; }
        }
    }

    /// <summary>
    /// Klasse zur Serialisierung und Deserialisierung der 7-Parameterlösung
    /// </summary>
    public static class LocSerialize7H
    {
        /// <summary>
        /// Serialisiert die 7-Parameterlösung
        /// </summary>
        public static void SerializeToXML(OBMENO_7H_xml table, string path)
        {
            XmlSerializer s = new XmlSerializer(typeof(OBMENO_7H_xml));
            // Creates the file at path, or overwrites it if it already exists.
            TextWriter w = new StreamWriter(path);
            s.Serialize(w, table);
            // Close flushes the buffered text to the file; without it the XML can end up empty or
            // truncated.
            w.Close();
        }
        
        /// <summary>
        /// deserialisiert die 7-Parameterlösung
        /// </summary>
        public static OBMENO_7H_xml DeSerializeFromXML(string path)
        {
            XmlSerializer s = new XmlSerializer(typeof(OBMENO_7H_xml));
            TextReader r = new StreamReader(path);
            // The parameterless constructor runs before the attributes are read, so any attribute
            // missing from the file keeps its default of zero or null.
            OBMENO_7H_xml temp = (OBMENO_7H_xml)s.Deserialize(r);
            r.Close();
            return temp;
        }
    }

    /// <summary>
    /// Holds a vertical translation and its standard deviation for XML storage, stamped with the
    /// time the object was created.
    /// </summary>
    public class OBMENO_TD_xml
    {
        private string m_dateTime;
        private double m_stdAbw;    // Standardabweichung
        private double m_vTranslation = 0.0; // Vertikale Translationsparameter   (m_vTranslation + Untulation = hEllipsoid)
        private CultureInfo cultInfo = CultureInfo.InvariantCulture;              // Setzt die CultureInfo auf InvariantCulture, damit beim Serialisieren Zahlen mit dem Dezimaltrennzeichen "." im XML-File ausgegeben werden

        public OBMENO_TD_xml()
        {
            // The month name comes from the current culture, so the stored text depends on the
            // machine. During deserialization this runs first and is then overwritten by the
            // file's DateTime attribute, if the file has one.
            m_dateTime = System.DateTime.Now.ToString("dd MMM yyyy HH:mm:ss");
        }

        /// <summary>
        /// Chains to the parameterless constructor, so this object also gets the creation timestamp
        /// before the translation is set.
        /// </summary>
        public OBMENO_TD_xml(double vTrans)
            : this()
        {
            m_vTranslation = vTrans;
        }

        [XmlAttribute("DateTime")]
        public string DateTime
        {
            get { return m_dateTime; }
            set { m_dateTime = value; }
        }

        [XmlAttribute("Vtranslation")]
        public double Vtranslation
        {
            get { return m_vTranslation; }
            set { m_vTranslation = value; }
        }

        [XmlAttribute("StdAbweichung")]
        public double StdAbweichung
        {
            set { m_stdAbw = value; }
            get { return m_stdAbw; }
        }
    }

    /// <summary>
    /// Klasse zur Serialisierung und Deserialisierung der Translationsparameter
    /// </summary>
    public static class LocSerializeTD
    {
        /// <summary>
        /// Serialisiert die Translationsparameter
        /// </summary>
        /// <param name="table">Parameter der Translation</param>
        /// <param name="path">Pfad zum XML-File</param>
        public static void SerializeToXML(OBMENO_TD_xml table, string path)
        {
            XmlSerializer s = new XmlSerializer(typeof(OBMENO_TD_xml));
            TextWriter w = new StreamWriter(path);
            s.Serialize(w, table);
            // As in LocSerialize7H, the file at path is replaced, and Close flushes the text to
            // it.
            w.Close();
        }

        /// <summary>
        /// Deserialisiert die Translationsparameter
        /// </summary>
        /// <returns>temp</returns>
        public static OBMENO_TD_xml DeSerializeFromXML(string path)
        {
            XmlSerializer s = new XmlSerializer(typeof(OBMENO_TD_xml));
            TextReader r = new StreamReader(path);
            // If the file lacks Vtranslation or StdAbweichung, they stay at 0 from construction.
            OBMENO_TD_xml temp = (OBMENO_TD_xml)s.Deserialize(r);
            r.Close();
            return temp;
        }
    }

    //Helmerttransformation
    public static class Trans7P
    {
        /// <summary>
        /// Only InitHelmert7P writes these values. Each call replaces all seven at once and affects
        /// every later Transform7P call in the process.
        /// </summary>
        static p7 params7h = new p7 { dX = 0.0, dY = 0.0, dZ = 0.0, m = 0.0, Rot_X = 0.0, Rot_Y = 0.0, Rot_Z = 0.0, };

        /// <summary>
        /// Setzen der Transformationsparameter
        /// </summary>
        public static void InitHelmert7P(double dx, double dy, double dz, double rotX, double roty, double rotz, double m)
        {
            params7h.dX = dx;
            params7h.dY = dy;
            params7h.dZ = dz;
            params7h.Rot_X = rotX;
            params7h.Rot_Y = roty;
            params7h.Rot_Z = rotz;
            params7h.m = m;
        }

        /// <summary>
        /// Liefert die Parameter der 7-Parameter-Lösung
        /// </summary>
        public static p7 Params7H()
        {
            // Gives the values from the last InitHelmert7P call, or all zeros if none was made.
            return params7h;
        }

        /// <summary>
        /// Computes result = d + (1 + m) * R * point, using the shift vector d and the matrix R
        /// built below. point must have exactly three components (X, Y, Z) to match the 3x3 matrix.
        /// </summary>
        public static Point3D Transform7P(Vector<double> point)
        {
            // 7-Parametrige Lösung
            // http://de.wikipedia.org/wiki/Helmert-Transformation
        
            Vector<double> deltaVector = Vector<double>.Build.Dense(3);
            deltaVector[0] = params7h.dX;
            deltaVector[1] = params7h.dY;
            deltaVector[2] = params7h.dZ;



            // R is the small-angle form of the rotation: ones on the diagonal and the raw rotation
            // parameters off it. The angles must therefore be small and in radians; for larger
            // angles the matrix is no longer a true rotation.
            Matrix<double> RotationMatrix = Matrix<double>.Build.Dense(3, 3);
            RotationMatrix[0, 0] = 1;
            RotationMatrix[0, 1] = params7h.Rot_Z;
            RotationMatrix[0, 2] = -params7h.Rot_Y;
            RotationMatrix[1, 0] = -params7h.Rot_Z;
            RotationMatrix[1, 1] = 1;
            RotationMatrix[1, 2] = params7h.Rot_X;
            RotationMatrix[2, 0] = params7h.Rot_Y;
            RotationMatrix[2, 1] = -params7h.Rot_X;
            RotationMatrix[2, 2] = 1;

            double _m = params7h.m;

            // Example: dX = 1, dY = dZ = 0, no rotation, m = 0.000001 and point (1000, 0, 0) give
            // (1 + 1.000001 * 1000, 0, 0) = (1001.001, 0, 0).
            Vector<double> resultVector = deltaVector + (1 + _m) * RotationMatrix.Multiply(point);


            Point3D result = new Point3D()
            {
                X = resultVector[0],
                Y = resultVector[1],
                Z = resultVector[2],
            };

            return result;
        }
    }
}
