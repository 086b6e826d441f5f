/*
 * Static helpers that turn surveyed points into an excavation pit model in the CAD document
 * (Plan). Top survey points (PunkteAufnahme) are copied down to the sole height (PunkteUnten). The
 * pit outline, a circle or a closed polyline, is built from them and offset outward by the working
 * space (ArbeitsraumLinie). A second offset by the slope distance gives the slope head
 * (BoeschungsKopf), from which terrain models, guide lines for a rotating laser and export files
 * are made. All state lives in the shared Maincontroller.Daten, and each step reads what the step
 * before stored, so the order is PunkteNachUnten, then ArbeitsraumRechnen, then a Steigung method,
 * then BoeschungOhneDGM or BoeschungBerechnen, then PointsAndLinesAktualisieren.
 */
using System;
using System.Collections.Generic;
using AdjustedPlane;
using aldenor.GEO;
using aldenor.DGM_VD;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdObjects;
using obmeno.PaL;
using System.IO;
using VectorDraw.Professional.ActionUtilities;
using VectorDraw.Geometry;
using VectorDraw.Professional.Constants;
using aldenor.VDRAW;
using System.Globalization;
using System.Windows.Forms;
using System.Drawing;

namespace ValraTec
{
    /// <summary>
    /// Holds no state of its own apart from the two parse settings below; every method reads and
    /// writes Maincontroller.Daten, so these helpers are not independent of each other and must run
    /// in the order the data needs.
    /// </summary>
    internal static class Util
    {
        #region Konstante
        /// <summary>
        /// Compile-time settings. Logger builds its target file from VerzeichnissLog and LogDatei;
        /// the 0.2 m segment length matches the literal step that KreisInPolylinie uses when
        /// turning a circle into points.
        /// </summary>
        internal static class Konstante
        {
            // Verzeichniss, in dem die Logdatei erzeugt wird
            public const string VerzeichnissLog = @"C:\obmeno-pilot-data";

            // Logdatei
            public const string LogDatei = @"OBMENO-Baugrube_Log.txt";

            // Genauigkeit des PolyLinie3D beim Erstellen in Metern 
            public const double LaengeKreissegmente = 0.2;

            // Oberes DGM wird in X und Y Richtung vergrößert um diesen Wert
            public const double oberesDGMerweitern = 5;

            // Nicht genutztes DGM anzeigen
            public const bool BaugrubenAnzeigen = false;

            // Methoden loggen ??
            public const bool Loggen = true;

            // Entwicklungsmodus
            public const bool Entwicklung = false;
        }
        #endregion

        public enum Einstich { OK,Cancel,neueLinie };
        /// <summary>
        /// NumberStyles.Any with the invariant culture reads '.' as the decimal mark and also
        /// accepts ',' as a group separator, so "1.5" parses as 1.5 while "1,5" parses as 15 in
        /// every Steigung method.
        /// </summary>
        internal static System.Globalization.NumberStyles NumForm = System.Globalization.NumberStyles.Any;
        internal static System.Globalization.CultureInfo CultInfo = System.Globalization.CultureInfo.InvariantCulture;
        /// <summary>
        /// Selects which point set DGM_erstellen puts into the new terrain model: the top survey,
        /// the working-space ring at the sole, or the humus surface.
        /// </summary>
        public enum DGMAuswahl { Oben, Unten, Humus };

        #region Rechnungen beim Hinsetzen von Punkten
        /*
        * Berechnet das Rechteck mit Arbeitsraum um die Grube bzw. um die Maschine
        * Die Linie wird auch auf Zoom_Rechts und Zoom_Links mit einem 1 Meter Rand drauf geändert.
        */
        public static void ZoomBerechnen()
        {
            // Grows the zoom box from its current corners instead of resetting it, so the box only
            // ever gets larger; each survey point can push Zoom_Rechts up or Zoom_Links down in X
            // and Y.
            foreach (CL_obmenoPoint pkt in Maincontroller.Daten.PunkteAufnahme)
            {
                Maincontroller.Daten.Zoom_Rechts.x = System.Math.Max(pkt.obmenoPoint.X, Maincontroller.Daten.Zoom_Rechts.x);
                Maincontroller.Daten.Zoom_Rechts.y = System.Math.Max(pkt.obmenoPoint.Y, Maincontroller.Daten.Zoom_Rechts.y);
                Maincontroller.Daten.Zoom_Links.x = System.Math.Min(pkt.obmenoPoint.X, Maincontroller.Daten.Zoom_Links.x);
                Maincontroller.Daten.Zoom_Links.y = System.Math.Min(pkt.obmenoPoint.Y, Maincontroller.Daten.Zoom_Links.y);
            }
            // Each call adds twice the working space on every side. Example: points spanning x 10
            // to 20 with alleArbeitsraeume 1.5 give at least 7 to 23; a second call widens the box
            // by another 3 per side.
            Maincontroller.Daten.Zoom_Rechts.x += Maincontroller.Daten.alleArbeitsraeume * 2;
            Maincontroller.Daten.Zoom_Rechts.y += Maincontroller.Daten.alleArbeitsraeume * 2;
            Maincontroller.Daten.Zoom_Links.x -= Maincontroller.Daten.alleArbeitsraeume * 2;
            Maincontroller.Daten.Zoom_Links.y -= Maincontroller.Daten.alleArbeitsraeume * 2;
        }

