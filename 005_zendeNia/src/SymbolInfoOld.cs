// Records of the old points-and-lines file model (Cl_All_PointsPolyLinesOld), written from their callers:
// the source was missing. XmlSerializer writes them as they are.
namespace zendeNia
{
    public class PointSymbolInfoOld
    {
        public aldenor.GEO.Point3D punkt;
        public string code;
        public double scale;
        public string layer;
        public string note;
        public string date;
        public string time;
    }

    public class LineSymbolInfoOld
    {
        public aldenor.GEO.PolyLine3D_X line;
        public bool closed;
        public double thickness;
        public int colorIndex;
        public string layer;
        public string date;
        public string time;
    }
}
