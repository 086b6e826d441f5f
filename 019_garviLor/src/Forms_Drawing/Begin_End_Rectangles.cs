/*
 * Declares a parameterless internal delegate, usable only inside this assembly.
 */
namespace garviLor.Forms_Drawing
{
    #region Begin_Rectangle-Delegates

    internal delegate void UpdaterDelegate();

    #endregion
}