        /**
         * Baugrubenpunkte und Arbeitsraumpunkte werden nachgerechnet. Der Arbeitsraum und der Punkt oben auf der Baugrube
         * und der Splitter werden gezeichnet.
         *************************************************/
        #region Punkteaufnahme NachRechnen
        public static void PunkteNachrechnen()
        {
            // Grubenart selects the outline shape: case 0 is the circle region, case 1 the
            // rectangle region and case 2 a free polygon taken as surveyed; any other value
            // changes nothing.
            switch (Maincontroller.Daten.Grubenart)
            {
                #region KreisForm
                case 0:
                    // AufnahmeArt chooses how centre and radius are derived from PunkteUnten; for
                    // any other value KreisMitte and KreisRadius keep whatever they held before
                    // the outline is drawn.
                    switch (Maincontroller.Daten.AufnahmeArt)
                    {
                        case 1: KreisMitteKreispunkt();
                            break;
                        case 2: KreisMitteRadius();
                            break;
                        case 3: KreisKreispunktRichtungsPunktRadius();
                            break;
                        case 4: KreisMehrerePunkte();
                            break;
                    }
                    // Drawing runs after the derivation because GrubePolyLinieZeichnen reads
                    // KreisMitte and KreisRadius.
                    GrubePolyLinieZeichnen();
                    break;
                #endregion
                #region RechteckForm
                case 1:
                    // Mode 2 takes the depth of the rectangle from the typed EingabeWert, mode 3
                    // from the third picked point; other modes draw PunkteUnten unchanged.
                    switch (Maincontroller.Daten.AufnahmeArt)
                    {
                        case 2: Rechteck3PunkteTiefe();
                            break;
                        case 3: Rechteck3Punkte();
                            break;
                    }
                    GrubePolyLinieZeichnen();
                    break;
                #endregion
                #region GanzeForm
                // For a free polygon PunkteUnten already forms the outline, so it is drawn without
                // any corner calculation.
                case 2:
                    GrubePolyLinieZeichnen();
                    break;
                    #endregion
            }
        }
        /*
            Baugrubenkreis/linie wird ins Model gezeichnet
         */
        private static void GrubePolyLinieZeichnen()
        {
            // The circle branch draws a dashed circle on the temporary layer and samples it into
            // GrubePolyLinie, so the later offset and terrain code can treat circle and polygon
            // pits as point lists alike.
            if (Maincontroller.Daten.Grubenart == (int)Maincontroller.eGrubenart.Kreis)
            {
                vdHandle GrubeKreisHandle = CL_aldenorVDRAW.CreateCircle(Maincontroller.Daten.Plan, CL_aldenorVDRAW.New_Point3D(Maincontroller.Daten.KreisMitte), Maincontroller.Daten.KreisRadius, Maincontroller.Daten.TempName, System.Drawing.Color.Black, new CL_aldenorXData());
                Maincontroller.Daten.GrubeKreis = (vdCircle)Maincontroller.Daten.Plan.FindFromHandle(GrubeKreisHandle, typeof(vdCircle));
                Maincontroller.Daten.GrubeKreis.LineType = Maincontroller.Daten.Plan.LineTypes.DPIDash;
                Maincontroller.Daten.GrubeKreis.Update();
                Maincontroller.Daten.GrubePolyLinie = KreisInPolylinie(Maincontroller.Daten.GrubeKreis);
            }
            else
            {
                // The polygon branch rebuilds the shared outline from scratch: it empties the
                // list, marks the previously drawn entity as deleted, and refills from
                // PunkteUnten, whose points all lie at the sole height.
                Maincontroller.Daten.GrubePolyLinie.Clear();
                if (Maincontroller.Daten.GrubePolyLinie_VD != null) Maincontroller.Daten.GrubePolyLinie_VD.Deleted = true;
                foreach (CL_obmenoPoint pkt in Maincontroller.Daten.PunkteUnten)
                {
                    Maincontroller.Daten.GrubePolyLinie.Add(pkt.obmenoPoint);
                }
                // The outline must be closed before the offset in ArbeitsraumRechnen so that the
                // working space surrounds the whole pit.
                Maincontroller.Daten.GrubePolyLinie.Closed = true;
                vdHandle grubenHandle = CL_aldenorVDRAW.CreatePolyline3D(Maincontroller.Daten.Plan, Maincontroller.Daten.GrubePolyLinie, 0, Maincontroller.Daten.ModellName, System.Drawing.Color.Black, new CL_aldenorXData());
                Maincontroller.Daten.GrubePolyLinie_VD = (vdPolyline)Maincontroller.Daten.Plan.FindFromHandle(grubenHandle, typeof(vdPolyline));
                Maincontroller.Daten.GrubePolyLinie_VD.LineType = Maincontroller.Daten.Plan.LineTypes.DPIDash;
                Maincontroller.Daten.GrubePolyLinie_VD.Update();
            }
            // Redraws only in CAD mode; otherwise the changed entities appear at the next redraw
            // triggered elsewhere.
            if (Maincontroller.Daten.AusCAD) Maincontroller.Daten.Plan.Redraw(true);
        }
        /*
         *  Berechnet die Ecken bei einer Rechteckigen Baugrube bei drei vorgegebenen Punkten. erster und zweiter Punkt bilden die Tiefe
         *  berechnet den 4ten Punkt auf der Tiefe und schreibt die beiden Punkte in die PunkteUnten Liste
        */
        private static void Rechteck3PunkteTiefe()
        {
            // Builds the unit normal of edge P0→P1 as (y0−y1, x1−x0)/d. Example: P0(0,0), P1(4,0)
            // give d = 4 and normal (0,1). Hoehe is the signed distance of P2 from that edge; only
            // its sign is used here.
            Point3D NormalenVektor = new Point3D();
            NormalenVektor.X = (1 / (EntfernungP1P2(Maincontroller.Daten.PunkteUnten[0].obmenoPoint, Maincontroller.Daten.PunkteUnten[1].obmenoPoint))) * (Maincontroller.Daten.PunkteUnten[0].obmenoPoint.Y - Maincontroller.Daten.PunkteUnten[1].obmenoPoint.Y);
            NormalenVektor.Y = (1 / (EntfernungP1P2(Maincontroller.Daten.PunkteUnten[0].obmenoPoint, Maincontroller.Daten.PunkteUnten[1].obmenoPoint))) * (Maincontroller.Daten.PunkteUnten[1].obmenoPoint.X - Maincontroller.Daten.PunkteUnten[0].obmenoPoint.X);
            double Hoehe = NormalenVektor.X * (Maincontroller.Daten.PunkteUnten[2].obmenoPoint.X - Maincontroller.Daten.PunkteUnten[0].obmenoPoint.X) +
                                            NormalenVektor.Y * (Maincontroller.Daten.PunkteUnten[2].obmenoPoint.Y - Maincontroller.Daten.PunkteUnten[0].obmenoPoint.Y);
            // P2 is removed first so the two new corners follow P1 in ring order and the list ends
            // as P0, P1, P1', P0' without a crossing edge.
            Maincontroller.Daten.PunkteUnten.RemoveAt(2);
            // The depth EingabeWert is laid off toward P2. Example: P2(1,−3) gives Hoehe −3, so
            // with EingabeWert 2 the new corners are (4,−2) and (0,−2).
            if (Hoehe >= 0)
            {
                // Both new corners take the Z of P0, keeping the whole outline at a single height.
                Maincontroller.Daten.PunkteUnten.Add(new CL_obmenoPoint(new Point3D(Maincontroller.Daten.PunkteUnten[1].obmenoPoint.X + Maincontroller.Daten.EingabeWert * NormalenVektor.X,
                                                            Maincontroller.Daten.PunkteUnten[1].obmenoPoint.Y + Maincontroller.Daten.EingabeWert * NormalenVektor.Y,
                                                            Maincontroller.Daten.PunkteUnten[0].obmenoPoint.Z)));
                Maincontroller.Daten.PunkteUnten.Add(new CL_obmenoPoint(new Point3D(Maincontroller.Daten.PunkteUnten[0].obmenoPoint.X + Maincontroller.Daten.EingabeWert * NormalenVektor.X,
                                                            Maincontroller.Daten.PunkteUnten[0].obmenoPoint.Y + Maincontroller.Daten.EingabeWert * NormalenVektor.Y,
                                                            Maincontroller.Daten.PunkteUnten[0].obmenoPoint.Z)));
            }
            else
            {
                Maincontroller.Daten.PunkteUnten.Add(new CL_obmenoPoint(new Point3D(Maincontroller.Daten.PunkteUnten[1].obmenoPoint.X - Maincontroller.Daten.EingabeWert * NormalenVektor.X,
                                                            Maincontroller.Daten.PunkteUnten[1].obmenoPoint.Y - Maincontroller.Daten.EingabeWert * NormalenVektor.Y,
                                                            Maincontroller.Daten.PunkteUnten[0].obmenoPoint.Z)));
                Maincontroller.Daten.PunkteUnten.Add(new CL_obmenoPoint(new Point3D(Maincontroller.Daten.PunkteUnten[0].obmenoPoint.X - Maincontroller.Daten.EingabeWert * NormalenVektor.X,
                                                            Maincontroller.Daten.PunkteUnten[0].obmenoPoint.Y - Maincontroller.Daten.EingabeWert * NormalenVektor.Y,
                                                            Maincontroller.Daten.PunkteUnten[0].obmenoPoint.Z)));
            }
            // The top survey points are recomputed to match the new corners; this requires
            // PunkteAufnahme to hold at least three entries.
            PunkteObenNachrechnen();
        }
        /** 
       *   Berechnet die beiden Punkte für den Bereich Punkteaufnahme und schreibt sie in die Liste PunkteAufnahme
       *   
       *********************************/
        private static void PunkteObenNachrechnen()
        {
            // Distanz defaults to the typed value; in mode 3 it is replaced by the perpendicular
            // offset of the third survey point from the line through the first two.
            double Distanz = Maincontroller.Daten.EingabeWert;
            // Arbeitsraum
            //wenn der Benutzer eine Richtung angegeben hat muss der Fusspunkt vom dritten Punkt auf der Richtungslinie aus berechnet werden
            if (Maincontroller.Daten.AufnahmeArt == 3)
            {
                gPoint Schnittpunkt = Formulas.FusspunktErmitteln(CL_aldenorVDRAW.New_gPoint(Maincontroller.Daten.PunkteAufnahme[0].obmenoPoint), CL_aldenorVDRAW.New_gPoint(Maincontroller.Daten.PunkteAufnahme[1].obmenoPoint), CL_aldenorVDRAW.New_gPoint(Maincontroller.Daten.PunkteAufnahme[2].obmenoPoint));
                // Only the 2D distance counts, so the height of the third point does not change
                // Distanz.
                Distanz = Schnittpunkt.Distance2D(CL_aldenorVDRAW.New_gPoint(Maincontroller.Daten.PunkteAufnahme[2].obmenoPoint));
            }
            gPoint BaugPkte = new gPoint();
            gPoint ArbeitPkte = new gPoint();
            // On failure the message is logged and PunkteAufnahme is left as it was, with its
            // third point still in place.
            if (!Formulas.BaugrubenHoehenextrapoliertePunkte(CL_aldenorVDRAW.New_gPoint(Maincontroller.Daten.PunkteAufnahme[0].obmenoPoint), CL_aldenorVDRAW.New_gPoint(Maincontroller.Daten.PunkteAufnahme[1].obmenoPoint), CL_aldenorVDRAW.New_gPoint(Maincontroller.Daten.PunkteAufnahme[2].obmenoPoint), Distanz, out BaugPkte, out ArbeitPkte))
            {
                Logger("BaugrubenHoehenextrapoliertePunkte fehlgeschlagen");
                return;
            }
            // PunktAufnahme überschreiben
            Maincontroller.Daten.PunkteAufnahme.RemoveAt(2);
            Maincontroller.Daten.PunkteAufnahme.Add(new CL_obmenoPoint(CL_aldenorVDRAW.New_Point3D(BaugPkte)));
            Maincontroller.Daten.PunkteAufnahme.Add(new CL_obmenoPoint(CL_aldenorVDRAW.New_Point3D(ArbeitPkte)));
        }
        /*
         *  Berechnet die Ecken bei einer Rechteckigen Baugrube bei drei vorgegebenen Punkten. 
         *  berechnet den 4ten Punkt auf der Tiefe und schreibt die beiden Punkte in die PunkteUnten Liste
         */
        private static void Rechteck3Punkte()
        {
            // Uses the same normal and signed distance as Rechteck3PunkteTiefe, but here the
            // signed Hoehe itself is the width, so P2 only has to lie somewhere on the opposite
            // side. Example: P0(0,0), P1(4,0), P2(1,−3) give corners (4,−3) and (0,−3).
            Point3D NormalenVektor = new Point3D();
            NormalenVektor.X = (1 / (EntfernungP1P2(Maincontroller.Daten.PunkteUnten[0].obmenoPoint, Maincontroller.Daten.PunkteUnten[1].obmenoPoint))) * (Maincontroller.Daten.PunkteUnten[0].obmenoPoint.Y - Maincontroller.Daten.PunkteUnten[1].obmenoPoint.Y);
            NormalenVektor.Y = (1 / (EntfernungP1P2(Maincontroller.Daten.PunkteUnten[0].obmenoPoint, Maincontroller.Daten.PunkteUnten[1].obmenoPoint))) * (Maincontroller.Daten.PunkteUnten[1].obmenoPoint.X - Maincontroller.Daten.PunkteUnten[0].obmenoPoint.X);
            double Hoehe = NormalenVektor.X * (Maincontroller.Daten.PunkteUnten[2].obmenoPoint.X - Maincontroller.Daten.PunkteUnten[0].obmenoPoint.X) +
                                            NormalenVektor.Y * (Maincontroller.Daten.PunkteUnten[2].obmenoPoint.Y - Maincontroller.Daten.PunkteUnten[0].obmenoPoint.Y);
            Maincontroller.Daten.PunkteUnten.RemoveAt(2);
            Maincontroller.Daten.PunkteUnten.Add(new CL_obmenoPoint(new Point3D(Maincontroller.Daten.PunkteUnten[1].obmenoPoint.X + Hoehe * NormalenVektor.X,
                                                            Maincontroller.Daten.PunkteUnten[1].obmenoPoint.Y + Hoehe * NormalenVektor.Y,
                                                            Maincontroller.Daten.PunkteUnten[0].obmenoPoint.Z)));
            Maincontroller.Daten.PunkteUnten.Add(new CL_obmenoPoint(new Point3D(Maincontroller.Daten.PunkteUnten[0].obmenoPoint.X + Hoehe * NormalenVektor.X,
                                                            Maincontroller.Daten.PunkteUnten[0].obmenoPoint.Y + Hoehe * NormalenVektor.Y,
                                                            Maincontroller.Daten.PunkteUnten[0].obmenoPoint.Z)));
            PunkteObenNachrechnen();
        }

        /// <summary>
        /// The first point is the centre and the 2D distance to the second point is the radius; the
        /// height of the second point is ignored.
        /// </summary>
        private static void KreisMitteKreispunkt()
        {
            Maincontroller.Daten.KreisMitte = CL_aldenorVDRAW.New_gPoint(Maincontroller.Daten.PunkteUnten[0].obmenoPoint);
            Maincontroller.Daten.KreisRadius = EntfernungP1P2(Maincontroller.Daten.PunkteUnten[0].obmenoPoint, Maincontroller.Daten.PunkteUnten[1].obmenoPoint);
        }
        /// <summary>
        /// The first point is the centre and the typed EingabeWert is the radius.
        /// </summary>
        private static void KreisMitteRadius()
        {
            Maincontroller.Daten.KreisMitte = CL_aldenorVDRAW.New_gPoint(Maincontroller.Daten.PunkteUnten[0].obmenoPoint);
            Maincontroller.Daten.KreisRadius = Maincontroller.Daten.EingabeWert;
        }
        /// <summary>
        /// The first point lies on the circle and the second gives the direction to the centre,
        /// which sits one radius along that direction. Example: P0(0,0), P1(10,0), radius 3 give
        /// centre (3,0); Z comes from P0.
        /// </summary>
        private static void KreisKreispunktRichtungsPunktRadius()
        {
            Maincontroller.Daten.KreisRadius = Maincontroller.Daten.EingabeWert;
            double distanz = EntfernungP1P2(Maincontroller.Daten.PunkteUnten[0].obmenoPoint, Maincontroller.Daten.PunkteUnten[1].obmenoPoint);
            Maincontroller.Daten.KreisMitte = new gPoint();
            Maincontroller.Daten.KreisMitte.x = Maincontroller.Daten.PunkteUnten[0].obmenoPoint.X + Maincontroller.Daten.KreisRadius / distanz * (Maincontroller.Daten.PunkteUnten[1].obmenoPoint.X - Maincontroller.Daten.PunkteUnten[0].obmenoPoint.X);
            Maincontroller.Daten.KreisMitte.y = Maincontroller.Daten.PunkteUnten[0].obmenoPoint.Y + Maincontroller.Daten.KreisRadius / distanz * (Maincontroller.Daten.PunkteUnten[1].obmenoPoint.Y - Maincontroller.Daten.PunkteUnten[0].obmenoPoint.Y);
            Maincontroller.Daten.KreisMitte.z = Maincontroller.Daten.PunkteUnten[0].obmenoPoint.Z;
        }
        /// <summary>
        /// The circle passes through the first three points; its radius is the 2D distance from the
        /// computed centre back to the first point.
        /// </summary>
        private static void KreisMehrerePunkte()
        {
            Maincontroller.Daten.KreisMitte = Globals.getCircleCenFrom3Pts(CL_aldenorVDRAW.New_gPoint(Maincontroller.Daten.PunkteUnten[0].obmenoPoint), CL_aldenorVDRAW.New_gPoint(Maincontroller.Daten.PunkteUnten[1].obmenoPoint), CL_aldenorVDRAW.New_gPoint(Maincontroller.Daten.PunkteUnten[2].obmenoPoint));
            Maincontroller.Daten.KreisRadius = EntfernungP1P2(CL_aldenorVDRAW.New_Point3D(Maincontroller.Daten.KreisMitte), Maincontroller.Daten.PunkteUnten[0].obmenoPoint);
        }
        /// <summary>
        /// Plain 2D distance that ignores Z. Callers divide by its result, so two points with equal
        /// X and Y make their quotients infinite or NaN.
        /// </summary>
        private static double EntfernungP1P2(Point3D P1, Point3D P2)
        {
            double distanz = 0;
            distanz = System.Math.Sqrt(System.Math.Pow((double)(P2.X - P1.X), 2) + System.Math.Pow((double)(P2.Y - P1.Y), 2));
            return distanz;
        }
        /**
         * Die Punkte der Baugrube bekommen die richtigen Tiefen. 
         * In PunkteUnten liegende Punkte werden nach PunkteAufnahme verschoben. 
         * Die mittlere Grubentiefe wird berechnet als Grubentiefe in den CL_Pal Dateien bzw.
         * ausgerechnet um wie viel die Punkteaufnahme Höhen unterschiedlich angegeben hat. 
         * 
         * Rechnet die Ecken der Baugrube neu, wenn schon Arbeitsraum gerechnet ist, wird der auch nachgerechnet
         *************************************************/
        public static bool PunkteNachUnten()
        {
            // In CAD mode the top points are rebuilt at Sohlenhoehe + GrubenTiefe: circles keep
            // their points and only change Z, other shapes take every vertex of CADLinie.
            // GrubenTiefe must therefore already hold the wanted depth, and the average below
            // gives the same value back.
            if (Maincontroller.Daten.AusCAD)
            {
                if (Maincontroller.Daten.Grubenart==(int)Maincontroller.eGrubenart.Kreis) for (int i = 0; i < Maincontroller.Daten.PunkteAufnahme.Count; i++) Maincontroller.Daten.PunkteAufnahme[i].obmenoPoint.Z = Maincontroller.Daten.Sohlenhoehe + Maincontroller.Daten.GrubenTiefe;
                else
                {
                    Maincontroller.Daten.PunkteAufnahme.Clear();
                    for(int i =0; i<Maincontroller.Daten.CADLinie.VertexList.Count;i++)
                    {
                        Point3D punkt = CL_aldenorVDRAW.New_Point3D((gPoint)Maincontroller.Daten.CADLinie.VertexList[i]);
                        punkt.Z = Maincontroller.Daten.Sohlenhoehe + Maincontroller.Daten.GrubenTiefe;
                        Maincontroller.Daten.PunkteAufnahme.Add(new CL_obmenoPoint(punkt));
                    }
                }
            }
           
            // Damit wird die Durchschnittliche Grubentiefe berechnet
            Maincontroller.Daten.GrubenTiefe = 0;
            // A new list replaces PunkteUnten, so references to the old list kept elsewhere do not
            // see the new bottom points.
            Maincontroller.Daten.PunkteUnten = new List<CL_obmenoPoint>();
            foreach (CL_obmenoPoint pktAuf in Maincontroller.Daten.PunkteAufnahme)
            {
                Point3D untenPkt = new Point3D(pktAuf.obmenoPoint);
                Maincontroller.Daten.GrubenTiefe += pktAuf.obmenoPoint.Z;
                // Each bottom point keeps the X and Y of its top point and takes the sole height
                // as Z.
                untenPkt.Z = Maincontroller.Daten.Sohlenhoehe;
                Maincontroller.Daten.PunkteUnten.Add(new CL_obmenoPoint(new Point3D(untenPkt)));
            }
            Maincontroller.Daten.GrubenTiefe /= Maincontroller.Daten.PunkteUnten.Count;
            Maincontroller.Daten.GrubenTiefe -= Maincontroller.Daten.Sohlenhoehe;
            // A depth of zero or less shows an error with OK and Cancel and returns false;
            // PunkteUnten and GrubenTiefe are already overwritten at that point, but no outline is
            // redrawn.
            if (Maincontroller.Daten.GrubenTiefe <= 0)
            {
                MeldungAnzeigen(Maincontroller.Daten.Uebersetzung.UebersetzeText("FRM_Baugrube_Falsche_Tiefe_1", "Grubentiefe kleiner Null\r\n\r\nKonstruktion abgebrochen"),true);
                return false;
            }
            PunkteNachrechnen();
            // The working space is recomputed only if it was built before; ArbeitsraumRechnen in
            // turn updates the slope head if that exists too, so one call refreshes the whole
            // chain.
            if (Maincontroller.Daten.ArbeitsraumlinieFertig) ArbeitsraumRechnen();
            return true;
        }

