/*
 * Lists reference point states; none is 2, so a zero default means referencePointStart.
 */
namespace garviLor {
    public enum eStateKalibassi {
        referencePointStart = 0,
        referencePointEnd = 1,
        none = 2
    }
}
