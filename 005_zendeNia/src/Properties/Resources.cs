// Stand-in for the missing embedded resources of zendeNia: the translation table garviLor_Resources_Navi is absent
// from the source, so an empty table is given and every text keeps the program's own default.
namespace zendeNia.Properties
{
    internal static class Resources
    {
        internal static byte[] garviLor_Resources_Navi { get { return new byte[0]; } }
    }
}