        /*
         * Der Arbeitsraum wird auf der Grube gerechnet. Dafür wird ein Offset um die Grube (Kreis/Linie) gerechnet auf X alleArbeitsräume
         * Es werden die alten Bereiche erst gelöscht 
         */
        public static void ArbeitsraumRechnen()
        {
            // Requires GrubePolyLinieZeichnen to have run, since both branches start from the pit
            // circle or GrubePolyLinie.
            switch (Maincontroller.Daten.Grubenart)
            {
                #region KREIS
                case 0:
                    // Falls schon Daten im Arbeitsraum sind die Daten löschen
                    if (Maincontroller.Daten.ArbeitsraumlinieFertig)
                    {
                        Maincontroller.Daten.GrubeKreisArbeitsraum.Deleted = true;
                        Maincontroller.Daten.GrubeKreisArbeitsraum.Update();
                    }
                    // This circle, grown by the working space, is built directly and only sampled
                    // into ArbeitsraumLinie; the circle drawn in the next line sits on the
                    // temporary layer with the same radius.
                    Maincontroller.Daten.GrubeKreisArbeitsraum = new vdCircle(Maincontroller.Daten.Plan, Maincontroller.Daten.GrubeKreis.Center, Maincontroller.Daten.GrubeKreis.Radius + Maincontroller.Daten.alleArbeitsraeume);
                    vdHandle ArbeitsLinieKreisHandle = CL_aldenorVDRAW.CreateCircle(Maincontroller.Daten.Plan, CL_aldenorVDRAW.New_Point3D(Maincontroller.Daten.KreisMitte), Maincontroller.Daten.KreisRadius + Maincontroller.Daten.alleArbeitsraeume, Maincontroller.Daten.TempName, System.Drawing.Color.Black, new CL_aldenorXData());
                    Maincontroller.Daten.ArbeitsraumLinie = KreisInPolylinie(Maincontroller.Daten.GrubeKreisArbeitsraum);
                    break;
                #endregion
                #region SONSTIGE
                // Rectangle and free polygon both offset the closed outline horizontally by the
                // working space, with no vertical shift, to the side chosen by UhrzeigerSinn.
                case 1:
                case 2:
                    if (Maincontroller.Daten.ArbeitsraumlinieFertig)
                    {
                        Maincontroller.Daten.ArbeitsraumLinie_VD.Deleted = true;
                        Maincontroller.Daten.ArbeitsraumLinie_VD = new vdPolyline();
                    }
                    CL_aldenorPolyOffsetParameter param = new CL_aldenorPolyOffsetParameter();
                    param.m_bDoLinksVomPolygon = Maincontroller.Daten.UhrzeigerSinn;
                    param.m_dHorizDist = Maincontroller.Daten.alleArbeitsraeume;
                    param.m_dVertDist = 0;
                    param.m_eAusduennen = CL_aldenorPolyOffsetParameter.eAusduennen.dusl_Korrigieren;
                    // A new PolyLine3D is built from the shared outline before it is passed to the
                    // offset helper.
                    param.m_clPoly = new PolyLine3D(Maincontroller.Daten.GrubePolyLinie);
                    PolyLine3D resultPoly;
                    // The helper returns the offset points and also draws an entity; that entity
                    // is hidden after the points are redrawn as an ordinary polyline on the model
                    // layer.
                    vdHandle TestPolyOffset = CL_aldenorVDRAW.CreatePoly3DOffset(Maincontroller.Daten.Plan, param, out resultPoly);
                    Maincontroller.Daten.ArbeitsraumLinie = resultPoly;
                    vdPolyline PolyOffset = (vdPolyline)Maincontroller.Daten.Plan.FindFromHandle(TestPolyOffset, typeof(vdPolyline));
                    // und nun auch als Linie
                    vdHandle grubenHandle = CL_aldenorVDRAW.CreatePolyline3D(Maincontroller.Daten.Plan, Maincontroller.Daten.ArbeitsraumLinie, 0, Maincontroller.Daten.ModellName, System.Drawing.Color.Black, new CL_aldenorXData());
                    PolyOffset.Deleted = true;
                    Maincontroller.Daten.ArbeitsraumLinie_VD = (vdPolyline)Maincontroller.Daten.Plan.FindFromHandle(grubenHandle, typeof(vdPolyline));
                    // Black pen with LW_5 line weight sets the working line apart from the dashed
                    // pit outline.
                    Maincontroller.Daten.ArbeitsraumLinie_VD.PenColor = new vdColor(Color.Black);
                    Maincontroller.Daten.ArbeitsraumLinie_VD.LineWeight = VdConstLineWeight.LW_5;
                    Maincontroller.Daten.ArbeitsraumLinie_VD.Update();
                    break;
               #endregion
            }
            // Set after both branches so the next call knows to remove this line first; the slope
            // head is then recomputed from the new working line if it had been built.
            Maincontroller.Daten.ArbeitsraumlinieFertig = true;
            if (Maincontroller.Daten.BoeschungskopfFertig) BoeschungOhneDGM();
            if (Maincontroller.Daten.AusCAD) Maincontroller.Daten.Plan.Redraw(true);
        }
        /**
         *  Eine Meldung wird im Programm angezeigt OBMENOMessageBox bzw. normale MessageBox
         *   Meldungstext = Text der angezeigt wird, Cancel = true wenn OK/Cancel Button angezeigt werden soll false wenn nur OK Button
         *   
         **********************************************/
        public static DialogResult MeldungAnzeigen(string Meldungstext, bool Cancel)
        {
            // Always uses the error title; with Cancel false only OK is offered. The form is
            // disposed after ShowDialog, and the result it returns is passed on to the caller.
            DialogResult Ergebnis = DialogResult.None;
            OBMENOMessageBoxen.ButLayout layout = OBMENOMessageBoxen.ButLayout.OK;
            if (Cancel) layout = OBMENOMessageBoxen.ButLayout.OKCancel;
            using (OBMENOMessageBoxen.ObmenoMessageBox MeldungAnzeigenForm = new OBMENOMessageBoxen.ObmenoMessageBox(OBMENOMessageBoxen.MsgTitle.Error, layout, Meldungstext, new Point(0, 0), new Size(0, 0), Maincontroller.Daten.Uebersetzung.Code))
            {                
                Ergebnis = MeldungAnzeigenForm.ShowDialog();
            }
            return Ergebnis;
        }

        /**
         *  Neue Punkteaufnahme belegt alle Arrays mit nullen und "" und == false
         ***************************/
        public static void NeuePunktaufnahme()
        {

            // Layers are deleted by their current names before Reset, because after Reset and
            // neuenLayerAnlegen the names belong to a new pit.
            aldenor.VDRAW.CL_aldenorVDRAW.DeleteLayer(Maincontroller.Daten.ModellName, Maincontroller.Daten.Plan);
            aldenor.VDRAW.CL_aldenorVDRAW.DeleteLayer(Maincontroller.Daten.DGMObenName, Maincontroller.Daten.Plan);
            aldenor.VDRAW.CL_aldenorVDRAW.DeleteLayer(Maincontroller.Daten.DGMUntenName, Maincontroller.Daten.Plan);
            aldenor.VDRAW.CL_aldenorVDRAW.DeleteLayer(Maincontroller.Daten.BoeschungName, Maincontroller.Daten.Plan);
            aldenor.VDRAW.CL_aldenorVDRAW.DeleteLayer(Maincontroller.Daten.DGMHumusName, Maincontroller.Daten.Plan);
            aldenor.VDRAW.CL_aldenorVDRAW.DeleteLayer(Maincontroller.Daten.TempName, Maincontroller.Daten.Plan);
            Maincontroller.Daten.PunkteAufnahme.Clear();
            Maincontroller.Daten.AufnahmeFertig = false;
            Maincontroller.Daten.EingabeWert = 0;
            Maincontroller.Daten.GrubePolyLinie = new PolyLine3D();
            // Expects both outline entities to exist, since they are marked deleted without a null
            // check.
            Maincontroller.Daten.GrubePolyLinie_VD.Deleted = true;
            Maincontroller.Daten.ArbeitsraumLinie = new PolyLine3D();
            Maincontroller.Daten.ArbeitsraumLinie_VD.Deleted = true;
            Maincontroller.Daten.Grubenart = 2;
            Maincontroller.Daten.AufnahmeArt = (int)Maincontroller.PunkteAufnahmeEingabeWeise.keine;
            Maincontroller.Daten.EingabeWert = 0;
            Maincontroller.Daten.ArbeitsraumlinieFertig = false;
            if (Maincontroller.Daten.BoeschungKopf_VD != null) Maincontroller.Daten.BoeschungKopf_VD.Deleted = true;
            Maincontroller.Daten.alleArbeitsraeume = 0;
            Maincontroller.Daten.alleWinkel = new Werte(0, 0);
            Maincontroller.Daten.alleWinkelRad = 0;
            // These values survive the reset: document, CAD mode, device flag, points-and-lines
            // store, sole height, translator, site and trade. Everything else is reinitialised by
            // Maincontroller.Reset.
            VectorDraw.Professional.vdObjects.vdDocument Zwischenzeitspeicher_Plan = Maincontroller.Daten.Plan;
            bool Zwischenzeitspeicher_AusCAD = Maincontroller.Daten.AusCAD;
            bool Zwischenzeitspeicher_IstPC = Maincontroller.Daten.IstPC;
            obmeno.PaL.CL_obmenoPointsAndLines Zwischeznseitspeicher_pal = Maincontroller.Daten.PointsAndLines;
            double Zwischenzeitspeicher_Sohlenhoehe = Maincontroller.Daten.Sohlenhoehe;
            OBMENO_Sprache.FRM_Sprache Zwischenzeitspeicher_Uebersetzung = Maincontroller.Daten.Uebersetzung;
            string Zwischenzeitspeicher_Bautelle = Maincontroller.Daten.Baustelle;
            string Zwischenzeitspeicher_Gewerk = Maincontroller.Daten.Gewerk;
            // Controller instanzieren, damit alle Daten neu initialisiert werden
            Maincontroller.Reset();
            Maincontroller.Daten.Baustelle = Zwischenzeitspeicher_Bautelle;
            Maincontroller.Daten.Gewerk = Zwischenzeitspeicher_Gewerk;
            Maincontroller.Daten.Plan = Zwischenzeitspeicher_Plan;
            Maincontroller.Daten.AusCAD = Zwischenzeitspeicher_AusCAD;
            Maincontroller.Daten.IstPC = Zwischenzeitspeicher_IstPC;
            Maincontroller.Daten.PointsAndLines = Zwischeznseitspeicher_pal;
            Maincontroller.Daten.Sohlenhoehe = Zwischenzeitspeicher_Sohlenhoehe;
            Maincontroller.Daten.Uebersetzung = Zwischenzeitspeicher_Uebersetzung;
            // An empty name makes neuenLayerAnlegen generate a fresh date-and-counter name and
            // derive all layer names from it.
            Util.neuenLayerAnlegen("");
        }

