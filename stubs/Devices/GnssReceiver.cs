// Stand-in for the GNSS receiver (not the real device): NMEA sentences GGA, HDT, GST and PSSN,HRP with
// checksums, built from the position and attitude it is given.
using System;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Devices
{
    public class GnssReceiver : DeviceServer
    {
        static readonly CultureInfo ci = CultureInfo.InvariantCulture;

        public GnssReceiver(double latDeg, double lonDeg, double alt, double heading, double roll, double pitch,
            double sdevLat, double sdevLon, double sdevAlt)
            : base(Sentences(latDeg, lonDeg, alt, heading, roll, pitch, sdevLat, sdevLon, sdevAlt).Select(s => Encoding.ASCII.GetBytes(s)).ToList())
        {
        }

        /// <summary>"$" + body + "*" + XOR of the body's bytes in two hex digits + CR LF.</summary>
        public static string Sentence(string body)
        {
            return "$" + body + "*" + body.Aggregate(0, (x, ch) => x ^ ch).ToString("X2") + "\r\n";
        }

        static string DegMin(double deg, string fmt)
        {
            deg = Math.Abs(deg);
            return (Math.Floor(deg) * 100 + (deg - Math.Floor(deg)) * 60).ToString(fmt, ci);
        }

        public static string[] Sentences(double latDeg, double lonDeg, double alt, double heading, double roll, double pitch,
            double sdevLat, double sdevLon, double sdevAlt)
        {
            string t = DateTime.UtcNow.ToString("HHmmss.ff", ci);
            return new[]
            {
                Sentence(string.Format(ci, "GPGGA,{0},{1},{2},{3},{4},4,12,0.8,{5:F3},M,47.500,M,1.0,0001",
                    t, DegMin(latDeg, "0000.00000"), latDeg < 0 ? "S" : "N", DegMin(lonDeg, "00000.00000"), lonDeg < 0 ? "W" : "E", alt)),
                Sentence(string.Format(ci, "GPHDT,{0:F2},T", heading)),
                Sentence(string.Format(ci, "GPGST,{0},0.9,0.9,243.1,356.9,{1:F3},{2:F3},{3:F3}", t, sdevLat, sdevLon, sdevAlt)),
                Sentence(string.Format(ci, "PSSN,HRP,{0},{1},{2:F2},{3:F2},{4:F2},0.1,0.1,0.1,12,4,2.000", t, DateTime.UtcNow.ToString("ddMMyy", ci), heading, roll, pitch)),
            };
        }
    }
}
