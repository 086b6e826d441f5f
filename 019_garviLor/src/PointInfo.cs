/*
 * Pairs a CL_obmenoPoint with a symbol path string in one value type.
 */
using obmeno.PaL;

namespace garviLor {
    public struct PointInfo {
        public CL_obmenoPoint point;
        public string symbolPath;
    }
}