        /*
         * Zeichnet den Splitter
         * 
         *************/
        public static void BoeschungsKopfZeichnen()
        {
            // The handle is stored so BoeschungOhneDGM can find and hide this polyline before the
            // next redraw. The entity is created gray and then switched to a black pen with LW_5.
            Maincontroller.Daten.BoeschungsKopfHandle = CL_aldenorVDRAW.CreatePolyline3D(Maincontroller.Daten.Plan, Maincontroller.Daten.BoeschungsKopf, Maincontroller.Daten.ModellName, System.Drawing.Color.Gray, new CL_aldenorXData());
            Maincontroller.Daten.BoeschungKopf_VD = (vdPolyline)Maincontroller.Daten.Plan.FindFromHandle(Maincontroller.Daten.BoeschungsKopfHandle, typeof(vdPolyline));
            Maincontroller.Daten.BoeschungKopf_VD.PenColor = new vdColor(Color.Black);
            Maincontroller.Daten.BoeschungKopf_VD.LineWeight = VdConstLineWeight.LW_5;            
            Maincontroller.Daten.BoeschungKopf_VD.Update();
        }
        /**
         * 
         *  schiebt das erste Polygon um die eingestellte Böschungsgröße nach innen
         *  außerhalb vom Abzweigungswinkel darf nicht sein (kann aber passieren): es erscheint ein Punkt als Kreis
         *********************/

        public static void BoeschungOhneDGM()
        {
            // Builds the slope head from the working line and the slope angle without any terrain
            // model.
            CL_aldenorPolyOffsetParameter param = new CL_aldenorPolyOffsetParameter();
            PolyLine3D resultPoly;
            // Die Steigung dhet Schräge muss die tiefe gegen komp. Horizontale Distanz können in Meter gerechnet werden
            // Luftlinie
            Maincontroller.Daten.BoeschungAbstand = Maincontroller.Daten.GrubenTiefe / System.Math.Tan(Maincontroller.Daten.alleWinkelRad);
            // Grüne Linien löschen
            EcklinienLoeschen();
            switch (Maincontroller.Daten.Grubenart)
            {
                #region Kreis
                // The circle branch draws a new slope circle at the top of the pit, replacing the
                // one drawn before if the flag is set.
                case 0:
                    if (Maincontroller.Daten.BoeschungskopfFertig)
                    {
                        Maincontroller.Daten.BoeschungKreis_VD.Deleted=true;
                    }
                    vdDocument dok=Maincontroller.Daten.Plan;
                    gPoint position = new gPoint(Maincontroller.Daten.GrubeKreis.Center);
                    // The centre is lifted by the pit depth so the circle lies at ground level
                    // above the sole.
                    position.z += Maincontroller.Daten.GrubenTiefe;
                    // Radius adds pit radius, working space, slope run and 1 m. Example: 5 + 1 + 3
                    // + 1 = 10.
                    vdHandle BoeschKreisHandle = CL_aldenorVDRAW.CreateCircle(Maincontroller.Daten.Plan, CL_aldenorVDRAW.New_Point3D(position), Maincontroller.Daten.GrubeKreis.Radius + Maincontroller.Daten.alleArbeitsraeume + Maincontroller.Daten.BoeschungAbstand + 1, Maincontroller.Daten.ModellName, System.Drawing.Color.Gray, new CL_aldenorXData());
                    Maincontroller.Daten.BoeschungKreis_VD = (vdCircle)Maincontroller.Daten.Plan.FindFromHandle(BoeschKreisHandle, typeof(vdCircle));
                    Maincontroller.Daten.BoeschungKreis_VD.Update();
                    Maincontroller.Daten.BoeschungsKopf = KreisInPolylinie(Maincontroller.Daten.BoeschungKreis_VD);

                    Maincontroller.Daten.gespeicherteBaugrube.BoeschungsKopfLinie = Maincontroller.Daten.BoeschungsKopf;
                    // Outside CAD mode the saved pit, now holding the new slope head, is written
                    // to its XML file on every recalculation.
                    if (!Maincontroller.Daten.AusCAD) obmeno.Util.CL_obmenoSerializeXML<Baugrube_neu>.SerializeXmlFile(Maincontroller.Daten.gespeicherteBaugrube.Dateiname, Maincontroller.Daten.gespeicherteBaugrube);
                    break;
                #endregion
                #region Sonstige
                // Rectangle and free polygon offset the working line both outward and upward; the
                // previously drawn slope head is found by its stored handle and hidden first.
                case 1:
                case 2:
                    if (Maincontroller.Daten.BoeschungskopfFertig)
                    {
                        vdPolyline Splitter = (vdPolyline)Maincontroller.Daten.Plan.FindFromHandle(Maincontroller.Daten.BoeschungsKopfHandle, typeof(vdPolyline));
                        Splitter.Deleted = true;
                    }
                    param.m_bDoLinksVomPolygon = Maincontroller.Daten.UhrzeigerSinn;
                    // The extra 0.001 keeps the horizontal offset above zero for near-vertical
                    // slopes. Example: depth 3 m at 89.99° gives a run of about 0.0005 m, so the
                    // offset is about 0.0015 m.
                    param.m_dHorizDist = Maincontroller.Daten.BoeschungAbstand + 0.001;
                    param.m_dVertDist = Maincontroller.Daten.GrubenTiefe;
                    param.m_eAusduennen = CL_aldenorPolyOffsetParameter.eAusduennen.dusl_Korrigieren;
                    param.m_clPoly = new PolyLine3D(Maincontroller.Daten.ArbeitsraumLinie);
                    // The entity drawn by the offset helper is hidden again a few lines below; the
                    // handle field is then overwritten by BoeschungsKopfZeichnen.
                    Maincontroller.Daten.BoeschungsKopfHandle = CL_aldenorVDRAW.CreatePoly3DOffset(Maincontroller.Daten.Plan, param, out resultPoly);
                    Maincontroller.Daten.BoeschungsKopf = resultPoly;
                    // A separate copy goes into the saved pit, and it is serialised before the
                    // line is redrawn.
                    Maincontroller.Daten.gespeicherteBaugrube.BoeschungsKopfLinie = new PolyLine3D(Maincontroller.Daten.BoeschungsKopf);
                    if (!Maincontroller.Daten.AusCAD) obmeno.Util.CL_obmenoSerializeXML<Baugrube_neu>.SerializeXmlFile(Maincontroller.Daten.gespeicherteBaugrube.Dateiname, Maincontroller.Daten.gespeicherteBaugrube);
                    vdPolyline Splitter2 = (vdPolyline)Maincontroller.Daten.Plan.FindFromHandle(Maincontroller.Daten.BoeschungsKopfHandle, typeof(vdPolyline));
                    Splitter2.Deleted = true;
                    BoeschungsKopfZeichnen();
                    // Clears the list of corner lines when the working line and slope head have
                    // the same number of points.
                    EcklinienErzeugen();
                    break;
                #endregion
            }
            // Marks the slope head as built, so ArbeitsraumRechnen recalls this method and the
            // next call hides the current head first.
            Maincontroller.Daten.BoeschungskopfFertig = true;
            if (Maincontroller.Daten.AusCAD) Maincontroller.Daten.Plan.Redraw(true);
        }
        /*
         *  berechnet die Führungslinien vom Point Of View aus (rotierender Laser)
         *   verlängert einen Strahl von der Position des Roverpunkts/Poiverpunktes bis zur Länge Laenge. schreibt für ihn Steigung und Himmelsrichtung in strang
        */
        public static void FuehrungslinienBerechnen()
        {
            // Builds the lines that tie the pit to a rotating laser; it needs the slope angle and,
            // for circles, BoeschungAbstand from BoeschungOhneDGM.
            switch (Maincontroller.Daten.Grubenart)
            {
                #region KreisForm
                case 0:
                    // Linie wird innerhalb des Arbeitsraums als Hilfe für die Führungslinienberechung extrapoliert und auf den Boden projeziert
                    double RadiusHilfsKreis = ((Maincontroller.Daten.GrubeKreis.Radius + Maincontroller.Daten.alleArbeitsraeume) * Maincontroller.Daten.GrubenTiefe / ((Maincontroller.Daten.GrubeKreis.Radius
                        + Maincontroller.Daten.alleArbeitsraeume + Maincontroller.Daten.BoeschungAbstand) - (Maincontroller.Daten.GrubeKreis.Radius + Maincontroller.Daten.alleArbeitsraeume)));
                    Maincontroller.Daten.KegelSpitze = new gPoint(Maincontroller.Daten.KreisMitte);
                    // The cone apex sits this far below the pit centre; Kreispunkt later uses only
                    // its X and Y.
                    Maincontroller.Daten.KegelSpitze.z -= RadiusHilfsKreis;
                    // Horizontal run needed to rise 100 m at the slope angle. Example: 45° gives
                    // 100 m.
                    Maincontroller.Daten.RadiusHilfsKreis = 100 / (System.Math.Tan(Maincontroller.Daten.alleWinkelRad));
                    FuehrungslinieKreis();
                    break;
                #endregion
                #region SonstigeForm
                default:
                    // Old guide lines are removed before new ones are added to the shared list.
                    FuehrungslinienLoeschen();
                    vdHandle tempPolyOffsetforProjiu;
                    double DistanzNeuA;
                    CL_aldenorPolyOffsetParameter aldenorParam = new CL_aldenorPolyOffsetParameter();
                    // neue Linie muss 100 Meter in z Richtung überstehen, damit der rotierende Laser sie sicher trifft
                    DistanzNeuA = 100 / (System.Math.Tan(Maincontroller.Daten.alleWinkelRad));
                    aldenorParam = new CL_aldenorPolyOffsetParameter();
                    aldenorParam.m_bDoLinksVomPolygon = Maincontroller.Daten.UhrzeigerSinn;
                    aldenorParam.m_dHorizDist = DistanzNeuA;
                    aldenorParam.m_dVertDist = 100;
                    aldenorParam.m_eAusduennen = CL_aldenorPolyOffsetParameter.eAusduennen.dusl_Korrigieren;
                    aldenorParam.m_clPoly = new PolyLine3D(Maincontroller.Daten.ArbeitsraumLinie);
                    PolyLine3D hilfsOffPoly;
                    VectorDraw.Professional.vdObjects.vdDocument joe = Maincontroller.Daten.Plan;
                    tempPolyOffsetforProjiu = CL_aldenorVDRAW.CreatePoly3DOffset(joe, aldenorParam, out hilfsOffPoly);
                    vdPolyline hilfsPolyLinie = (vdPolyline)Maincontroller.Daten.Plan.FindFromHandle(tempPolyOffsetforProjiu, typeof(vdPolyline));
                    #region FührungslinienMit2Höhen
                    // aus den beiden Linien eine Normale erstellen
                    for (int i = 0; i < Maincontroller.Daten.PunkteUnten.Count; i++)
                    {
                        tempPolyOffsetforProjiu = CL_aldenorVDRAW.CreateLine(Maincontroller.Daten.Plan, (Point3D)Maincontroller.Daten.ArbeitsraumLinie[i], (Point3D)hilfsOffPoly[i], Maincontroller.Daten.TempName, System.Drawing.Color.Red, null);
                        // das sind die zwei Linien die zum Berechnen gebraucht werden
                        vdLine Hilfslinie = (vdLine)Maincontroller.Daten.Plan.FindFromHandle(tempPolyOffsetforProjiu, typeof(vdLine));
                        // Each ray is named "Strahl" plus its index, in the same scheme as the
                        // circle guide line "Strahl0".
                        Hilfslinie.Label = "Strahl" + i.ToString();
                        Hilfslinie.LineType = Maincontroller.Daten.Plan.LineTypes.DPIDash;
                        Hilfslinie.Update();
                        Maincontroller.Daten.FuehrungslinienListe.Add(Hilfslinie);
                    }
                    hilfsOffPoly = null;
                    // The helper polyline drawn by the offset call is hidden; only the rays stay
                    // visible.
                    hilfsPolyLinie.Deleted = true;
                    break;
                #endregion
                    #endregion
            }
        }
        /**
         * Löscht die Führungslinien, die gerade vorliegen
         ****************************/
        public static void FuehrungslinienLoeschen()
        {
            // Entities are hidden before the list is emptied; EcklinienErzeugen also removes the
            // corner lines when the two point counts match.
            foreach (vdLine Hilfslinie in Maincontroller.Daten.FuehrungslinienListe)
            {
                Hilfslinie.Deleted = true;
            }
            EcklinienErzeugen();
            Maincontroller.Daten.FuehrungslinienListe.Clear();
        }

