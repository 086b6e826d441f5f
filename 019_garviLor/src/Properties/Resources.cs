using System.Drawing;
using System.IO;

namespace garviLor.Properties
{
    /// <summary>
    /// Stand-in for the designer resources (no .resx or images are in the source): blank images of
    /// the original sizes and a silent sound, created in code.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap Hauptlogo_RGB_183x45 { get { return new Bitmap(183, 45); } }
        internal static Bitmap Navi_Ico { get { return new Bitmap(64, 64); } }
        internal static Bitmap Close_Box_Red { get { return new Bitmap(32, 32); } }
        internal static Bitmap SchwenkarmRechts { get { return new Bitmap(200, 200); } }
        internal static Bitmap Schwenkarmlinks { get { return new Bitmap(200, 200); } }
        internal static Bitmap WinkelSchwenkAlles { get { return new Bitmap(200, 200); } }
        internal static Bitmap WinkelSchwenkHalb { get { return new Bitmap(200, 200); } }

        /// <summary>Silent 8-bit mono PCM WAV of 100 samples.</summary>
        internal static Stream ObmenoDistanceBeep
        {
            get
            {
                MemoryStream ms = new MemoryStream();
                BinaryWriter w = new BinaryWriter(ms);
                w.Write("RIFF".ToCharArray()); w.Write(36 + 100); w.Write("WAVEfmt ".ToCharArray());
                w.Write(16); w.Write((short)1); w.Write((short)1); w.Write(8000); w.Write(8000); w.Write((short)1); w.Write((short)8);
                w.Write("data".ToCharArray()); w.Write(100);
                for (int i = 0; i < 100; i++) w.Write((byte)128);
                ms.Position = 0;
                return ms;
            }
        }
    }
}
