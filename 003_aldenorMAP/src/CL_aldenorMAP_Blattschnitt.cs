/*
 * Describes one map sheet: its name, lower-left and upper-right corner points, scale, the style
 * and number format of the coordinate border, the grid style and the grid step. LoadTypeTable
 * fills a type table from a text file with one sheet per line. It skips blank lines, lines
 * starting with a semicolon and any line it cannot parse completely. Accepted sheets are added
 * under consecutive numbers starting at 1, together with their name.
 */
using System;
using System.Windows.Forms;

using System.Globalization;
using System.Resources;
using System.IO;

using aldenor.Tools;

using VectorDraw.Professional.ActionUtilities;
using VectorDraw.Professional.Dialogs;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Render;
using VectorDraw.Professional.vdFigures;

using aldenor.GEO;


namespace aldenor.MAP
{
    internal class CL_aldenorMAP_Blattschnitt
    {
        internal String             m_csName;
        internal Point3D            m_PktUl;
        internal Point3D            m_PktOr;
        internal Double             m_dMasstab;
        internal egtcMAP_KoordLeiste    m_eKlStil;
        internal egtcMAP_FORMAT         m_eKlFmt;
        internal egtcMAP_GRID           m_eGridStil;
        internal Double             m_dGridStep;


        /// <summary>
        /// Defaults: a placeholder name, both corners at the Point3D default, scale 500, no
        /// coordinate border, kilometre format, no grid and a grid step of 50.
        /// </summary>
        public CL_aldenorMAP_Blattschnitt()
        {
            m_csName    = "*NN*";
            m_PktUl     = new Point3D();
            m_PktOr     = new Point3D();
            m_dMasstab  = 500.0;
            m_eKlStil   = egtcMAP_KoordLeiste.KEINE;
            m_eKlFmt    = egtcMAP_FORMAT.KILOMETER;
            m_eGridStil = egtcMAP_GRID.KEINS;
            m_dGridStep = 50.0;
        }

        #region TypeTable-Methoden

