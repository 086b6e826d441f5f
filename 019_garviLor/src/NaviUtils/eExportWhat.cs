/*
 * Lists export choices; implicit values run eAufmass 0, eDxf 1, eNone 2.
 */
namespace NaviUtils
{
    public enum eExportWhat
    {
        eAufmass,
        eDxf,
        eNone
    }
}
