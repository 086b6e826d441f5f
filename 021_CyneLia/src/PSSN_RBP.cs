/*
 * Indicator values are explicit (0, 2, 4, 5), so casting 1 or 3 gives an unnamed value; RBP holds
 * timed north, east, up values.
 */
namespace CyneLia
{
    public enum e_RBx_QualityIndicator { Invalid, DGPS = 2, RTK = 4, FloatRTK = 5 }
    public struct PSSN_RBP_Data
    {
        public double UTC_Time;
        public double north;
        public double east;
        public double up;
        public e_RBx_QualityIndicator qualityIndicator;
        public double correctionAge;
        public string baseStationId;
    }
}
