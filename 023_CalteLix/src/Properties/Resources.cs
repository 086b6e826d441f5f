// Stand-in for the missing Properties/Resources (Resources.resx and its designer are not in the source):
// the pictures are blank placeholders and the translation table is empty.
namespace CalteLix.Properties
{
    internal static class Resources
    {
        internal static System.Drawing.Bitmap collapse { get { return new System.Drawing.Bitmap(16, 16); } }
        internal static System.Drawing.Bitmap Expand1 { get { return new System.Drawing.Bitmap(16, 16); } }
        internal static byte[] garviLor_Resources_Volumen { get { return new byte[0]; } }
    }
}
