/*
 * Defines four named cancel modes, with None as the zero default.
 */
namespace garviLor {
    public enum CancelMode {
        None = 0,
        Config = 1,
        Cancel = 2,
        Back = 3,
    }
}
