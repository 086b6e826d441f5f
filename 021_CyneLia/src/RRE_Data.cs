
/*
 * Holds NrSat, SatId, a range residual, and HRMS and VRMS values.
 */
namespace CyneLia
{
    public struct RRE_Data
    {
        public int NrSat;
        public int SatId;
        public double RangeResidual;
        public double HRMS;
        public double VRMS;
    }
}