        /// <summary>
        /// Builds the circle guide line once and afterwards only moves its two endpoints, so
        /// repeated rover updates do not add entities. It needs KegelSpitze, RadiusHilfsKreis and
        /// GrubeKreisArbeitsraum from earlier steps.
        /// </summary>
        public static void FuehrungslinieKreis()
        {
            if (Maincontroller.Daten.FuehrungslinieKreis == null)
            { 
            vdDocument dok=Maincontroller.Daten.Plan;
            // The line runs from the working circle at sole height to the RadiusHilfsKreis
            // distance 100 m higher, both in the direction from the apex toward the rover.
            vdHandle tempPolyOffset = CL_aldenorVDRAW.CreateLine(dok,Kreispunkt(Maincontroller.Daten.GrubeKreisArbeitsraum.Radius,Maincontroller.Daten.RoverPosition,Maincontroller.Daten.Sohlenhoehe), 
                Kreispunkt(Maincontroller.Daten.RadiusHilfsKreis,Maincontroller.Daten.RoverPosition,Maincontroller.Daten.Sohlenhoehe+100), Maincontroller.Daten.TempName, 0, 0.5, null);
            Maincontroller.Daten.FuehrungslinieKreis = (vdLine)dok.FindFromHandle(tempPolyOffset, typeof(vdLine));
            Maincontroller.Daten.FuehrungslinieKreis.LineType = dok.LineTypes.FindName("HIDDEN2");
            Maincontroller.Daten.FuehrungslinieKreis.LineTypeScale = 30;
            Maincontroller.Daten.FuehrungslinieKreis.Label = "Strahl0";
            Maincontroller.Daten.FuehrungslinieKreis.Update();
            Maincontroller.Daten.FuehrungslinieKreis.Invalidate();
            }
            else
            {
                // Updating only the endpoints of the existing line keeps its line type, scale and
                // label.
                Maincontroller.Daten.FuehrungslinieKreis.StartPoint = CL_aldenorVDRAW.New_gPoint(Kreispunkt(Maincontroller.Daten.GrubeKreisArbeitsraum.Radius, Maincontroller.Daten.RoverPosition, Maincontroller.Daten.Sohlenhoehe));
                Maincontroller.Daten.FuehrungslinieKreis.EndPoint = CL_aldenorVDRAW.New_gPoint(Kreispunkt(Maincontroller.Daten.RadiusHilfsKreis, Maincontroller.Daten.RoverPosition, Maincontroller.Daten.Sohlenhoehe + 100));
                Maincontroller.Daten.FuehrungslinieKreis.Update();
                Maincontroller.Daten.FuehrungslinieKreis.Invalidate();
            }
            
        }

        /// <summary>
        /// Returns the point at horizontal distance Radius from the apex toward the rover, at
        /// height Hoehe. Example: apex (0,0), rover (3,4), radius 10 give (6,8).
        /// </summary>
        private static Point3D Kreispunkt(double Radius,gPoint RoverPosition, double Hoehe)
        {
            Point3D punkt = new Point3D();
            double distanz = System.Math.Sqrt(System.Math.Pow(RoverPosition.x - (double)Maincontroller.Daten.KegelSpitze.x, 2) + System.Math.Pow(RoverPosition.y - (double)Maincontroller.Daten.KegelSpitze.y, 2));
            punkt.X = Maincontroller.Daten.KegelSpitze.x + Radius / distanz * (RoverPosition.x - Maincontroller.Daten.KegelSpitze.x);
            punkt.Y = Maincontroller.Daten.KegelSpitze.y + Radius / distanz * (RoverPosition.y - Maincontroller.Daten.KegelSpitze.y);
            punkt.Z = Hoehe;
            return punkt;
        }
        /*
     *  Steigung in Grad
     */
        public static bool SteigungGrad(ref string Eingabe)
        {
            // Returns false without changing state when the text does not parse or lies outside 0
            // to 90 degrees.
            double winkel = 0.00;
            if (!double.TryParse(Eingabe,NumForm,CultInfo,out winkel)) return false;
            if (winkel < 0 | winkel > 90)
            {
                return false; ;
            }
            // Damit bei einer Tiefe von 0.1 meter nicht die Linie bei 90Grad genau auf dem Grundpunkt zu liegen kommt --> Berechnung geht dann nicht
            if (winkel > 89)
            {
                if (Maincontroller.Daten.GrubenTiefe <= 0.1) winkel = 89d;
                else if (Maincontroller.Daten.GrubenTiefe <= 1) winkel = 89.9d;
                else winkel = 89.99d;
                Eingabe = String.Format(CultureInfo.InvariantCulture.NumberFormat, "{0:F2}", winkel);
            }
            // The factor is π/180; the radians feed the slope run in BoeschungOhneDGM and the
            // guide-line offsets.
            Maincontroller.Daten.alleWinkelRad = 0.017453292519943295d * winkel;
            Maincontroller.Daten.alleWinkel = new Werte(winkel, 0);
            return true;
        }
        /*
        *  Steigung in Gon
        */
        public static bool SteigungGon(ref string Eingabe)
        {
            // Same pattern in gon, with a valid range of 0 to 100.
            double winkel = 0.00;
            if (!double.TryParse(Eingabe, NumForm, CultInfo, out winkel)) return false;
            if (winkel < 0 | winkel > 100)
            {
                return false; ;
            }
            // Above 98.88 gon the value is set by depth to 98.88, 99.88 or 99.98, using the same
            // depth steps as the degree input.
            if (winkel > 98.88)
            {
                if (Maincontroller.Daten.GrubenTiefe <= 0.1) winkel = 98.88; 
                else if (Maincontroller.Daten.GrubenTiefe <= 1) winkel = 99.88d;
                else winkel = 99.98d;
                Eingabe = String.Format(CultureInfo.InvariantCulture.NumberFormat, "{0:F2}", winkel);
            }
            // Gon is turned into degrees by 9/10 and then into radians. Example: 50 gon gives 45°,
            // which is π/4.
            Maincontroller.Daten.alleWinkelRad = 0.017453292519943295 * winkel * 9d / 10d;
            Maincontroller.Daten.alleWinkel = new Werte(winkel, 0);
            return true;
        }
        /*
        *  Steigung in Prozent 
        */
        public static bool SteigungProzent(ref string Eingabe)
        {
            // Percent is rise per run times 100; only 0 to 100, that is up to 45°, is accepted.
            double winkel = 0.00;
            if (!double.TryParse(Eingabe, NumForm, CultInfo, out winkel)) return false;
            if (winkel < 0 | winkel > 100)
            {
                return false; 
            }
            // Exactly 100 is written back as "100.00"; no clamping takes place.
            if (winkel == 100)
            {
                Eingabe = String.Format(CultureInfo.InvariantCulture.NumberFormat, "{0:F2}", winkel);
            }
            // Example: 50 % gives atan(0.5), about 26.6°.
            Maincontroller.Daten.alleWinkelRad = System.Math.Atan((winkel) / 100d);
            Maincontroller.Daten.alleWinkel = new Werte(winkel, 0);
            return true;
        }
        /*
        *  Steigung als Verhältnis
        */
        public static bool SteigungVerhaeltnis(string EingabeEins, string EingabeZu)
        {
            // The angle is atan of the second value over the first. Example: 1 to 2 gives atan(2),
            // about 63.4°. There is no range check, and a first value of 0 with a positive second
            // gives 90°. Both values are stored in Werte.
            double Eingabe = 0;
            double Eingabe2 = 0;
            if (!double.TryParse(EingabeEins, NumForm, CultInfo, out Eingabe)) return false;
            if (!double.TryParse(EingabeZu, NumForm, CultInfo, out Eingabe2)) return false;
            Maincontroller.Daten.alleWinkelRad = System.Math.Atan(Eingabe2 / Eingabe);
            Maincontroller.Daten.alleWinkel = new Werte(Eingabe, Eingabe2);
            return true;
        }
        /*
         * Löscht bei nicht runden Baugruben die vorhandenen Ecklinien
         *************************************************/
        private static void EcklinienErzeugen()
        {
            // Acts only when the working line and slope head have the same point count and
            // Grubenart is not 0; it then hides every corner line and empties both corner lists.
            // In every other case nothing changes.
            vdHandle hilfsHandle;
            if (Maincontroller.Daten.ArbeitsraumLinie.Count == Maincontroller.Daten.BoeschungsKopf.Count)
            {
                    hilfsHandle = null;
                    switch (Maincontroller.Daten.Grubenart)
                    {
                        #region SONSTIGE
                        case 0:
                            break;
                        default:
                            /*
                            * falls es schon die Böschung gibt die Linien löschen
                            *******************************/
                            if (Maincontroller.Daten.EcklinienListe_VD.Count > 0)
                            {
                                foreach (vdPolyline Eckline in Maincontroller.Daten.EcklinienListe_VD)
                                {
                                    Eckline.Deleted = true;
                                }
                                Maincontroller.Daten.EcklinienListe_VD.Clear();
                                Maincontroller.Daten.EcklinienListe.Clear();
                            }
                            break;
                        #endregion
                    }
                }
            }
        /*
         * Models und DGMs werden neu gezeichnet und neu triagulisiert falls schon welche da sind
         ***************************************/
        public static void ModellNeuZeichnen()
        {
            // Does nothing until a slope head has been drawn. It then redraws the head in gray,
            // hides the corner lines and recomputes the plane parameters of the upper model if one
            // exists.
            if (Maincontroller.Daten.BoeschungKopf_VD != null)
            {
                Maincontroller.Daten.BoeschungKopf_VD.Deleted = true;
                Maincontroller.Daten.BoeschungsKopfHandle = CL_aldenorVDRAW.CreatePolyline3D(Maincontroller.Daten.Plan, Maincontroller.Daten.BoeschungsKopf, Maincontroller.Daten.ModellName, System.Drawing.Color.Gray, new CL_aldenorXData());
                Maincontroller.Daten.BoeschungKopf_VD = (vdPolyline)Maincontroller.Daten.Plan.FindFromHandle(Maincontroller.Daten.BoeschungsKopfHandle, typeof(vdPolyline));
                Maincontroller.Daten.BoeschungKopf_VD.PenColor = new vdColor(Color.Gray);
                Maincontroller.Daten.BoeschungKopf_VD.Update();
                EcklinienLoeschen();
                if (Maincontroller.Daten.OberesDGM != null) Maincontroller.Daten.OberesDGM.EbenenParameterBerechnen();
                if (Maincontroller.Daten.AusCAD) Maincontroller.Daten.Plan.Redraw(true);
            }
        }
        public static void EcklinienLoeschen()
        {
            // Only hides the entities; the lists keep them, and EcklinienErzeugen is the call that
            // empties them.
            foreach (vdPolyline Eckline in Maincontroller.Daten.EcklinienListe_VD)
            {
                Eckline.Deleted = true;
            }
        }
       