        /// <summary>
        /// The table is cleared before the file is opened, so a file that cannot be opened leaves
        /// it empty rather than holding its old entries.
        /// </summary>
        public static void LoadTypeTable(CL_aldenorTypeTable clTypTbl_Blattschnitt ,  String csDateiname)
        {
            StreamReader sr;
            String csLine;
            Int32 Cnt = 0;

            CL_aldenorMAP_Blattschnitt   clBlattschnitt;
            String[]                   lsTokken;
            
            Char[]                      lcTokkenTrenner = new Char[2];
            
            lcTokkenTrenner[0] = ' ';
            lcTokkenTrenner[1] = '\t';

            clTypTbl_Blattschnitt.Clear();
            try 
            { 
                // An exception while opening ends the load with the cleared table and reports
                // nothing to the caller.
                sr = new StreamReader(csDateiname); 
                if (sr == null) 
                    return ;
            }
            catch
            {
                return;
            }
/*
;Anzahl der Blattschnitte
;   Name      UL_X     UL_Y     OR_X     OR_Y      Masstab KoordLeiste KoordLeisteFormat GridStil   GridStep
    A0_1    -25000   -24000    25000   -20000      1000    2 1.0,3 0.5   0                0         50    
    A0_2     25000   -24000    75000   -20000      1000    2 1.0,3 0.5   0                0         50    
    A1_1    -25000   -20000    25000   -15000      1000    2 1.0,3 0.5   1                0         50    
    A1_2     25000   -20000    75000   -15000      1000    2 1.0,3 0.5   1                0         50    
    A2_1    -25000   -15000    25000   -10000      1000    2 1.0,3 0.5   1                0         50    
    A2_2     25000   -15000    75000   -10000      1000    2 1.0,3 0.5   1                0         50    
    A3_1    -25000   -10000    25000    -5000      1000    2 1.0,3 0.5   2                0         50    
    A3_2     25000   -10000    75000    -5000      1000    2 1.0,3 0.5   2                0         50    
    A4_1    -25000    -5000    25000     5000      500     2 1.0,3 0.5   3                0         50    
    A4_2     25000    -5000    75000     5000      500     2 1.0,3 0.5   3                0         50    // */
            while (!sr.EndOfStream)
            {
                csLine = sr.ReadLine();

                // Reading stops when no further line can be read.
                if (csLine == null) 
                    break ;
                // Trimming first lets indented comment lines be recognised by their leading
                // semicolon.
                csLine = csLine.Trim();

                if ((String.IsNullOrEmpty(csLine)) || (csLine.StartsWith(";")))          // Kommentare
                    {}
                else
                    {
                        // Spaces and tabs in any mix separate the columns, and a run of them
                        // counts as one separator.
                        lsTokken = csLine.Split(lcTokkenTrenner, StringSplitOptions.RemoveEmptyEntries);   
                        // Rows with fewer than ten columns are skipped; columns past the tenth are
                        // ignored.
                        if (lsTokken.Length < 10) { continue; }

                        // Example: the row A4_1 -25000 -5000 25000 5000 500 2 0 0 50 gives corners
                        // (-25000, -5000) and (25000, 5000), scale 500, border style 2, format 0,
                        // grid style 0 and step 50.
                        clBlattschnitt = new CL_aldenorMAP_Blattschnitt();
                        clBlattschnitt.m_csName = lsTokken[0];
                        Double dWert;
                        // Numbers are parsed with the invariant culture, so the decimal separator
                        // is a point whatever culture the application uses; any column that fails
                        // skips the whole row through continue.
                        if (Double.TryParse(lsTokken[1], NumberStyles.Float, CultureInfo.InvariantCulture, out dWert) == false) { continue; }
                        clBlattschnitt.m_PktUl.X = dWert;
                        if (Double.TryParse(lsTokken[2], NumberStyles.Float, CultureInfo.InvariantCulture, out dWert) == false) { continue; }
                        clBlattschnitt.m_PktUl.Y = dWert;

                        if (Double.TryParse(lsTokken[3], NumberStyles.Float, CultureInfo.InvariantCulture, out dWert) == false) { continue; }
                        clBlattschnitt.m_PktOr.X = dWert;
                        if (Double.TryParse(lsTokken[4], NumberStyles.Float, CultureInfo.InvariantCulture, out dWert) == false) { continue; }
                        clBlattschnitt.m_PktOr.Y = dWert;

                        if (Double.TryParse(lsTokken[5], NumberStyles.Float, CultureInfo.InvariantCulture, out dWert) == false) { continue; }
                        clBlattschnitt.m_dMasstab = dWert;

                        Int32 Tmp;
                        // The three style columns must be plain integers, and each number is cast
                        // to its enum exactly as read.
                        if (Int32.TryParse(lsTokken[6], out Tmp) == false) { continue; }
                        clBlattschnitt.m_eKlStil = (egtcMAP_KoordLeiste)Tmp;

                        if (Int32.TryParse(lsTokken[7], out Tmp) == false) { continue; }
                        clBlattschnitt.m_eKlFmt = (egtcMAP_FORMAT)Tmp;

                        if (Int32.TryParse(lsTokken[8], out Tmp) == false) { continue; }
                        clBlattschnitt.m_eGridStil = (egtcMAP_GRID)Tmp;

                        if (Double.TryParse(lsTokken[9], NumberStyles.Float, CultureInfo.InvariantCulture, out dWert) == false) { continue; }
                        clBlattschnitt.m_dGridStep = dWert;

                        // Counting only after every column has parsed keeps the numbers of
                        // accepted rows consecutive, with no gaps for skipped rows.
                        Cnt++;  // try-bestätigt

                        // The running number and the sheet name go into the table along with the
                        // sheet object itself.
                        clTypTbl_Blattschnitt.AddToList (Cnt , -1, clBlattschnitt.m_csName , clBlattschnitt);
                    }
            }
            sr.Close();
        }
        #endregion TypeTable-Methoden
    }
}
