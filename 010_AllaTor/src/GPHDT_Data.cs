/*
 * Stores the latest heading value. UpdateHDT writes it under a static lock, and LastHDT returns
 * this same instance.
 */
#region Using directives
using aldenor.GEO;
#endregion

namespace AllaTor
{
    public class GPHDT_Data
    {
        #region Variables
        public double HeadingValue;

        private static readonly object _object = new object();
        #endregion

        #region Properties
        public GPHDT_Data LastHDT
        { get { return this; } }
        #endregion

        #region Public methods
        public void UpdateHDT(
            double heading
            )
        {
            lock (_object)
            {
                HeadingValue = heading;
            }
        }
        #endregion
    }
}
