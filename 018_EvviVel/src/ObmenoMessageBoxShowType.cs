/*
 * Selects whether a message box opens modeless or as a dialog.
 */
namespace EvviVel
{
    public enum ObmenoMessageBoxShowType
    {
        Show = 0,
        Dialog = 1
    }
}
