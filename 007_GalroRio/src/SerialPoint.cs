/*
 * Pairs a point name with its 3D coordinates as two settable properties.
 */
using aldenor.GEO;

namespace GalroRio
{
    public class SerialPoint
    {
        public string NamePoint { get; set; }

        public Point3D pointXYZ { get; set; }

    }
}
