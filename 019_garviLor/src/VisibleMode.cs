/*
 * Holds a two-state visibility flag where zero means visible and one hidden.
 */
namespace garviLor
{
    internal enum VisibleMode
    {
        visible = 0,
        hidden = 1,
    }
}
