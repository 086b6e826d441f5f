/*
 * Declares delegate signatures: parameterless void callbacks, an int-returning measurement
 * callback, and a setter taking a double z.
 */
namespace garviLor {
    internal delegate void CloseCallback();

    public delegate int MeasurementDelegate();

    internal delegate void UpdaterDelegate();

    public delegate void BusyAnimationClose_delegate();
    public delegate void BusyClose_delegate();
    public delegate void UpdateBaustelle_delegate();
    public delegate void SetActualRefZ_delegate(double z);
}
