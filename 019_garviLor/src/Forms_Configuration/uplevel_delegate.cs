/*
 * Declares two callback signatures: one parameterless, one passing a bool flag.
 */
namespace garviLor.Forms_Configuration
{
    public delegate void Uplevel_delegate();
    public delegate void VorzeichenWechseln_delegate(bool wechseln);
 
}
