/*
 * Holds three optional string settings, Drawing, Dgm1 and Dgm2, each paired with a Specified flag
 * that tells whether its value was given, and the only constructor sets all six properties at
 * once.
 */
using System.Xml.Serialization;

namespace NaviSettings
{
    public class Settings
    {
        public bool DrawingSpecified { get; set; }
        public string Drawing { get; set; }
        public bool Dgm1Specified { get; set; }
        public string Dgm1 { get; set; }
        public bool Dgm2Specified { get; set; }
        public string Dgm2 { get; set; }

        public Settings(
            bool drawingSpecified, 
            string drawing, 
            bool dgm1Specified, 
            string dgm1, 
            bool dgm2Specified, 
            string dgm2)
        {
            DrawingSpecified = drawingSpecified;
            Drawing = drawing;
            Dgm1Specified = dgm1Specified;
            Dgm1 = dgm1;
            Dgm2Specified = dgm2Specified;
            Dgm2 = dgm2;
        }
    }
}
