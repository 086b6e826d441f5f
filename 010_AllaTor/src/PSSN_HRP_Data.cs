/*
 * Holds heading, roll, pitch, their standard deviations and a mode indicator in public fields.
 * UpdateHRP writes only Pitch, under a static lock shared by all instances. The other fields
 * change only when callers assign them directly.
 */
#region Using directives
using aldenor.GEO;
#endregion

namespace AllaTor
{
    public class PSSN_HRP_Data
    {
        #region Variables
        public double UTC_Time;
        public double heading;
        public double roll;
        public double Pitch;
        public double stdDevH;
        public double stdDevR;
        public double stdDevP;
        public e_HRP_ModeIndicator modeIndicator;

        private static readonly object _object = new object();
        #endregion

        #region Properties
        /// <summary>
        /// Returns this same object, not a snapshot of its values.
        /// </summary>
        public PSSN_HRP_Data LastHRP
        { get { return this; } }
        #endregion

        #region Public methods
        public void UpdateHRP(
            double pitch
            )
        {
            lock (_object)
            {
                Pitch = pitch;
            }
        }
        #endregion
    }
}
