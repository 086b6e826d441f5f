/*
 * Thirteen warning reasons valued 0 to 12 in declaration order. None is last at 12, so an unset
 * field is Genauigkeit_Limit, not None.
 */
namespace zendeNia.Warnings
{
    /// <summary>
    /// Gründe für eine Warnung
    /// </summary>
    public enum eReasonForWarning
    {
        Genauigkeit_Limit,
        Genauigkeit_00,
        Genauigkeit_Querneigung_Oberwagen,
        Heading,
        Pitch,
        Positionsdaten,
        PositionsdatenSerious, 
        NoFixed,
        SignifikanteMessabweichung,
        LocTabuInfo,
        LocTabuWarning,
        Info,
        None
    }

}
