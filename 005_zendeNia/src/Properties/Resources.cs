// Stand-in for the missing embedded resources of zendeNia: the translation table garviLor_Resources_Navi is absent
// from the source. In its place ships a plain German table (garviLor_Resources_Navi.txt, lines "key=text") holding
// the machine-type names the configuration maps back to types; every other text keeps the program's own default.
namespace zendeNia.Properties
{
    internal static class Resources
    {
        internal static byte[] garviLor_Resources_Navi
        {
            get
            {
                using (var s = typeof(Resources).Assembly.GetManifestResourceStream("garviLor_Resources_Navi.txt"))
                using (var m = new System.IO.MemoryStream()) { s.CopyTo(m); return m.ToArray(); }
            }
        }
    }
}
