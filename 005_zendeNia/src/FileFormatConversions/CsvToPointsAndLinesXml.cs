/*
 * Imports point coordinates from a delimited text file and then either saves them as an XML point
 * file or renames the source file to a .koo extension; it also writes point lists to a semicolon
 * CSV. ReadCsv guesses the separator from a sample line, parses the rows through LINQtoCSV into
 * one of three row classes chosen by the pointDescr argument, and passes each row to AddToPoints.
 * AddToPoints appends to the static m_allPointsAndLines collection. All state is static and shared
 * between calls. A successful ReadCsv clears the collected points and resets the row sequences at
 * its end, while an early error return leaves the collection untouched because it happens before
 * any point is added.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using System.Linq;

using zendeNia.Global;
using zendeNia.FileFormatConversions;

using LINQtoCSV;

using GEO = aldenor.GEO;


namespace zendeNia.FileFormatConversions {

    /// <summary>
    /// Row layout for the likePaL format: X, Y, Z, scale, layer, date, time, then an optional rest
    /// column. Columns are mapped by FieldIndex because input files carry no header line.
    /// </summary>
    class PointSymbolLikePaL
    {
        [CsvColumn(FieldIndex = 1)]
        public double pX    { get; set; }

        [CsvColumn(FieldIndex = 2)]
        public double pY    { get; set; }

        [CsvColumn(FieldIndex = 3)]
        public double pZ    { get; set; }

        [CsvColumn(FieldIndex = 4)]
        public double scale { get; set; }

        [CsvColumn(FieldIndex = 5)]
        public string  layer { get; set; }

        [CsvColumn(FieldIndex = 6)]
        public string  date { get; set; }

        [CsvColumn(FieldIndex = 7)]
        public string time { get; set; }

        [CsvColumn(FieldIndex = 8, CanBeNull = true)]
        public string rest    { get; set; }
    }

    /// <summary>
    /// Short coordinate layout: point code followed by X, Y, Z, with an optional trailing column.
    /// </summary>
    class PointSymbolKooShort
    {
        [CsvColumn(FieldIndex = 1)]
        public string code { get; set; }

        [CsvColumn(FieldIndex = 2)]
        public double pX    { get; set; }

        [CsvColumn(FieldIndex = 3)]
        public double pY    { get; set; }

        [CsvColumn(FieldIndex = 4)]
        public double pZ    { get; set; }

        [CsvColumn(FieldIndex = 5, CanBeNull = true)]
        public string rest    { get; set; }
    }

    /// <summary>
    /// Long coordinate layout: like the short layout, plus a layer in column 5.
    /// </summary>
    class PointSymbolKooLong
    {
        [CsvColumn(FieldIndex = 1)]
        public string code { get; set; }

        [CsvColumn(FieldIndex = 2)]
        public double pX    { get; set; }

        [CsvColumn(FieldIndex = 3)]
        public double pY    { get; set; }

        [CsvColumn(FieldIndex = 4)]
        public double pZ    { get; set; }

        [CsvColumn(FieldIndex = 5)]
        public string layer { get; set; }

        [CsvColumn(FieldIndex = 6, CanBeNull = true)]
        public string rest  { get; set; }
    }

    /// <summary>
    /// Row written by WriteToCsv: id, X, Y, Z, layer.
    /// </summary>
    public class PointSymbolOut
    {
        [CsvColumn(FieldIndex = 1)]
        public int id { get; set; }

        [CsvColumn(FieldIndex = 2)]
        public double pX { get; set; }

        [CsvColumn(FieldIndex = 3)]
        public double pY { get; set; }

        [CsvColumn(FieldIndex = 4)]
        public double pZ { get; set; }

        [CsvColumn(FieldIndex = 5)]
        public string layer { get; set; }
    }


    public static class CsvToPointsAndLinesXml {

        /// <summary>
        /// Shared by every call. AddToPoints appends to it, ReadCsv serializes it and then clears
        /// its point entries.
        /// </summary>
        private static Cl_All_PointsPolyLinesOld m_allPointsAndLines = new Cl_All_PointsPolyLinesOld();

        /// <summary>
        /// Rebuilt on each ReadCsv call, because the separator and the culture differ per file.
        /// </summary>
        private static CsvFileDescription inputFileDescription;

        /// <summary>
        /// The output format is fixed: semicolon, no header, and en-US culture so decimals are
        /// written with a dot.
        /// </summary>
        private static CsvFileDescription outputFileDescription = new CsvFileDescription {
            SeparatorChar = ';',
            FirstLineHasColumnNames = false,
            EnforceCsvColumnAttribute = true,
            FileCultureInfo = new CultureInfo("en-US")
        };

        /// <summary>
        /// cc reads the input files and ccOut writes the output files.
        /// </summary>
        static CsvContext cc    = new CsvContext();
        static CsvContext ccOut = new CsvContext();
        static string filepath;

        /// <summary>
        /// Separator candidates for detection are tried in the enumeration order of this
        /// dictionary, so Komma is tested before the others.
        /// </summary>
        static Dictionary<separator, char> separatorDict = new Dictionary<separator, char>()
        {
            {separator.Komma, ','},
            {separator.Leerzeichen, ' '},
            {separator.Semikolon, ';'},
            {separator.Tabulator, '\t'}
        };

        /// <summary>
        /// Rows from the current read. They are set back to null at the end of a successful
        /// ReadCsv.
        /// </summary>
        static IEnumerable<PointSymbolLikePaL> PointSymbolsLikePaL = null;
        static IEnumerable<PointSymbolKooShort> PointSymbolsKooShort = null;
        static IEnumerable<PointSymbolKooLong> PointSymbolsKooLong = null;

        /// <summary>
        /// Returns false after showing an error dialog when parsing throws or yields no rows.
        /// Otherwise it returns true, even when the later rename fails. cultInfo controls how
        /// numbers are parsed, e.g. de-DE reads "3,5" as 3.5. pt picks the output name and, for the
        /// long layout, the default layer. dm only matters for the likePaL layout.
        /// </summary>
        public static bool ReadCsv(string path, bool keepName, separator sep, CultureInfo cultInfo, dateMode dm, pointDescr pd, punktTyp pt, string layer)
        {
            separator detectedSeparator = sep;

            // Samples the first non-empty line. sep is kept when it gives four or more columns;
            // otherwise the first candidate that does replaces it. An empty file keeps sep.
            using (var sr = new  System.IO.StreamReader(path))
            {
                var lineRead = sr.ReadLine();
                // Blank lines are skipped until the first one with content or the end of the file.
                while (string.IsNullOrEmpty(lineRead) && !sr.EndOfStream)
                {
                    lineRead = sr.ReadLine();
                }
                sr.Close();
                // Example: with sep set to Semikolon, the line "1,5;2,5;3,5" splits into 3 pieces,
                // so the candidates are tried. Komma splits it into "1", "5;2", "5;3", "5", which
                // is 4 pieces, so the comma is chosen. A line that reaches 4 columns with no
                // candidate keeps sep.
                if (lineRead != null && lineRead.Split(separatorDict[sep]).Count() < 4)
                {
                    foreach (var key in separatorDict.Keys)
                    {
                        var tmp = lineRead.Split(separatorDict[key]);
                        if (tmp.Count() >= 4)   // min 4 Spalten für QuickKOO notwendig
                        {
                            detectedSeparator = key;
                            break;
                        }
                    }
                }
            }

            // FileCultureInfo decides the decimal separator used when the double columns are
            // parsed.
            inputFileDescription = new CsvFileDescription {
                SeparatorChar = separatorDict[detectedSeparator],
                FirstLineHasColumnNames = false,
                EnforceCsvColumnAttribute = true,
                FileCultureInfo = cultInfo,
                IgnoreUnknownColumns = true
            };

            // pd selects the row layout. The default case reads the short layout exactly like
            // koo_short.
            switch (pd) {
                case pointDescr.koo_short: {
                    try {
                        // A read failure shows the exception message, returns false, and leaves
                        // the point collection untouched.
                        PointSymbolsKooShort = cc.Read<PointSymbolKooShort>(path, inputFileDescription);
                    } catch(Exception ex) {

                        using (OBMENOMessageBoxen.ObmenoMessageBox answer = new OBMENOMessageBoxen.ObmenoMessageBox(OBMENOMessageBoxen.MsgTitle.Error,
                        OBMENOMessageBoxen.ButLayout.obmenoOK,
                        "\r\nDatei  " + path + "\r\nhat falsches Format!\r\n" +
                        "Bitte Spaltenlayout überprüfen." + ex.Message,
                        new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560))) {
                            if (answer.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                                answer.Dispose();
                            }
                        }
                        return false;
                    }

                    try {
                        // Count() enumerates every row, so an error thrown while parsing during
                        // enumeration is caught by the catch below. A file that yields zero rows
                        // is rejected the same way.
                        if (PointSymbolsKooShort == null || PointSymbolsKooShort.Count() == 0) {
                            using (OBMENOMessageBoxen.ObmenoMessageBox answer = new OBMENOMessageBoxen.ObmenoMessageBox(OBMENOMessageBoxen.MsgTitle.Error,
                            OBMENOMessageBoxen.ButLayout.obmenoOK,
                            "\r\nDatei  " + path + "\r\nhat falsches Format!\r\n" +
                            "Bitte Spaltenlayout überprüfen.",
                            new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560))) {
                                if (answer.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                                    answer.Dispose();
                                }
                                return false;
                            } // </ using >
                        }
                    } catch (Exception) {
                        using (OBMENOMessageBoxen.ObmenoMessageBox answer = new OBMENOMessageBoxen.ObmenoMessageBox(OBMENOMessageBoxen.MsgTitle.Error,
                        OBMENOMessageBoxen.ButLayout.obmenoOK,
                        "\r\nDatei  " + path + "\r\nhat falsches Format!\r\n" +
                        "Bitte Spaltenlayout überprüfen.",
                        new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560))) {
                            if (answer.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                                answer.Dispose();
                            }
                            return false;
                        } // </ using >
                    } 
                    // Both dm branches are identical here: short rows always get scale 0.5, layer
                    // "Reference", and the current date and time.
                    foreach(PointSymbolKooShort p in PointSymbolsKooShort) {

                        if(dm == dateMode.Keep) {
                            AddToPoints(p.code, new GEO.Point3D(p.pX, p.pY, p.pZ), 0.5, "Reference", "");
                        } else {
                            AddToPoints(p.code, new GEO.Point3D(p.pX, p.pY, p.pZ), 0.5, "Reference", "");
                        }
                    }
                    break;
                }
                case pointDescr.koo_long: {
                    try {
                        PointSymbolsKooLong = cc.Read<PointSymbolKooLong>(path, inputFileDescription);
                    } catch (Exception ex) {

                        using (OBMENOMessageBoxen.ObmenoMessageBox answer = new OBMENOMessageBoxen.ObmenoMessageBox(OBMENOMessageBoxen.MsgTitle.Error,
                        OBMENOMessageBoxen.ButLayout.obmenoOK,
                        "\r\nDatei  " + path + "\r\nhat falsches Format!\r\n" +
                        "Bitte Spaltenlayout überprüfen." + ex.Message,
                        new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560))) {
                            if (answer.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                                answer.Dispose();
                            }
                        }
                        return false;
                    }

                    try {
                        if (PointSymbolsKooLong == null || PointSymbolsKooLong.Count() == 0) {
                            using (OBMENOMessageBoxen.ObmenoMessageBox answer = new OBMENOMessageBoxen.ObmenoMessageBox(OBMENOMessageBoxen.MsgTitle.Error,
                            OBMENOMessageBoxen.ButLayout.obmenoOK,
                            "\r\nDatei  " + path + "\r\nhat falsches Format!\r\n" +
                            "Bitte Spaltenlayout überprüfen.",
                            new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560))) {
                                if (answer.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                                    answer.Dispose();
                                }
                                return false;
                            } // </ using >
                        }
                    } catch (Exception) {
                        using (OBMENOMessageBoxen.ObmenoMessageBox answer = new OBMENOMessageBoxen.ObmenoMessageBox(OBMENOMessageBoxen.MsgTitle.Error,
                        OBMENOMessageBoxen.ButLayout.obmenoOK,
                        "\r\nDatei  " + path + "\r\nhat falsches Format!\r\n" +
                        "Bitte Spaltenlayout überprüfen.",
                        new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560))) {
                            if (answer.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                                answer.Dispose();
                            }
                            return false;
                        } // </ using >
                    } 
                    foreach(PointSymbolKooLong p in PointSymbolsKooLong) {
                        // A missing layer column gives "StakeOut" for Absteckpunkt and "Reference"
                        // for every other point type. This is the only layout in which pt changes
                        // the layer.
                        string tmpLayerName = p.layer;
                        if(p.layer == null) {
                            if(pt == punktTyp.Absteckpunkt) tmpLayerName = "StakeOut"; else tmpLayerName = "Reference";
                        }

                        if(dm == dateMode.Keep) {
                            AddToPoints(p.code, new GEO.Point3D(p.pX, p.pY, p.pZ), 0.5, tmpLayerName, "");
                        } else {
                            AddToPoints(p.code, new GEO.Point3D(p.pX, p.pY, p.pZ), 0.5, tmpLayerName, "");
                        }
                    }
                    break;
                }
                case pointDescr.likePaL: {
                    try {
                        PointSymbolsLikePaL = cc.Read<PointSymbolLikePaL>(path, inputFileDescription);
                    } catch (Exception ex) {

                        using (OBMENOMessageBoxen.ObmenoMessageBox answer = new OBMENOMessageBoxen.ObmenoMessageBox(OBMENOMessageBoxen.MsgTitle.Error,
                        OBMENOMessageBoxen.ButLayout.obmenoOK,
                        "\r\nDatei  " + path + "\r\nhat falsches Format!\r\n" +
                        "Bitte Spaltenlayout überprüfen." + ex.Message,
                        new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560))) {
                            if (answer.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                                answer.Dispose();
                            }
                        }
                        return false;
                    }

                    try {
                        if (PointSymbolsLikePaL == null || PointSymbolsLikePaL.Count() == 0) {
                            using (OBMENOMessageBoxen.ObmenoMessageBox answer = new OBMENOMessageBoxen.ObmenoMessageBox(OBMENOMessageBoxen.MsgTitle.Error,
                            OBMENOMessageBoxen.ButLayout.obmenoOK,
                            "\r\nDatei  " + path + "\r\nhat falsches Format!\r\n" +
                            "Bitte Spaltenlayout überprüfen.",
                            new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560))) {
                                if (answer.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                                    answer.Dispose();
                                }
                                return false;
                            } // </ using >
                        }
                    } catch(Exception) {
                        using (OBMENOMessageBoxen.ObmenoMessageBox answer = new OBMENOMessageBoxen.ObmenoMessageBox(OBMENOMessageBoxen.MsgTitle.Error,
                        OBMENOMessageBoxen.ButLayout.obmenoOK,
                        "\r\nDatei  " + path + "\r\nhat falsches Format!\r\n" +
                        "Bitte Spaltenlayout überprüfen.",
                        new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560))) {
                            if (answer.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                                answer.Dispose();
                            }
                            return false;
                        } // </ using >
                    } 

                    // likePaL rows have no code, and their scale and layer come from the file.
                    // With dateMode.Keep the file's date and time strings are stored unchanged;
                    // otherwise the current date and time are used.
                    foreach(PointSymbolLikePaL p in PointSymbolsLikePaL) {
                        if(dm == dateMode.Keep) {
                            AddToPoints("", new GEO.Point3D(p.pX, p.pY, p.pZ), p.scale, p.layer, "", p.date, p.time);
                        } else {
                            AddToPoints("", new GEO.Point3D(p.pX, p.pY, p.pZ), p.scale, p.layer, "");
                        }
                    }
                    break;
                }
                // Same handling as koo_short, including the fixed scale and layer.
                default: {
                    try {
                        PointSymbolsKooShort = cc.Read<PointSymbolKooShort>(path, inputFileDescription);
                    } catch (Exception ex) {

                        using (OBMENOMessageBoxen.ObmenoMessageBox answer = new OBMENOMessageBoxen.ObmenoMessageBox(OBMENOMessageBoxen.MsgTitle.Error,
                        OBMENOMessageBoxen.ButLayout.obmenoOK,
                        "\r\nDatei  " + path + "\r\nhat falsches Format!\r\n" +
                        "Bitte Spaltenlayout überprüfen." + ex.Message,
                        new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560))) {
                            if (answer.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                                answer.Dispose();
                            }
                        }
                        return false;
                    }

                    try {
                        if (PointSymbolsKooShort == null || PointSymbolsKooShort.Count() == 0) {
                            using (OBMENOMessageBoxen.ObmenoMessageBox answer = new OBMENOMessageBoxen.ObmenoMessageBox(OBMENOMessageBoxen.MsgTitle.Error,
                            OBMENOMessageBoxen.ButLayout.obmenoOK,
                            "\r\nDatei  " + path + "\r\nhat falsches Format!\r\n" +
                            "Bitte Spaltenlayout überprüfen.",
                            new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560))) {
                                if (answer.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                                    answer.Dispose();
                                }
                                return false;
                            } // </ using >
                        }
                    } catch (Exception) {
                        using (OBMENOMessageBoxen.ObmenoMessageBox answer = new OBMENOMessageBoxen.ObmenoMessageBox(OBMENOMessageBoxen.MsgTitle.Error,
                        OBMENOMessageBoxen.ButLayout.obmenoOK,
                        "\r\nDatei  " + path + "\r\nhat falsches Format!\r\n" +
                        "Bitte Spaltenlayout überprüfen.",
                        new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560))) {
                            if (answer.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                                answer.Dispose();
                            }
                            return false;
                        } // </ using >
                    } 
                    foreach (PointSymbolKooShort p in PointSymbolsKooShort) {
                        if (dm == dateMode.Keep) {
                            AddToPoints(p.code, new GEO.Point3D(p.pX, p.pY, p.pZ), 0.5, "Reference", "");
                        } else {
                            AddToPoints(p.code, new GEO.Point3D(p.pX, p.pY, p.pZ), 0.5, "Reference", "");
                        }
                    }
                   break;
                }
            }

            // Write XML Files
            string outputFileName   = string.Empty;
            string extension        = string.Empty;

            // keepName reuses the source file name. Otherwise a fixed name chosen by pt is used.
            if (pt == punktTyp.Festpunkt)
                outputFileName = keepName ? Path.GetFileName(path) : "Festpunkte.xml";
            else
                outputFileName = keepName ? Path.GetFileName(path) : "Absteckpunkte.xml";

            // XML is written only when keepName is false, into the source file's directory, e.g.
            // data\pts.csv with Festpunkt gives data\Festpunkte.xml.
            if (!keepName) {
                m_allPointsAndLines.SerializeXML(System.IO.Path.Combine(Path.GetDirectoryName(path), outputFileName));
            } else {
                // When keepName is true no XML is written. Instead the source is renamed in place
                // to .koo, e.g. pts.csv becomes pts.koo. A name already ending in .koo, in any
                // letter case, is left as it is.
                extension = System.IO.Path.GetExtension(outputFileName);
                if(!string.Equals(extension, ".koo", StringComparison.OrdinalIgnoreCase)) {
                    outputFileName = Path.ChangeExtension(outputFileName, ".koo");
                    try {
                        // An existing file with the target name is deleted first, because
                        // File.Move throws when the destination already exists.
                        if(File.Exists(Path.Combine(Path.GetDirectoryName(path), outputFileName)))
                            File.Delete(Path.Combine(Path.GetDirectoryName(path), outputFileName));
                        File.Move(path, Path.Combine(Path.GetDirectoryName(path), outputFileName));
                    } catch(Exception ex) {
                        // A failed rename is only reported. ReadCsv still returns true afterwards.
                        using(OBMENOMessageBoxen.ObmenoMessageBox answer = new OBMENOMessageBoxen.ObmenoMessageBox(OBMENOMessageBoxen.MsgTitle.Error,
                        OBMENOMessageBoxen.ButLayout.obmenoOK,
                        "\r\nDatei  " + path + "\r\nkonnte nicht umbenannt werden!\r\n" +
                        "Systemmeldung: " + ex.Message,
                        new System.Drawing.Point(0, 0), new System.Drawing.Size(720, 560))) {
                            if (answer.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                                answer.Dispose();
                            }
                        }
                    }
                }
            }
            // XML Files written

            m_allPointsAndLines.Points.PointEntries.Clear();

            // Together with the Clear above, this leaves the static state empty for the next call.
            // Points read with keepName true are discarded without being saved.
            PointSymbolsLikePaL = null;
            PointSymbolsKooShort = null;
            PointSymbolsKooLong = null;

            return true;
        }       // ReadCsv

        /// <summary>
        /// Writes the list with the fixed semicolon and en-US description. Any exception is
        /// swallowed, logged, and reported as false. Success is logged only when logging is
        /// enabled, while failure is always logged.
        /// </summary>
        public static bool WriteToCsv(List<PointSymbolOut> symbolList, string outPath)
        {
            try
            {
                ccOut.Write(symbolList, outPath, outputFileDescription);
                if (Cl_Global.LoggingEnabled)
                   obmeno.Util.Logger.writeToLogFile("PAL to CSV Konvertierung erfolgreich");
                return true;
            }
            catch
            {
                obmeno.Util.Logger.writeToLogFile("PAL to CSV Konvertierung fehlgeschlagen");
                return false;
            }
        }

        /// <summary>
        /// Stamps the point with the current local date and time, formatted with the current
        /// culture's short patterns.
        /// </summary>
        public static void AddToPoints(string code, GEO.Point3D pt, double scaleFactor, string l, string note) {
            DateTime dt = DateTime.Now;
            string date = dt.ToShortDateString();
            string time = dt.ToShortTimeString();
            AddToPoints(code, pt, scaleFactor, l, note, date, time);
        }


        /// <summary>
        /// Adds one entry to the shared collection under the key taken from Points.Index at the
        /// time of the call. c becomes the code and nt the note.
        /// </summary>
        public static void AddToPoints(string c, GEO.Point3D pt, double scaleFactor,  string l, string nt, string date, string time) {
            m_allPointsAndLines.Points.PointEntries.Add(
                m_allPointsAndLines.Points.Index,
                new PointSymbolInfoOld {
                    code        = c,
                    punkt       = pt,
                    scale       = scaleFactor,
                    layer       = l,
                    note        = nt,
                    date        = date,
                    time        = time
                });
        }
    }
}
