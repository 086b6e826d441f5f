/*
 * Carries one attitude record: time, heading, roll, pitch, a standard deviation per angle, and a
 * mode saying which angles are float or fixed.
 */
namespace CyneLia
{
    public enum e_HRP_ModeIndicator { No_Attitude_Available, H_P_float, H_P_fixed, H_P_R_float, H_P_R_fixed }
    public struct PSSN_HRP_Data
    {
        public double UTC_Time;
        public double heading;
        public double roll;
        public double pitch;
        public double stdDevH;
        public double stdDevR;
        public double stdDevP;
        public e_HRP_ModeIndicator modeIndicator;
    }
}
