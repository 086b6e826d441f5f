/*
 * Keeps a compaction protocol as an XML-serialized Daten object. The constructor loads an existing
 * file for the site and trade. Vorgang opens a new pass whenever the compactor settings change.
 * AddPunkt appends a point to the latest pass, draws it as a coloured circle and rewrites the
 * whole file, so Vorgang must be called before the first AddPunkt. Drawing and layer visibility
 * happen only when a vdDocument is given; without one, only the file is kept.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using aldenor.GEO;
using obmeno.Util;
using VectorDraw.Professional.vdObjects;

namespace OBMENO_VerdichtungsProtokoll
{
    /// <summary>Content of a compaction protocol: the passes and their points.</summary>
    public class Daten
    {
        /// <summary>
        /// XmlSerializer writes these public fields. They come from the constructor unless a saved
        /// file replaces the whole object.
        /// </summary>
        public string Baustelle, Gewerk, LaenderCode;
        public List<Protokoll.VorgangDaten> Vorgaenge = new List<Protokoll.VorgangDaten>();
    }

    /// <summary>
    /// Compaction protocol of one trade: each pass (Vorgang) with its compactor data and the compaction
    /// points recorded in it, saved after every point to
    /// &lt;DataRoot&gt;\current\Baustelle\&lt;site&gt;\Gewerk\&lt;trade&gt;\Verdichtungsprotokoll.xml.
    /// </summary>
    public class Protokoll
    {
        /// <summary>vor = forward, rueck = backward, vorRueck = both directions.</summary>
        public enum Mode { vor, rueck, vorRueck }

        public class Punkt
        {
            public DateTime Zeit;
            public double X, Y, Z, Richtung, Auflast;
            public int Frequenz, Bewertung;
            public bool Verdichtungsende;
            public Mode Modus;
            public string Bemerkung;
        }

        public class VorgangDaten
        {
            public string Seriennummer, Maschine;
            public int SollAuflast;
            public double Laenge, Breite, Schuettlage, OffsetI, OffsetJ;
            public DateTime Start;
            public List<Punkt> Punkte = new List<Punkt>();
        }

        /// <summary>
        /// This field is static and settable, so every protocol opened after a change uses the new
        /// root. The path built from it is fixed for each instance when the instance is
        /// constructed.
        /// </summary>
        public static string DataRoot = @"C:\obmeno-pilot-data";

        public const string Layer = "OBMENO_Verdichtungsprotokoll";
        private readonly vdDocument document;
        private bool visualisierung;

        /// <summary>Shows or hides the drawn protocol points (their layer).</summary>
        public bool Visualisierung
        {
            get { return visualisierung; }
            // Freezing the layer when value is false hides all circles drawn on it at once. The
            // field is stored even without a document.
            set { visualisierung = value; if (document != null) aldenor.VDRAW.CL_aldenorVDRAW.LayerFreeze(Layer, !value, document); }
        }
        public bool ToolTips { get; private set; }
        public Daten Daten { get; private set; }
        public string FileName { get; private set; }

        /// <summary>Opens the trade's protocol (an existing file is continued).</summary>
        public Protokoll(string baustelle, string gewerk, vdDocument doc, bool showImmediately, bool withToolTips, string laenderCode)
        {
            document = doc;
            visualisierung = showImmediately;
            ToolTips = withToolTips;
            // A null site or trade name becomes an empty segment, which Path.Combine drops. For
            // example, baustelle "A" and gewerk null give
            // <DataRoot>\current\Baustelle\A\Gewerk\Verdichtungsprotokoll.xml.
            FileName = Path.Combine(DataRoot, "current", "Baustelle", baustelle ?? "", "Gewerk", gewerk ?? "", "Verdichtungsprotokoll.xml");
            // This default content is kept when no file exists or the file cannot be read.
            Daten = new Daten { Baustelle = baustelle, Gewerk = gewerk, LaenderCode = laenderCode };
            try
            {
                if (File.Exists(FileName))
                    using (FileStream fs = File.OpenRead(FileName))
                        Daten = (Daten)new XmlSerializer(typeof(Daten)).Deserialize(fs);
            }
            catch (Exception ex)
            {
                // An unreadable file is left in place, and the next AddPunkt overwrites it with
                // the fresh Daten at the same path.
                Logger.writeToLogFile("Verdichtungsprotokoll " + FileName + " not readable, new one started: " + ex.Message);
            }
        }

        /// <summary>Starts a new pass unless the compactor data are those of the current one.</summary>
        public void Vorgang(string serialNo, string machine, int sollAuflast, double laenge, double breite, double schuettlage, double offsetI, double offsetJ)
        {
            VorgangDaten last = Daten.Vorgaenge.Count > 0 ? Daten.Vorgaenge[Daten.Vorgaenge.Count - 1] : null;
            // Only the last pass is compared, field by field and with exact double equality. Going
            // back to earlier settings therefore opens a new pass, and a Laenge of 2.0 against
            // 2.0000001 counts as a change.
            if (last != null && last.Seriennummer == serialNo && last.Maschine == machine && last.SollAuflast == sollAuflast &&
                last.Laenge == laenge && last.Breite == breite && last.Schuettlage == schuettlage && last.OffsetI == offsetI && last.OffsetJ == offsetJ)
                return;
            // Start is the clock time of this call, not the time of the pass's first point.
            Daten.Vorgaenge.Add(new VorgangDaten { Seriennummer = serialNo, Maschine = machine, SollAuflast = sollAuflast, Laenge = laenge, Breite = breite,
                Schuettlage = schuettlage, OffsetI = offsetI, OffsetJ = offsetJ, Start = DateTime.Now });
        }

        /// <summary>Records one compaction point in the current pass and saves the protocol.</summary>
        public void AddPunkt(double auflast, bool verdichtungsende, int frequenz, Mode mode, DateTime zeit, Point3D position, double richtung, string bemerkung, int bewertung)
        {
            // Without a pass there is nowhere to store the point.
            if (Daten.Vorgaenge.Count == 0)
                throw new InvalidOperationException("Vorgang must be called before AddPunkt");
            Daten.Vorgaenge[Daten.Vorgaenge.Count - 1].Punkte.Add(new Punkt { Zeit = zeit, X = position.X, Y = position.Y, Z = position.Z, Richtung = richtung,
                Auflast = auflast, Frequenz = frequenz, Bewertung = bewertung, Verdichtungsende = verdichtungsende, Modus = mode, Bemerkung = bemerkung });
            if (document != null)   // red: not compacted, yellow: partly, green: compacted
            {
                // Bewertung picks the colour: 120 or 100 give green, 75 gives yellow, and 49 or a
                // negative value gives red. The circle radius is 0.25 drawing units.
                aldenor.VDRAW.CL_aldenorVDRAW.CreateCircle(document, position, 0.25, Layer,
                    bewertung >= 100 ? System.Drawing.Color.Green : bewertung >= 50 ? System.Drawing.Color.Yellow : System.Drawing.Color.Red, null);
                // Assigning the property runs the layer freeze again with the current setting
                // after each new circle.
                Visualisierung = visualisierung;
            }
            // The site and trade folders may not exist yet for a new protocol.
            Directory.CreateDirectory(Path.GetDirectoryName(FileName));
            // The whole protocol is rewritten after each point, so the file holds all passes, and
            // the cost of saving grows with the number of points.
            using (StreamWriter w = new StreamWriter(FileName))
                new XmlSerializer(typeof(Daten)).Serialize(w, Daten);
        }
    }
}
