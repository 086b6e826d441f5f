/*
 * Lists wizard kinds with implicit values, so eNone is 5 and eHomogenbereich 6.
 */
namespace NaviUtils
{
    public enum eWizard
    {
        eExcavationPit,

        eFillLayer,

        eVolume,

        eKalibassi,
        eCoPilot,
        eNone,

        eHomogenbereich
    }

}
