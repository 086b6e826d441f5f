/*
 * Numbers edit modes from 1, so a default zero value matches no member.
 */
namespace garviLor
{
    internal enum eEditMode
    {
        NewItem = 1,
        AcceptItem = 2,
        EditItem = 3
    }
}
