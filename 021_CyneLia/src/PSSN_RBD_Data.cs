/*
 * Carries a timed azimuth and elevation with the RBx quality indicator.
 */
namespace CyneLia
{
    public struct PSSN_RBD_Data
    {
        public double UTC_Time;
        public double azimuth;
        public double elevation;
        public e_RBx_QualityIndicator qualityIndicator;
    }
}