        #region DGMerstellung
        /**
         * Die Messpunkte des welchenDGMs, das angegeben ist, werden ins hashtable sortiert.. 
         * Dann wird das DGM_VDRAW erstellt
         * 
         * *************************************************/
        public static aldenor.DGM_VD.CL_aldenorDGM_VDRAW DGM_erstellen(DGMAuswahl WelchesDGM)
        {
            // The capture radius from the settings is replaced by 0.001 further down, before any
            // point is added.
            aldenor.DGM.CL_aldenorDGM_App app = new aldenor.DGM.CL_aldenorDGM_App();
            app.m_dPktFangRadius = Maincontroller.Daten.DGMPunktfang;

            aldenor.DGM_VD.CL_aldenorDGM_VDRAW DGMModell = new aldenor.DGM_VD.CL_aldenorDGM_VDRAW(app, Maincontroller.Daten.Plan);
            int PktIdx = -1;
            //Punkte aneinanderhängen
            List<string> PktBezeichnungBoeschungsKopf = new List<string>();
            List<string> pktAufnahmeBezein = new List<string>();
            int PktIdxBoeschungErstePkt = -1;
            int pktAufnahmeIdx = -1;
            string name = string.Empty;
            app.m_dPktFangRadius = 0.001d;
            switch (WelchesDGM)
            {
                #region Baugrubenpunkte oben (Baugrubenaufnahme)
                case DGMAuswahl.Oben:
                    name = Maincontroller.Daten.DGMObenName;
                    if (Maincontroller.Daten.Grubenart != (int)Maincontroller.eGrubenart.Kreis)
                    {
                        // The edge length for the fitted plane is five times the 2D gap from the
                        // first top point to the first slope-head point, but at least 5. Example:
                        // a gap of 3 gives 15, a gap of 0.5 gives 5.
                        double kantenLaenge = System.Math.Max((double)5, (double)(Maincontroller.Daten.PunkteAufnahme[0].obmenoPoint.Distance2D(Maincontroller.Daten.BoeschungsKopf[0]) * 5));
                        List<Point3D> punkte = new List<Point3D>();
                        foreach (obmeno.PaL.CL_obmenoPoint pkt in Maincontroller.Daten.PunkteAufnahme)
                        {
                            punkte.Add(pkt.obmenoPoint);
                        }
                        // A plane is fitted through all top survey points; the points it returns
                        // for the computed edge length form the non-circle upper model, in place
                        // of the raw survey.
                        PlaneAdjusted ebene = new PlaneAdjusted(15, punkte.ToArray());
                        aldenor.GEO.Point3D[] punkteOK = ebene.Get4(eAdditionMode.ByXY, kantenLaenge);
                        foreach (Point3D pkt in punkteOK)
                        {
                            DGMModell.Punkte.AddNewPunkt(pkt, null, out PktIdx);
                        }
                    }
                    else DGMModell.Punkte.AddNewPunkt(new Point3D(Maincontroller.Daten.PunkteAufnahme[0].obmenoPoint.X, Maincontroller.Daten.PunkteAufnahme[0].obmenoPoint.Y, Maincontroller.Daten.Sohlenhoehe + Maincontroller.Daten.GrubenTiefe), null, out PktIdx);
                    break;
                #endregion
                #region Baugrundenpunkte Unten
                case DGMAuswahl.Unten:
                    name = Maincontroller.Daten.DGMUntenName;
                    // Convert.ToInt32 of the closed-ring test skips the last point when it repeats
                    // the first within 0.005 m. Example: five points with the last equal to the
                    // first add four.
                    for (int i = 0; i < Maincontroller.Daten.ArbeitsraumLinie.Count - Convert.ToInt32(Maincontroller.Daten.ArbeitsraumLinie[0].IDENT_2D(Maincontroller.Daten.ArbeitsraumLinie[Maincontroller.Daten.ArbeitsraumLinie.Count - 1], 0.005)); ++i)
                    {
                        if (DGMModell.Punkte.AddNewPunkt(Maincontroller.Daten.ArbeitsraumLinie[i], null, out PktIdx))
                        {
                            // Numbers of the added points are collected for a closed breakline,
                            // and the index of the first is kept so the ring can be closed later.
                            pktAufnahmeBezein.Add(DGMModell.Punkte[PktIdx].PunktNr);
                            if (i == 0) pktAufnahmeIdx = PktIdx;
                        }
                    }
                    // For circle pits the centre at sole height fills the floor of the lower
                    // model.
                    if (Maincontroller.Daten.Grubenart == (int)Maincontroller.eGrubenart.Kreis) DGMModell.Punkte.AddNewPunkt(new Point3D(Maincontroller.Daten.PunkteAufnahme[0].obmenoPoint.X,
                                                                                        Maincontroller.Daten.PunkteAufnahme[0].obmenoPoint.Y,
                                                                                        Maincontroller.Daten.Sohlenhoehe), null, out PktIdx);
                    break;
                #endregion
                #region unteres Grundstuecks DGM
                case DGMAuswahl.Humus:
                    name = Maincontroller.Daten.DGMHumusName;
                    aldenor.VDRAW.CL_aldenorVDRAW.DeleteLayer(Maincontroller.Daten.DGMHumusName, Maincontroller.Daten.Plan);
                    // A selected humus model that already has triangles is reused and cut back to
                    // the slope head, instead of being rebuilt from points.
                    if (Maincontroller.Daten.DGMAusgewaehlt && Maincontroller.Daten.HumusDGM.Dreiecke.Count != 0)
                    {
                        // vorhandenes DGM auf die Böschungskante beschneiden
                        DGMModell = Maincontroller.Daten.HumusDGM;
                        DGMModell.DelTriangsOutOfPolygon(Maincontroller.Daten.BoeschungsKopf);
                    }
                    else
                    {
                        /*
                         * 
                         * Punktaufnahme oben übernehmen
                         * */
                        if (Maincontroller.Daten.Grubenart != (int)Maincontroller.eGrubenart.Kreis)
                        {
                            // Without a selected model the top survey points are used, and their
                            // numbers are collected for the breakline.
                            for (int i = 0; i < Maincontroller.Daten.PunkteAufnahme.Count; i++)
                            {
                                if (DGMModell.Punkte.AddNewPunkt(Maincontroller.Daten.PunkteAufnahme[i].obmenoPoint, null, out PktIdx))
                                {
                                    pktAufnahmeBezein.Add(DGMModell.Punkte[PktIdx].PunktNr);
                                    if (i == 0) pktAufnahmeIdx = PktIdx;
                                }
                            }
                        }
                        else DGMModell.Punkte.AddNewPunkt(new Point3D(Maincontroller.Daten.PunkteAufnahme[0].obmenoPoint.X, Maincontroller.Daten.PunkteAufnahme[0].obmenoPoint.Y, Maincontroller.Daten.Sohlenhoehe + Maincontroller.Daten.GrubenTiefe), null, out PktIdx);
                    }
                    break;
                #endregion
            }
            DGMModell.FileName_Pkt = name;
            // When a humus model was selected, no head points, boundary or breaklines are added,
            // even if the else branch above built it from points.
            if (!(WelchesDGM == DGMAuswahl.Humus && Maincontroller.Daten.DGMAusgewaehlt))
            {
                // Punkte des Einstichkopfs werden in die DGMs mit hineingerechnet für die korrekten Kanten bei OgradienMax
                if (WelchesDGM != DGMAuswahl.Oben || Maincontroller.Daten.Grubenart == (int)Maincontroller.eGrubenart.Kreis)
                {
                    for (int i = 0; i < Maincontroller.Daten.BoeschungsKopf.Count - Convert.ToInt32(Maincontroller.Daten.BoeschungsKopf[0].IDENT_2D(
                                                                                Maincontroller.Daten.BoeschungsKopf[Maincontroller.Daten.BoeschungsKopf.Count - 1], 0.005)); ++i)
                    {
                        if (DGMModell.Punkte.AddNewPunkt(Maincontroller.Daten.BoeschungsKopf[i], null, out PktIdx))
                        {
                            PktBezeichnungBoeschungsKopf.Add(DGMModell.Punkte[PktIdx].PunktNr);
                            // erster Punkt wird gespeichert um den Polygon zu schließen
                            if (i == 0) PktIdxBoeschungErstePkt = PktIdx;
                        }
                    }
                }
                // PolyLinie aus Punktnummern erstellen des Splitters und in DGM einbauen
                if (PktBezeichnungBoeschungsKopf.Count != 0)
                {
                    // Closes the boundary by appending the first point's number when the last
                    // differs from it.
                    if (!PktBezeichnungBoeschungsKopf[0].Equals(PktBezeichnungBoeschungsKopf[PktBezeichnungBoeschungsKopf.Count - 1]))
                    {
                        PktBezeichnungBoeschungsKopf.Add(DGMModell.Punkte[PktIdxBoeschungErstePkt].PunktNr);
                    }
                    DGMModell.LadeRandPolygoneVektor(PktBezeichnungBoeschungsKopf, false);
                }
                // Polygon für Baugrundstueck in DGM einbauen
                if (pktAufnahmeBezein.Count != 0)
                {
                    // The survey ring is closed the same way and loaded as breaklines rather than
                    // as a boundary.
                    if (!pktAufnahmeBezein[0].Equals(pktAufnahmeBezein[pktAufnahmeBezein.Count - 1]))
                    {
                        pktAufnahmeBezein.Add(DGMModell.Punkte[pktAufnahmeIdx].PunktNr);
                    }
                    DGMModell.LadeBruchkantenVektor(pktAufnahmeBezein, true);
                }
                DGMModell.MitBruchkanten = DGMModell.Bruchkanten.Count > 0;
            }
            // The humus surface is lowered by the humus thickness.
            if (WelchesDGM == DGMAuswahl.Humus) DGMModell.Translation_Z(-Maincontroller.Daten.Humusstaerke);
            // Triangulates only models without triangles, so a reused humus model keeps its
            // clipped triangles.
            if (DGMModell.Dreiecke.Count == 0)
            {
                bool boolErg = DGMModell.DoTriangulation(true);
            }
            DGMModell.DrawAsPNetz(7, name);
            // The model is drawn on its own layer and that layer is frozen at once, so it exists
            // in the document without being shown.
            aldenor.VDRAW.CL_aldenorVDRAW.LayerFreeze(name, true, Maincontroller.Daten.Plan);
            return DGMModell;
        }
        /**BoeschungBerechnen***
         * berechnet die Boeschung beim eingesetzten DGM_VD (in Grafanis: CL_aldenor_Boeschung.Create_Boeschung)
         * bekommt als Parameter das Böschungsdgm_vd
         * Linie in der gemessen
         *************************/
        public static void BoeschungBerechnen(aldenor.DGM_VD.CL_aldenorDGM_VDRAW WelchesDGM)
        {
            //Böschungslayer löschen
            Logger("Böschung berechnen");
            // The old slope layer is removed before the library draws new helper lines and the
            // slope polygon onto it.
            aldenor.VDRAW.CL_aldenorVDRAW.DeleteLayer(Maincontroller.Daten.BoeschungName, Maincontroller.Daten.Plan);

            aldenor.DGM.CL_aldenorDGM_App app = new aldenor.DGM.CL_aldenorDGM_App();
            app.m_dPktFangRadius = Maincontroller.Daten.DGMPunktfang;
            aldenor.DGM_VD.CL_aldenorDGM_VDRAW BoeschungDGM = new aldenor.DGM_VD.CL_aldenorDGM_VDRAW(app, Maincontroller.Daten.Plan);

            aldenor.DGM.CL_aldenorDGM_BoeschParameter boeschParam = new aldenor.DGM.CL_aldenorDGM_BoeschParameter();
            // The slope runs upward from the working line, to the side given by UhrzeigerSinn,
            // with a step of 1 and colour 7.
            boeschParam.m_bAbwaerts = false;
            boeschParam.m_bDoLinksVomPolygon = Maincontroller.Daten.UhrzeigerSinn;
            boeschParam.m_bPlotHilfslinien = true;
            boeschParam.m_bPlotPolygon = true;
            boeschParam.m_csLayer = Maincontroller.Daten.BoeschungName;
            boeschParam.m_dStep = 1.0d;
            boeschParam.m_nFarbe = 7;

            //erst nach Grad, dann nach Rad und dann nach Gon umgerechnet, wird in diesem Aufruf in Gon verlangt
            boeschParam.WinkelGon = Maincontroller.Daten.alleWinkelRad * 200 / System.Math.PI;

            PolyLine3D boeschKopf = new PolyLine3D();
            PolyLine3D arbeitsraumPoly = new PolyLine3D(Maincontroller.Daten.ArbeitsraumLinie);
            Logger("CreatefromPoly");
            Logger(WelchesDGM.FileName_Pkt);
            Logger(arbeitsraumPoly.Count.ToString());
            // The library intersects the slope rising from the working line with the given model
            // and fills boeschKopf; the result and point counts are only logged.
            bool iii = aldenor.DGM.CL_aldenorDGM_Boeschung.Create_BoeschungFromPoly(WelchesDGM, arbeitsraumPoly, boeschParam, ref boeschKopf);
            Logger(iii.ToString());
            Logger(boeschKopf.Count.ToString());
            Maincontroller.Daten.BoeschungsKopf = new PolyLine3D(boeschKopf);
            // The head is thinned in 2D with parameter 1 before later steps use it.
            Maincontroller.Daten.BoeschungsKopf.PunkteAusduennen_2D(1);
            Maincontroller.Daten.BoeschungDGM = new aldenor.DGM_VD.CL_aldenorDGM_VDRAW(app, Maincontroller.Daten.Plan);
            arbeitsraumPoly = new PolyLine3D(Maincontroller.Daten.ArbeitsraumLinie);
            // The same slope is also built into the upper model, so OberesDGM must already exist;
            // a new copy of the working line is passed in.
            Maincontroller.Daten.OberesDGM.Create_BoeschungFromPoly(arbeitsraumPoly, boeschParam);
            // Löschen von grünen Linien,
            ModellNeuZeichnen();

        }
        #endregion
            /*
         * Die PkteAndLine Datei wird aktualisiert wenn Baugrubenpunkte/linien geändert worden sind
         *****************/
        public static bool PointsAndLinesAktualisieren()
        {
            // Outside CAD mode the site and trade folder must already exist; only the subfolder
            // for the models is created when missing.
            string strAngZurFernsteuerung = @"C:\obmeno-pilot-data" ;
            if (Maincontroller.Daten.AusCAD)
            {
                strAngZurFernsteuerung = Maincontroller.Daten.SpeicherPfadCAD;
            }
            else
            {
                strAngZurFernsteuerung =Path.Combine(@"C:\obmeno-pilot-data","current", "Baustelle", Maincontroller.Daten.Baustelle, "Gewerk", Maincontroller.Daten.Gewerk);
                if (!Directory.Exists(strAngZurFernsteuerung))
                {
                    Util.MeldungAnzeigen(Maincontroller.Daten.Uebersetzung.UebersetzeText("MLD_VerzeichnisFehlt", "Verzeichniss nicht gefunden. Daten können nicht gespeichert werden!"), true);                    
                    return false;
                }
                strAngZurFernsteuerung = Path.Combine(strAngZurFernsteuerung, "EigeneDGM");
                if (!Directory.Exists(strAngZurFernsteuerung)) Directory.CreateDirectory(strAngZurFernsteuerung);
            }
            // Each model that exists is saved under its layer name with the .dg1 extension in the
            // chosen folder.
            if (Maincontroller.Daten.OberesDGM != null)
            {
                Maincontroller.Daten.OberesDGM.FileName_Pkt = Path.Combine(strAngZurFernsteuerung,Maincontroller.Daten.DGMObenName+".dg1");
                Maincontroller.Daten.OberesDGM.SaveDgmToFile();
            }
            if (Maincontroller.Daten.UnteresDGM != null)
            {
                Maincontroller.Daten.UnteresDGM.FileName_Pkt = Path.Combine(strAngZurFernsteuerung, Maincontroller.Daten.DGMUntenName + ".dg1");
                Maincontroller.Daten.UnteresDGM.SaveDgmToFile();
            }
            if (Maincontroller.Daten.HumusDGM != null)
            {
                Maincontroller.Daten.HumusDGM.FileName_Pkt = Path.Combine(strAngZurFernsteuerung, Maincontroller.Daten.DGMHumusName + ".dg1");
                Maincontroller.Daten.HumusDGM.SaveDgmToFile();
            }
            //  Dateien fuer die Fernsteuerung
            // PointsAndLines wird komplett überschrieben
            if (Maincontroller.Daten.PointsAndLines != null)
            {
                //zuerst die Linien dazu
                System.Drawing.Color Farbe;
                double Breite = 0.0d;
                string Name = String.Empty;
                switch (Maincontroller.Daten.Grubenart)
                {
                    #region Kreisbaugrube
                    case (int)Maincontroller.eGrubenart.Kreis:
                        Farbe = System.Drawing.Color.FromArgb((int)Maincontroller.Daten.GrubeKreisArbeitsraum.PenColor.Red, (int)Maincontroller.Daten.GrubeKreisArbeitsraum.PenColor.Green, (int)Maincontroller.Daten.GrubeKreisArbeitsraum.PenColor.Blue);
                        Breite = Maincontroller.Daten.GrubeKreisArbeitsraum.PenWidth;
                        Name = "DASHED0";
                        break;
                    #endregion
                    #region sonstige baugrube
                    default:
                        Farbe = System.Drawing.Color.FromArgb((int)Maincontroller.Daten.GrubePolyLinie_VD.PenColor.Red, (int)Maincontroller.Daten.GrubePolyLinie_VD.PenColor.Green, (int)Maincontroller.Daten.GrubePolyLinie_VD.PenColor.Blue);
                        Breite = Maincontroller.Daten.GrubePolyLinie_VD.PenWidth;
                        Name = Maincontroller.Daten.GrubePolyLinie_VD.LineType.Name;
                        break;
                    #endregion
                }

                Maincontroller.Daten.PointsAndLines.Add(LiniePALErzeugen(Maincontroller.Daten.GrubePolyLinie, Farbe, Breite, Name));
                // Erzeuge neue Linie, weil die alte vielleicht gelöscht worden ist
                // Arbeitsraum --> muss schon gezeichnet worden sein, wenn er gespeichert werden soll
                switch (Maincontroller.Daten.Grubenart)
                {
                    #region Kreisbaugrube
                    case (int)Maincontroller.eGrubenart.Kreis:
                        Farbe = System.Drawing.Color.FromArgb((int)Maincontroller.Daten.GrubeKreis.PenColor.Red, (int)Maincontroller.Daten.GrubeKreis.PenColor.Green, (int)Maincontroller.Daten.GrubeKreis.PenColor.Blue);
                        Breite = Maincontroller.Daten.GrubeKreisArbeitsraum.PenWidth;
                        Name = Maincontroller.Daten.GrubeKreisArbeitsraum.LineType.Name; 
                        break;
                    #endregion
                    #region sonstige baugrube
                    default:                     
                        Farbe = System.Drawing.Color.FromArgb((int)Maincontroller.Daten.ArbeitsraumLinie_VD.PenColor.Red, (int)Maincontroller.Daten.ArbeitsraumLinie_VD.PenColor.Green, (int)Maincontroller.Daten.ArbeitsraumLinie_VD.PenColor.Blue);
                        Breite = Maincontroller.Daten.ArbeitsraumLinie_VD.PenWidth;
                        Name = Maincontroller.Daten.ArbeitsraumLinie_VD.LineType.Name;
                        break;
                    #endregion
                }
                Maincontroller.Daten.PointsAndLines.Add(LiniePALErzeugen(Maincontroller.Daten.ArbeitsraumLinie, Farbe, Breite, Name));
                switch (Maincontroller.Daten.Grubenart)
                {
                    #region Kreisbaugrube
                    case (int)Maincontroller.eGrubenart.Kreis:
                        Farbe = System.Drawing.Color.FromArgb((int)Maincontroller.Daten.BoeschungKreis_VD.PenColor.Red, (int)Maincontroller.Daten.BoeschungKreis_VD.PenColor.Green, (int)Maincontroller.Daten.BoeschungKreis_VD.PenColor.Blue);
                        Breite = Maincontroller.Daten.GrubeKreisArbeitsraum.PenWidth;
                        Name = Maincontroller.Daten.GrubeKreisArbeitsraum.LineType.Name;
                        break;
                    #endregion
                    #region sonstige baugrube
                    default:
                        Farbe = System.Drawing.Color.FromArgb((int)Maincontroller.Daten.BoeschungKopf_VD.PenColor.Red, (int)Maincontroller.Daten.BoeschungKopf_VD.PenColor.Green, (int)Maincontroller.Daten.BoeschungKopf_VD.PenColor.Blue);
                        Breite = Maincontroller.Daten.BoeschungKopf_VD.PenWidth;
                        Name = Maincontroller.Daten.BoeschungKopf_VD.LineType.Name;
                        break;
                    #endregion
                }
                Maincontroller.Daten.PointsAndLines.Add(LiniePALErzeugen(Maincontroller.Daten.BoeschungsKopf, Farbe, Breite, Name));

            }
            // In CAD mode the points-and-lines store goes to an XML file and the whole document to
            // a DXF 2010 file, both named after the layer.
            if (Maincontroller.Daten.AusCAD)
            {

                obmeno.Util.Cl_XmlSerDeser<obmeno.PaL.CL_obmenoPointsAndLines>.SerializeXmlFile(Path.Combine(strAngZurFernsteuerung, Maincontroller.Daten.LayerName + "_" + "PointsAndLines.xml"), Maincontroller.Daten.PointsAndLines);
                Maincontroller.Daten.Plan.SaveAs(Path.Combine(strAngZurFernsteuerung, Maincontroller.Daten.LayerName + ".dxf"), null, "DXF2010");
                
                // dateien für fernsteuerung erzeugt
                
            }
            // The temporary layer with helper circles and rays is removed after saving, so it does
            // not appear in the DXF only when saved earlier.
            aldenor.VDRAW.CL_aldenorVDRAW.DeleteLayer(Maincontroller.Daten.TempName, Maincontroller.Daten.Plan);
            return true;
        }
        /*
        * PALfile erzeugen mit den Punkten und Linien der Baugrubenvermessung, Daten wegschreiben
        ******************/
        private static CL_obmenoPoint PunktPALErzeugen(Point3D einPunkt, int WelchesDGM, string DGMName)
        {
            // The layer is LayerName and DGMName joined without a separator; the DGM key ties the
            // point to its model.
            CL_obmenoPoint NurPunktPal = new CL_obmenoPoint();
            NurPunktPal.obmenoPoint = einPunkt;
            NurPunktPal.Attributes.Layername = Maincontroller.Daten.LayerName + DGMName;
            // Wichtig: sonst wird der Punkt nicht angezeigt
            NurPunktPal.KeysOfDedicatedDgms.Add(WelchesDGM);
            return NurPunktPal;
        }
        /*
         * LinienPal Datei
         */
        private static CL_obmenoLine LiniePALErzeugen(PolyLine3D PolyLinie, System.Drawing.Color Farbe, double Breite, string Name)
        {
            // The line object keeps the given PolyLine3D; it is marked closed and not an area, and
            // placed on the model layer.
            CL_obmenoLine NurLiniePal = new CL_obmenoLine();
            NurLiniePal.Polyline = PolyLinie;
            NurLiniePal.Attributes.Closed = true;
            NurLiniePal.Attributes.aldenorColor = new aldenor.GEO.aldenorTools.CL_aldenorColor(Farbe);
            NurLiniePal.Attributes.Width = Breite;
            NurLiniePal.Attributes.Symbol = Name;
            NurLiniePal.Attributes.IsArea = false;
            NurLiniePal.Attributes.Layername = Maincontroller.Daten.ModellName;
            return NurLiniePal;
        }

