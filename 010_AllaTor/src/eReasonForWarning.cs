/*
 * Lists the reasons a warning can be raised, from accuracy limits, heading and position data to
 * localization table notes, with None last.
 */
using OBMENO_Util;

namespace AllaTor
{
    namespace Warnings
    {
        #region enums

        public enum eReasonForWarning { Genauigkeit_Limit, Genauigkeit_00, Genauigkeit_Querneigung_Oberwagen, Heading, Positionsdaten, PositionsdatenSerious,
                                        NoFixed,
                                        SignifikanteMessabweichung, 
                                        LocTabuInfo, LocTabuWarning, 
                                        Info, 
                                        None};

        #endregion
    }
}
