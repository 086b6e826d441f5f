/*
 * Defines direction and target enums that are combined in the sVemconRequest struct, plus a
 * six-value status enum.
 */
namespace garviLor.Sources.Assistenten
{
    public enum eVemconDirection
    {
        both = 0,
        toMe,
        awayFromMe
    }

    public enum eVemconForWhom
    {
        startAndSlope = 0,
        dgm,
        slope
    }

    /// <summary>
    /// A default sVemconRequest holds both and startAndSlope, the zero value of each enum.
    /// </summary>
    public struct sVemconRequest
    {
        public eVemconDirection direction;
        public eVemconForWhom forWhom;
    }

    public enum eVemconStatus
    {
        outOfWorkspace = 0,
        startOkButMinDistExceeded,
        startOkAndMinDistRespected,
        joystickPressed,
        excavatorMovingToSTart,
        processingActive
    }
}
