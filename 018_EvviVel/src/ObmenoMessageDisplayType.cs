/*
 * Display kinds a message can target: box window, panel feed or text.
 */
namespace EvviVel
{
    public enum ObmenoMessageDisplayType
    {
        MessageBox = 0,
        MessageFeed = 1,
        MessageText = 2
    }
}
