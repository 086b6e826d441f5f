/*
 * Declares an empty internal class that has only a parameterless constructor.
 */
using VectorDraw.Geometry;

namespace AllaTor
{
    class Geo
    {
        public Geo() { }
    }
}
