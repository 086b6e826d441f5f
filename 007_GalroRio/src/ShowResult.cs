/*
 * Builds a text report of boom start points: the outer boom of an attached HlsMain, followed by
 * every boom queued in listAddBoom. Each point is written as X, Y, Z with three decimals on its
 * own CRLF-terminated line. Each showLines call empties the queue, so a queued boom appears in one
 * report only.
 */
using System.Collections.Generic;

namespace GalroRio
{
    public class ShowResult
    {
        public string showPoints { get; set; }

        private HlsMain garladorMain = null;
        public List<Cl_Boom_Hls> listAddBoom = null;

        public ShowResult()
        {
            listAddBoom = new List<Cl_Boom_Hls>();
        }

        public void DataFromHlsMain(HlsMain hMain)
        {
            garladorMain = hMain;
        }

        /// <summary>
        /// DataFromHlsMain must have been called first, or garladorMain is null and this
        /// throws.
        /// </summary>
        public string showLines()
        {
            string textLines;
            string txt = string.Format("Test-AlB: ({0:F3}, {1:F3}, {2:F3})", garladorMain.OutAusleger?.Position1.X, garladorMain.OutAusleger?.Position1.Y, garladorMain.OutAusleger?.Position1.Z);
            textLines = txt + "\r\n";
            int nr = 0;
            foreach (var v in listAddBoom)
            {
                 // Numbering starts at 1, and a null entry gives empty coordinate fields instead
                 // of throwing.
                 txt = string.Format("Test-Cabin-r-{0} : ({1:F3}, {2:F3}, {3:F3})", nr + 1, v?.Position1.X, v?.Position1.Y, v?.Position1.Z);
                 textLines = textLines + txt + "\r\n";
                nr++;
            }
            listAddBoom.Clear();

            return textLines;
        }

    }
}