        /*
         * Neuen Layer wird angelegt. Layer heißt wie der Benutzer will, die Punktnamen werden verändert und bekommen jeweils denvorgesetzt.
         * Alle anderen Layernamen werden automatisch angelegt und heißen: vorgesetzmts_Grubenbaugrube_datum_kontrollierzaehler
         ***********************/
        public static bool neuenLayerAnlegen(string Name)
        {
            // The existence check looks in the pit folder of the site outside CAD mode, or in the
            // CAD save path.
            string Pfad="";
            if (!Maincontroller.Daten.AusCAD) Pfad = Path.Combine(@"C:\obmeno-pilot-data","current", "Baustelle", 
                Maincontroller.Daten.Baustelle, "Gewerk", Maincontroller.Daten.Gewerk, "Baugrube");
            else Pfad = Maincontroller.Daten.SpeicherPfadCAD;
            bool existiert = true;
            int i = 0;
            string Basiswert = "OBMENO_" + Maincontroller.Daten.Uebersetzung.UebersetzeText("TXT_Baugrube", "Baugrube");
            if (String.IsNullOrEmpty(Name))
            {
                // Counter i goes from 0 to 99 and names look like Base_yyyy-MM-dd_03. The search
                // stops at the first name without a matching save file (XML) or drawing (DXF).
                do
                {
                    Name = Basiswert + String.Format("_{0:yyyy-MM-dd}_{1:00}", DateTime.Now, i);
                    if (!Maincontroller.Daten.AusCAD) existiert = File.Exists(Path.Combine(Pfad, Name + Maincontroller.Daten.Uebersetzung.UebersetzeText("TXT_Speichern", "Speichern") + ".xml"));
                    else  existiert = File.Exists(Path.Combine(Pfad, Name + ".dxf"));
                    i++;
                } while (existiert && i < 100);
            }
            // When the loop ends with i at 100 no names are set and false is returned.
            if (i == 100)
            {
                existiert = false;
            }
            else
            {
                // i was incremented after the last check, so the counter used is i − 1. Example:
                // _00 and _01 exist, _02 is free, the loop ends with i 3 and Zaehler 2. A name
                // given by the caller leaves i at 0, Zaehler −1 and the return value true.
                Maincontroller.Daten.gespeicherteBaugrube.Zaehler = i - 1;
                if (!Maincontroller.Daten.AusCAD)
                {
                    if (!String.IsNullOrEmpty(Maincontroller.Daten.Baustelle)) Maincontroller.Daten.gespeicherteBaugrube.Dateiname= Path.Combine(@"C:\obmeno-pilot-data","current", "Baustelle", Maincontroller.Daten.Baustelle, "Gewerk", 
                        Maincontroller.Daten.Gewerk, "Baugrube", Name + Maincontroller.Daten.Uebersetzung.UebersetzeText("TXT_Speichern", "Speichern") + ".xml");
                }
                // All layer names derive from the chosen name plus a translated suffix; the
                // temporary layer adds "Temp" without an underscore.
                Maincontroller.Daten.LayerName = Name;
                Maincontroller.Daten.ModellName = Name + "_" + Maincontroller.Daten.Uebersetzung.UebersetzeText("TXT_Modell", "Modell");
                Maincontroller.Daten.DGMObenName = Name + "_" + Maincontroller.Daten.Uebersetzung.UebersetzeText("TXT_DGMOben", "DGMOben");
                Maincontroller.Daten.DGMHumusName = Name + "_" + Maincontroller.Daten.Uebersetzung.UebersetzeText("TXT_DGMHumus", "DGMHumus");
                Maincontroller.Daten.DGMUntenName = Name + "_" + Maincontroller.Daten.Uebersetzung.UebersetzeText("TXT_DGMUnten", "DGMUnten");
                Maincontroller.Daten.BoeschungName = Name + "_" + Maincontroller.Daten.Uebersetzung.UebersetzeText("TXT_Boeschung", "Boeschung");
                Maincontroller.Daten.BemassungName = Name + "_" + Maincontroller.Daten.Uebersetzung.UebersetzeText("TXT_Bemassung", "Bemassung");
                Maincontroller.Daten.TempName = Name + "Temp";
            }
            return existiert;
        }

