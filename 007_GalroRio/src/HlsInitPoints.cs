/*
 * Holds fixed reference coordinates for a supported machine (receiver antenna, boom pin, swing
 * pivot, cabin wall points, origin) and arranges them into two lists. whichExcavator is the entry
 * point: it extracts a machine token from NameExcavator with a regex, fills the coordinate
 * properties for the recognised machine, then rebuilds listThreePoints and listListTwoPoints from
 * them. MitSchwenkausleger must be set before that call, since it decides which points enter the
 * three-point list. An unrecognised name only sets isExcavator to false and leaves points and
 * lists from any earlier call as they were.
 */
using System;
using System.Collections.Generic;
using aldenor.GEO;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Text.RegularExpressions;

namespace GalroRio
{
    public class HlsInitPoints
    {
        public String NameExcavator { get; set; }
        //Pfad des von der GUI ausgewaehlten Baggers
        public String PathExcavator { get; set; }
        //Enthält die Koordinaten des zuschiessenden Emitters, Ausleger_Schwenkbolzen, den Punkt auf der anderen Seite des Auslegers und den Nullpunkt
        public List<Point3D> listThreePoints { get; set; }
        //Enthält die Koordinaten des Receiver's auf der Baggerkabine und der Punkte an dem Ausleger und Wandhalter
        public List<List<Point3D>> listListTwoPoints { get; set; }

        #region Punkte des Baggers
        
        /// <summary>
        /// Koordinaten des Receivers's am Bagger
        /// </summary>
        public Point3D AntennenReceiverPunkt { get; set; }
        /// <summary>
        /// Koordinaten des Auslegerschwenkbolzens
        /// </summary>
        public Point3D AuslegerbolzenMitte { get; set; }
        /// <summary>
        /// Koordinaten des Schwenkauslegerdrehbolzens
        /// </summary>
        public Point3D SchwenkauslegerDrehpunkt { get; set; }
    
        // cockpit -->
        //-Koordinaten des Receiver's an der Wand
        public Point3D Cabin5 { get; set; }

        public Point3D Cabin6 { get; set; }

        public Point3D Cabin7 { get; set; }

        public Point3D Cabin8 { get; set; }
    
        public Point3D Cabin9 { get; set; }

        public Point3D Cabin10 { get; set; }

        //- <Koordinaten des Nullpunkts

        public Point3D ZeroPoint { get; set; }


        //Gibt an, ob ein Schwenkausleger vorhanden ist.
        public bool MitSchwenkausleger { get; set; }
        #endregion

        /// <summary>
        /// Token found by the first regex; empty when nothing matched, which makes both later
        /// checks fail.
        /// </summary>
        private string selectExcavator { get; set; }

        /// <summary>
        /// True only when the latest whichExcavator call recognised a machine and rebuilt the
        /// lists.
        /// </summary>
        public bool isExcavator { get; set; }

        /// <summary>
        /// Both lists start empty, so callers see zero entries until a machine is recognised.
        /// </summary>
        public HlsInitPoints()
        {
            listListTwoPoints = new List<List<Point3D>>();
            listThreePoints = new List<Point3D>();
        }

        //Kontrolliert welcher Bagger ausgewählt wurde
        public void whichExcavator()
        {
            // The first pattern finds a token of word characters, '*' and '-' around either
            // machine keyword; (?i) makes matching case-insensitive from the keyword onward. The
            // two check patterns then decide which machine the token names.
            Regex regexFindBagger = new Regex(@"([\w*-]*(?i)bobcat[\w*-]*)|([\w*-]*(?i)liebherr_a918[\w*-]*)");
            Regex regexCheckBobcat = new Regex(@"[\w*-]*(?i)bobcat[\w*-]*");
            Regex regexCheckLiebherr = new Regex(@"[\w*-]*(?i)liebherr_a918[\w*]*");

            // Match returns the leftmost hit; NameExcavator must not be null, or Regex.Match
            // throws ArgumentNullException.
            selectExcavator = regexFindBagger.Match(NameExcavator).Value;

            // The first keyword is tested first, so a token matching both patterns selects the
            // first machine's points.
            if (regexCheckBobcat.IsMatch(selectExcavator))
            {
                this.BobcatPoints();
                this.initListBobcat();
                isExcavator = true;
            }
            else if (regexCheckLiebherr.IsMatch(selectExcavator))
            {
                this.LiebherrPoints();
                this.initListLiebherr();
                isExcavator = true;
            }
            else
            {
                isExcavator = false;
            }
        }

        //Punkte-Bagger Bobcat
        private void BobcatPoints()
        {
            // Coordinates relative to ZeroPoint at the origin; the swing pivot lies 0.110 from the
            // boom pin along X only.
            AntennenReceiverPunkt = new Point3D(-0.703, 1.073, 2.193);
            AuslegerbolzenMitte = new Point3D(0.955, -0.127, 0.598);
            SchwenkauslegerDrehpunkt = new Point3D(0.845, -0.127, 0.598);
           
            Cabin5 = new Point3D(0.404, 0.779, 1.786);
            Cabin6 = new Point3D(0.404, 0.502, 1.786);
            Cabin7 = new Point3D(0.539, 0.817, 1.043);
            Cabin8 = new Point3D(0.537, 0.505, 1.043);
            Cabin9 = new Point3D(-0.162, 0.047, 1.133);
            Cabin10 = new Point3D(-0.141, 0.074, 1.547);

            ZeroPoint = new Point3D(0.0, 0.0, 0.0);
            
        }

