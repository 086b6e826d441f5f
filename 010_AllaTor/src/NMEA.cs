
/*
 * Defines an empty class with only a parameterless constructor.
 */
namespace AllaTor
{
    public class NMEA
	{
        #region Constructors
        public NMEA()
		{
        }
        #endregion
	}
}
