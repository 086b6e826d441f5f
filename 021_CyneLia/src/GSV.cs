/*
 * Holds one satellite entry: system type, PRN number, elevation, azimuth and Db value.
 */
namespace CyneLia
{
    public enum eSatelliteTyp { None, GPS, GLONASS, SBAS, GALILEO };
    public struct SatInfo
    {
        public eSatelliteTyp SatelliteType;
        public int SvPrnNumber;
        public double Elevation;
        public double Azimuth;
        public int Db;
    }
}