        //Liste für Bobcat
        private void initListBobcat()
        {

            // Clearing first keeps repeated whichExcavator calls from appending duplicate entries.
            listThreePoints.Clear();
            listListTwoPoints.Clear();
           
            listThreePoints.Add(AntennenReceiverPunkt);
            // The three-point list always ends up with three entries: the receiver, then either
            // the swing pivot and its planar offset to the boom pin, or the boom pin and the
            // origin.
            if (MitSchwenkausleger)
            {
                Point3D pntTemp = new Point3D();
                listThreePoints.Add(SchwenkauslegerDrehpunkt);
                // Offset is boom pin minus pivot in the horizontal plane: X = -(0.845 - 0.955) =
                // 0.110, Y = -(-0.127 - -0.127) = 0, and Z is forced to 0.
                pntTemp.X = -(SchwenkauslegerDrehpunkt.X - AuslegerbolzenMitte.X);
                pntTemp.Y = -(SchwenkauslegerDrehpunkt.Y - AuslegerbolzenMitte.Y);
                pntTemp.Z = 0.0;
                listThreePoints.Add(pntTemp);
            }
            else
            {
                listThreePoints.Add(AuslegerbolzenMitte);
                listThreePoints.Add(ZeroPoint);
            }

            // Each pair links the receiver antenna to one cabin wall point; this machine gets six
            // pairs.
            listListTwoPoints.Add(new List<Point3D>() { AntennenReceiverPunkt, Cabin5 });
            listListTwoPoints.Add(new List<Point3D>() { AntennenReceiverPunkt, Cabin6 });
            listListTwoPoints.Add(new List<Point3D>() { AntennenReceiverPunkt, Cabin7 });
            listListTwoPoints.Add(new List<Point3D>() { AntennenReceiverPunkt, Cabin8 });
            listListTwoPoints.Add(new List<Point3D>() { AntennenReceiverPunkt, Cabin9 });

            listListTwoPoints.Add(new List<Point3D>() { AntennenReceiverPunkt, Cabin10 });
        }

        //Punkte-Bagger Liebherr
        private void LiebherrPoints()
        {
            // Coordinates relative to ZeroPoint; Cabin9 and Cabin10 are not assigned here.
            AntennenReceiverPunkt = new Point3D(-1.925, 0.814, 1.713);
            AuslegerbolzenMitte = new Point3D(0.392, -0.155, 0.538);
            //Cabin
            Cabin5 = new Point3D(1.379, 1.005, 1.674);
            Cabin6 = new Point3D(1.369, 0.547, 1.670);
            Cabin7 = new Point3D(1.600, 1.021, 1.023);
            Cabin8 = new Point3D(1.591, 0.541, 1.039);

            ZeroPoint = new Point3D(0.0, 0.0, 0.0);
        }

        private void initListLiebherr()
        {
            listThreePoints.Clear();
            listListTwoPoints.Clear();
          
            listThreePoints.Add(AntennenReceiverPunkt);
            // LiebherrPoints knows no swing pivot, so without one the boom keeps its pin.
            if (MitSchwenkausleger && SchwenkauslegerDrehpunkt != null)
            {
                Point3D pntTemp = new Point3D();
                listThreePoints.Add(SchwenkauslegerDrehpunkt);
                pntTemp.X = -(SchwenkauslegerDrehpunkt.X - AuslegerbolzenMitte.X);
                pntTemp.Y = -(SchwenkauslegerDrehpunkt.Y - AuslegerbolzenMitte.Y);
                pntTemp.Z = 0.0;
                listThreePoints.Add(pntTemp);
            }
            else
            {
                listThreePoints.Add(AuslegerbolzenMitte);
                listThreePoints.Add(ZeroPoint);
            }

            // Only four receiver-to-cabin pairs, matching the four cabin points this machine
            // defines.
            listListTwoPoints.Add(new List<Point3D>() { AntennenReceiverPunkt, Cabin5 });
            listListTwoPoints.Add(new List<Point3D>() { AntennenReceiverPunkt, Cabin6 });
            listListTwoPoints.Add(new List<Point3D>() { AntennenReceiverPunkt, Cabin7 });
            listListTwoPoints.Add(new List<Point3D>() { AntennenReceiverPunkt, Cabin8 });
        }

        //Methode zum deserialisieren
        private T DeSerializeXML<T>(string path)
        {
            // Generic XML loader: builds a serializer for T and reads the file at path into a new
            // instance of it.
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            TextReader streamReader = new StreamReader(path);
            // DtdProcessing.Prohibit makes the reader throw XmlException on any DOCTYPE, and a
            // null XmlResolver stops it from fetching external resources.
            XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
            XmlReader xmlReader = XmlReader.Create(streamReader, settings);
            T returnValue = (T)serializer.Deserialize(xmlReader);
            // Closing the StreamReader releases the file once deserialization has finished.
            streamReader.Close();
            return returnValue;
        }
    }
}