        /*
         * Convertiert einen Kreis in eine Polylinie
         * 
         ***********************/
        private static PolyLine3D KreisInPolylinie(vdCircle Kreis)
        {
            // Samples the circle every 0.2 m of circumference. Example: radius 5 gives length
            // 31.42 and 157 divisions.
            PolyLine3D KreisPolylinie = new PolyLine3D();
            double Kreisumfang = Kreis.Length();
            int Anzahl = (int)(Kreis.Length() / 0.2);
            gPoints VektorenKreisHilfspunkte = Kreis.Divide(Anzahl);
            foreach (gPoint Punkt in VektorenKreisHilfspunkte)
            {
                KreisPolylinie.Add(CL_aldenorVDRAW.New_Point3D(Punkt));
            }
            KreisPolylinie.Closed = true;
            return KreisPolylinie;
        }
        #region Baugrube für CAD
        /*
         * Ermittelt die Punkte der Baugrube im CAD und ordnet sie als Polygon an
         * sortiert die Punkte nach winkel, damit am Ende ein Polygon entsteht und nicht ein Zick-Zack Bereich
         */
        public static void BaugrubeErmitteln()
        {
            double xSumme = 0;
            double ySumme = 0;
            int anzahlAuswahlpunkte = 0;
            // The previous CAD outline is hidden before the picked points are reordered.
            if(Maincontroller.Daten.CADLinie!=null)Maincontroller.Daten.CADLinie.Deleted = true;
            foreach (Auswahlpunkte pkt in Maincontroller.Daten.Auswahlpunkte)
            {
                anzahlAuswahlpunkte++;
                xSumme += pkt.Punkt.x;
                ySumme += pkt.Punkt.y;
            }
            // Centroid of the picked points in X and Y; an empty selection divides by zero here.
            xSumme = xSumme / anzahlAuswahlpunkte;
            ySumme = ySumme / anzahlAuswahlpunkte;
            gPoint Schwerpunkt = new gPoint(xSumme, ySumme);

            // Winkel ermitteln auf den Schwerpunkt
            foreach (Auswahlpunkte pkt in Maincontroller.Daten.Auswahlpunkte)
            {
                // Atan2 yields angles from −π to π, so sorting ascending walks counterclockwise
                // around the centroid. Example: (1,0), (0,1), (−1,0), (0,−1) around (0,0) sort to
                // (0,−1), (1,0), (0,1), (−1,0).
                double winkel = System.Math.Atan2(pkt.Punkt.y - Schwerpunkt.y, pkt.Punkt.x - Schwerpunkt.x);
                pkt.Winkel = winkel;
            }

            Maincontroller.Daten.Auswahlpunkte.QSort(CompareMyList);

        }

        /*
         * Berechnet die Höhendifferenz zum ersten Splitterpunkt und gibt sie als durchschnitt zurück
         */
        public static double DurchschnittlicheHoehe()
        {
            // Mean absolute height difference of the slope-head points from the first working-line
            // point; with no head points the result is NaN.
            double durchschnitt = 0;
            int anzahl = 0;
            if (Maincontroller.Daten.Grubenart != (int)Maincontroller.eGrubenart.Kreis)
            {
                // Non-circle pits read the drawn head vertices, circle pits the sampled head
                // points.
                foreach (var punkt in Maincontroller.Daten.BoeschungKopf_VD.VertexList)
                {
                    anzahl++;
                    durchschnitt += System.Math.Abs(punkt.z - Maincontroller.Daten.ArbeitsraumLinie[0].Z);
                }
            }
            else
            {
                foreach (var punkt in Maincontroller.Daten.BoeschungsKopf)
                {
                    anzahl++;
                    durchschnitt += System.Math.Abs(punkt.Z - Maincontroller.Daten.ArbeitsraumLinie[0].Z);
                }
            }
            return durchschnitt / anzahl;
        }

        public static void CADLinieZeichnen()
        {
            // Expects an existing CADLinie, which is hidden before the outline is rebuilt from the
            // sorted picked points.
            Maincontroller.Daten.PunkteAufnahme.Clear();
            Maincontroller.Daten.CADLinie.Deleted = true;
            Maincontroller.Daten.Plan.Redraw(true);
            PolyLine3D polylinie = new PolyLine3D();
            foreach(var pkt in Maincontroller.Daten.Auswahlpunkte)
            {
                polylinie.Add(CL_aldenorVDRAW.New_Point3D(pkt.Punkt));
            }
            // Picked points are thinned in 2D before they become the top survey points, so
            // PunkteAufnahme and the new line have the same vertices.
            polylinie.PunkteAusduennen_2D(1);
            foreach (var pkt in polylinie)
            {
                Maincontroller.Daten.PunkteAufnahme.Add(new CL_obmenoPoint(pkt));
            }
            // The new closed polyline gets the document defaults and is added straight to the
            // model entities.
            Maincontroller.Daten.CADLinie = new vdPolyline();
            Maincontroller.Daten.CADLinie.SetUnRegisterDocument(Maincontroller.Daten.Plan);
            Maincontroller.Daten.CADLinie.setDocumentDefaults();
            foreach (var pkt in Maincontroller.Daten.PunkteAufnahme)
            {
                Maincontroller.Daten.CADLinie.VertexList.Add(new Vertex(CL_aldenorVDRAW.New_gPoint(pkt.obmenoPoint)));
            }
            Maincontroller.Daten.CADLinie.Flag = VdConstPlineFlag.PlineClose;
            Maincontroller.Daten.Plan.Model.Entities.AddItem(Maincontroller.Daten.CADLinie);
            Maincontroller.Daten.Plan.Redraw(true);
            
        }
        /// <summary>
        /// Orders by angle, then X, then Y, so points with equal angle get a fixed order.
        /// </summary>
        private static int CompareMyList(Auswahlpunkte p1, Auswahlpunkte p2)
        {
            int res;
            if ((res = p1.Winkel.CompareTo(p2.Winkel)) == 0)
            {
                if ((res = p1.Punkt.x.CompareTo(p2.Punkt.x)) == 0)
                {
                    return p1.Punkt.y.CompareTo(p2.Punkt.y);
                }
                else return res;
            }
            else return res;
        }
        #endregion
        /*
         * Prüft, ob alle Höhen einer Polylinie bzw. der Kreismittelpunkt auf 0 liegen
         */
        public static bool AlleHoeheNull(vdFigure vdObjekt)
        {
            // True only when every vertex Z of a polyline is exactly 0 (an empty polyline also
            // counts), or when a circle's centre Z is exactly 0; other figures give false.
            bool Null = true;
            if (vdObjekt is vdPolyline)
            {
                vdPolyline PL = (vdPolyline)vdObjekt;
                for (int i = 0; i < PL.VertexList.Count; i++)
                {
                    if (((gPoint)PL.VertexList[i]).z != 0d)
                    {
                        Null = false;
                    }
                }
            }
            else if (vdObjekt is vdCircle)
            {
                vdCircle circle = (vdCircle)vdObjekt;
                Null = (circle.Center.z == 0);
            }
            else
            {
                Null = false;
            }
            return Null;
        }

        /*
        * Votigeliniendektion beim Vermessen
        ***********/
        public static bool LinieGeschlossen(gPoint einPunkt, gPoint einPunktOR)
        {
            // True only when both points are within 0.005 in 3D and the second point equals the
            // first CADLinie vertex exactly in X and Y; with an empty CADLinie the result is
            // false.
            bool Geschlossen = false;
            double distanz = einPunkt.Distance3D(einPunktOR);
            //erster Punkt nach schließendem Punkt --> bestätigung
            if (einPunkt.Distance3D(einPunktOR) > 0.005)   // 0.005== Toleranz
            {
                Geschlossen = false;
            }
            else
            {
                if (Maincontroller.Daten.CADLinie.VertexList.Count > 0)
                {
                    if ((double)((gPoint)Maincontroller.Daten.CADLinie.VertexList[0]).x == einPunktOR.x & (double)((gPoint)Maincontroller.Daten.CADLinie.VertexList[0]).y == einPunktOR.y)
                    {
                        Geschlossen = true;
                    }
                }
            }
            return Geschlossen;
        }
        /*
       * Log Datei für "genaue" Fehlerfindung
       * 
       * ***********/ 
        public static void Logger(string Fehlermeldung)
        {
            // Appends the message and CRLF to the log file; any exception is swallowed, so logging
            // never stops a calculation. The Loggen constant is not checked here.
            bool Filesave = true;
            try
            {
                File.AppendAllText(Path.Combine(Util.Konstante.VerzeichnissLog, Util.Konstante.LogDatei), Fehlermeldung + "\r\n");
            }
            catch
            {
            }
        }
        #endregion
        #endregion
    }


}
