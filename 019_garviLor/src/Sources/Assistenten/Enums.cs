/*
 * Declares two state enums; the logging one has no modifier, so it is internal.
 */
namespace garviLor.Sources.Assistenten
{
    public enum eStateSchuettlage
    {
        measurementActive = 0,
        measurementInactive,
        none
    }

    enum eStateSchuettlageLog
    {
        on = 0,
        off
    }
}
