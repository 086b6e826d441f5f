/*
 * Drives the excavation pit form through its UI the way a host would, recording every host event
 * it raises. Oeffnen prepares a fresh folder, the licence config and the trade folder, hooks a
 * recorder onto the event fields and queues the answer to the load dialog before showing the form.
 * Definieren builds on it with one fixed pit: height check, bottom at 98 under corners at 100, a
 * 12 x 6 m rectangle, working space, slope and topsoil. Tests then click buttons and read results
 * from labels, from files in the pit folder, or by reflection from the controller's static Daten
 * object. Each dialog's answer is queued with Ui.Antwort before the click that opens it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using aldenor.GEO;
using obmeno.PaL;
using ValraTec;
using VectorDraw.Professional.vdObjects;
using Xunit;

namespace Assist.Tests
{
    /// <summary>009 FRM_Baugrube hosted as 019 (Sources/Assistenten/ExcavationPit.cs) hosts it: the host feeds measured points and answers the events.</summary>
    public class BaugrubeTests
    {
        /// <summary>
        /// Plan document handed to the form; its file name is put in the test folder so nothing
        /// outside that folder is touched.
        /// </summary>
        private vdDocument doc;
        private CL_obmenoPointsAndLines pal;
        /// <summary>
        /// Names of the host events the form raised, in the order they fired; xUnit makes a new
        /// test class instance per test, so each test starts with an empty list.
        /// </summary>
        private readonly List<string> ereignisse = new List<string>();
        private string dir;

        /// <summary>
        /// The optional action runs after the load dialog's answer is queued but before Show, so
        /// files it writes are already there when the form loads.
        /// </summary>
        private FRM_Baugrube Oeffnen(Action vorher = null)
        {
            dir = Ui.Ordner();
            Ui.Neu();
            // the program's own switch for the licence check: local licence (refuses quietly) instead of the licence server's dialogs
            File.WriteAllText(@"C:\obmeno-pilot-data\OBMENO-Baugrube\UserConfig.xml", "<?xml version=\"1.0\"?><CL_UserConfig><Title>LastWorkConfig</Title><LizenzServer>false</LizenzServer></CL_UserConfig>");
            // The form finds the trade from Baustelle and Gewerk under this folder; the OK test
            // reads the EigeneDGM folder inside it and the old pit test writes into it.
            Directory.CreateDirectory(Path.Combine(@"C:\obmeno-pilot-data", "current", "Baustelle", "Baustelle1", "Gewerk", "Gewerk1"));   // the host's trade folder
            doc = new vdDocument();
            doc.FileName = Path.Combine(dir, "plan.vdml");
            pal = new CL_obmenoPointsAndLines();
            FRM_Baugrube frm = new FRM_Baugrube("de-DE");
            frm.Plan = doc;
            // Each name is a public delegate field on the form; a misspelled name makes GetField
            // return null and the loop fails at once.
            foreach (string n in new[] { "PunktAufnehmenStart", "PunktAufnehmenEnde", "DGMWaehlen", "EinstichStart", "EinstichStop", "HoehenbezugStart", "HoehenbezugEnde", "BaggerAus", "BaggerEin", "SplitEin", "SplitAus", "PunktLoeschen", "MessenAn", "MessenAus" })
            {
                // Each handler captures its own copy of the name, so every recorded entry is the
                // field it was attached to.
                string name = n;
                var f = typeof(FRM_Baugrube).GetField(n);
                // Delegate.Combine keeps any handler the form already placed on the field instead
                // of replacing it.
                f.SetValue(frm, Delegate.Combine((Delegate)f.GetValue(frm), (EventHandler)delegate { ereignisse.Add(name); }));
            }
            frm.SplitAn = false;
            frm.MitLokalisierung = true;
            frm.Baustelle = "Baustelle1";
            frm.Gewerk = "Gewerk1";
            frm.PointsAndLines = pal;
            // Queued before Show because the load dialog appears while the form starts up.
            Ui.Antwort("FRM_Laden", Ui.Knopf("BTN_neue"));   // new pit
            vorher?.Invoke();
            frm.Show();
            Ui.Pump();
            return frm;
        }

        /// <summary>
        /// Returns the first visible open form of that type name; First throws when none is open,
        /// so a dialog that never appeared fails the test here.
        /// </summary>
        private static Form Offen(string typ) { return Application.OpenForms.Cast<Form>().First(f => f.GetType().Name == typ && f.Visible); }

        /// <summary>Height check, bottom height, rectangle of 4 measured corners, working space, slope, topsoil.</summary>
        private FRM_Baugrube Definieren(double humus = 0.3, double x0 = 0, double y0 = 0, string winkel = "60")
        {
            FRM_Baugrube frm = Oeffnen();
            Ui.Klick(frm, "BTN_Hoehenbezug");
            // Pressing the height check must raise the host event before the test answers it
            // through Hoehenbezug.
            Assert.Contains("HoehenbezugStart", ereignisse);
            frm.Hoehenbezug = 0;                                  // the host's height check found no offset
            Assert.True(Ui.Find<Panel>(frm, "PNL_Sohlhoehe").Enabled);
            Ui.Find<TextBox>(frm, "TXT_Sohlentiefe").Text = "98";  // bottom 2 m below the terrain at 100 m

            Ui.Antwort("FRM_Formen", Ui.Knopf("BTN_1_1"));                     // rectangle from 4 corners
            Ui.Klick(frm, "BTN_Grubenform");
            Assert.Contains("PunktAufnehmenStart", ereignisse);
            foreach (Point3D p in new[] { new Point3D(0, 0, 100), new Point3D(12, 0, 100), new Point3D(12, 6, 100), new Point3D(0, 6, 100) })
                Assert.True(frm.PunktHinzufuegen(new Point3D(x0 + p.X, y0 + p.Y, p.Z), true));
            // Closing the counter dialog with OK ends the capture, and the form then builds the
            // pit outline.
            Ui.Klick(Offen("FRM_AufnahmeZaehler"), "BTN_OK");
            Ui.Pump();
            Ui.Find<TextBox>(frm, "TXT_Arbeitsraum").Text = "1.0";
            Ui.Find<ComboBox>(frm, "CBO_WinkelEinheit").SelectedIndex = 1;   // grad
            Ui.Find<TextBox>(frm, "TXT_Boeschungswinkel1").Text = winkel;
            // Written with a dot decimal whatever the machine's culture is.
            Ui.Find<TextBox>(frm, "TXT_HumusStaerke").Text = humus.ToString(System.Globalization.CultureInfo.InvariantCulture);
            return frm;
        }

        /// <summary>
        /// Parses with a dot decimal, so the result labels must show values like 100.00.
        /// </summary>
        private static double Zahl(Form frm, string label) { return double.Parse(Ui.Find<Label>(frm, label).Text, System.Globalization.CultureInfo.InvariantCulture); }

        /// <summary>
        /// Reads the static property Daten of ValraTec.Maincontroller, public or not, then a public
        /// property by name on its value; the cast throws if that property holds another type.
        /// </summary>
        private static T Daten<T>(string name)
        {
            object daten = typeof(FRM_Baugrube).Assembly.GetType("ValraTec.Maincontroller").GetProperty("Daten", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic).GetValue(null);
            return (T)daten.GetType().GetProperty(name).GetValue(daten);
        }

        [Fact]
        public void StepByStep_WithEstimatedTerrain_GivesTheCutVolume()
        {
            FRM_Baugrube frm = Definieren();
            // Chooses the case this test calls estimated terrain: no terrain model, so the top
            // height comes from the measured corners.
            Ui.Klick(frm, "BTN_Ohne");

            // bottom 14 x 8 m (working space 1 m), 2 m deep, slope 60° (top 1.155 m out) on flat terrain, corners rounded (cone):
            // 2·14·8 + 22·1.155·2 + π·1.155²·2/3 = 277.6 m³ on 167 m²
            Assert.InRange(Zahl(frm, "LBL_Aushub") + Zahl(frm, "LBL_Humusabtrag"), 270, 285);
            // Top area: 112 m² bottom + 44 m perimeter × 1.155 m + π·1.155² ≈ 112 + 50.8 + 4.2 =
            // 167 m².
            Assert.InRange(Zahl(frm, "LBL_Flaeche"), 160, 172);
            // topsoil 0.3 m over the top area
            Assert.Equal(0.3 * Zahl(frm, "LBL_Flaeche"), Zahl(frm, "LBL_Humusabtrag"), 0.05 * 0.3 * Zahl(frm, "LBL_Flaeche"));
            Assert.Equal("100.00", Ui.Find<Label>(frm, "LBL_Decke_Wert").Text);
            frm.Close();
        }

        [Fact]
        public void Pit45AwayFromTheOrigin_LowerModelIsAProperTriangulation()
        {
            // At 45° and 2 m depth the slope top lies 2 m out; the 1000/2000 offset checks that
            // large coordinates still give a sound triangulation.
            FRM_Baugrube frm = Definieren(0.3, 1000, 2000, "45");
            Ui.Klick(frm, "BTN_Ohne");

            // 45°: the cone corners' points lie on circles; each edge in at most two triangles, the areas sum to the slope top's
            aldenor.DGM.CL_aldenorDGM dgm = Daten<aldenor.DGM.CL_aldenorDGM>("UnteresDGM");
            var kanten = new Dictionary<string, int>();
            double flaeche = 0;
            foreach (var d in dgm.Dreiecke)
            {
                // Area of each triangle as a closed polyline; Abs makes it independent of the
                // vertex order.
                flaeche += Math.Abs(new PolyLine3D(new[] { dgm.Punkte[d.P1].Koordinaten, dgm.Punkte[d.P2].Koordinaten, dgm.Punkte[d.P3].Koordinaten }).Area);
                foreach (int[] k in new[] { new[] { d.P1, d.P2 }, new[] { d.P2, d.P3 }, new[] { d.P3, d.P1 } })
                {
                    // The smaller index goes first so an edge shared by two triangles gets one key
                    // whichever way each triangle runs.
                    string key = Math.Min(k[0], k[1]) + "-" + Math.Max(k[0], k[1]);
                    kanten[key] = kanten.TryGetValue(key, out int n) ? n + 1 : 1;
                }
            }
            // One triangle on an edge means a border edge and two an inner edge; three or more
            // would mean overlapping triangles.
            Assert.All(kanten.Values, n => Assert.InRange(n, 1, 2));
            // Triangle areas summing to the slope top's area to two decimals means no gaps and no
            // overlaps.
            Assert.Equal(Math.Abs(Daten<PolyLine3D>("BoeschungsKopf").Area), flaeche, 2);
            frm.Close();
        }

        [Fact]
        public void ChosenTerrainModel_GivesTheCutVolumeFromIt()
        {
            // Topsoil 0 so the cut volume is the pit alone.
            FRM_Baugrube frm = Definieren(0);
            // A 50 m square from -20 to 30 at height 101, wide enough to cover the pit and its
            // slope.
            Ui.Dgm(doc, "gelaende", null, Ui.Quadrat(-20, -20, 50, 101)).DrawAsPNetz();
            // The terrain dialog is answered by selecting the model by name and confirming.
            Ui.Antwort("FRM_DGM", f => { Ui.Find<ListBox>(f, "LST_DGM").SelectedItem = "gelaende"; Ui.Klick(f, "BTN_DGM_OK"); });
            Ui.Klick(frm, "BTN_DGMwaehlen");

            // the terrain 1 m above the measured corners makes the pit 3 m deep (top 1.732 m out): 3·14·8 + 22·1.732·3 + π·1.732²·3/3 = 459.7 m³
            Assert.Equal("101.00", Ui.Find<Label>(frm, "LBL_Decke_Wert").Text);
            // About ±3 % around the 459.7 m³ worked out above.
            Assert.InRange(Zahl(frm, "LBL_Aushub"), 447, 473);
            // Topsoil thickness 0 was passed to Definieren, so nothing is stripped.
            Assert.Equal(0, Zahl(frm, "LBL_Humusabtrag"));
            frm.Close();
        }

        [Fact]
        public void Reb22_Export_WritesTheFilesIntoTheChosenFolder()
        {
            FRM_Baugrube frm = Definieren();
            Ui.Klick(frm, "BTN_Ohne");
            Ui.Antwort("ObmenoMessageBox", Ui.Ergebnis(DialogResult.OK));
            Ui.Klick(frm, "BTN_Speichern");

            // hosted (not from CAD) the files go to the pit folder of the trade
            string[] dateien = Directory.GetFiles(Daten<string>("SpeichernVerzeichniss")).Select(Path.GetFileName).ToArray();
            Assert.Contains(dateien, d => d.EndsWith("_DGMOben_REB.dat"));
            Assert.Contains(dateien, d => d.EndsWith("_DGMUnten_REB.lst"));
            Assert.Contains(dateien, d => d.EndsWith("_DGMUnten_REB.pdf"));
            // the listing carries the whole pit's volume: "Abtrag: 277.6 m3 auf 167 m2" by hand
            string abtrag = File.ReadAllLines(Directory.GetFiles(Daten<string>("SpeichernVerzeichniss"), "*_DGMUnten_REB.lst").Single())[2];
            Assert.InRange(double.Parse(abtrag.Split(' ')[1], System.Globalization.CultureInfo.InvariantCulture), 270, 285);
            frm.Close();
        }

        [Fact]
        public void Certificate_IsWrittenAsPdf()
        {
            FRM_Baugrube frm = Definieren();
            Ui.Klick(frm, "BTN_Ohne");
            Ui.Antwort("FRM_PDF", Ui.Ergebnis(DialogResult.OK));            // preview: keep without signatures
            Ui.Antwort("ObmenoMessageBox", Ui.Ergebnis(DialogResult.OK));   // "saved in trade"
            Ui.Klick(frm, "BTN_DIM");

            string pdf = Directory.GetFiles(Daten<string>("SpeichernVerzeichniss"), "Messprotokoll_Baustelle1_*.pdf").Single();
            // A PDF file begins with the characters %PDF.
            Assert.StartsWith("%PDF", File.ReadAllText(pdf).Substring(0, 4));
            frm.Close();
        }

        [Fact]
        public void Ok_HandsTheTerrainModelsAndLinesToTheHost()
        {
            FRM_Baugrube frm = Definieren();
            Ui.Klick(frm, "BTN_Ohne");
            Ui.Klick(frm, "BTN_OK");

            string eigene = Path.Combine(@"C:\obmeno-pilot-data", "current", "Baustelle", "Baustelle1", "Gewerk", "Gewerk1", "EigeneDGM");
            // Three terrain models must be named, and each needs its .dg1 file; on failure the
            // message lists what the folder holds.
            Assert.Equal(3, frm.DGMNamen.Count);
            foreach (string n in frm.DGMNamen) Assert.True(File.Exists(Path.Combine(eigene, n + ".dg1")), n + " in " + string.Join(",", Directory.GetFiles(eigene)));
            // The host's points-and-lines object must hold three lines after OK.
            Assert.Equal(3, pal.Lines.LineEntries.Count);
            // OK hides the form rather than leaving it shown.
            Assert.False(frm.Visible);
        }

        [Fact]
        public void OldPitFileInTheTradeFolder_IsKeptConvertedInThePitFolder()
        {
            string gewerk = Path.Combine(@"C:\obmeno-pilot-data", "current", "Baustelle", "Baustelle1", "Gewerk", "Gewerk1");
            // Writes a pit in the old type into the trade folder before the form opens: bottom
            // 97.5, working space 1.0.
            FRM_Baugrube frm = Oeffnen(() => obmeno.Util.Cl_XmlSerDeser<Baugrube>.SerializeXmlFile(Path.Combine(gewerk, "OBMENO_Baugrube_2015-03-02_00Speichern.xml"), new Baugrube { Sohlhoehe = 97.5, Arbeitsraum = 1.0 }));

            // the load dialog moved the old pit into the pit folder in the new form
            Assert.False(File.Exists(Path.Combine(gewerk, "OBMENO_Baugrube_2015-03-02_00Speichern.xml")));
            // Read back as the new type from the Baugrube subfolder; both values must come through
            // unchanged.
            Baugrube_neu neu = obmeno.Util.Cl_XmlSerDeser<Baugrube_neu>.DeserializeXMLFile(Path.Combine(gewerk, "Baugrube", "OBMENO_Baugrube_2015-03-02_00Speichern.xml"));
            Assert.Equal(97.5, neu.Sohlhoehe);
            Assert.Equal(1.0, neu.Arbeitsraum);
            frm.Close();
        }

        [Fact]
        public void DeletingACapturedPoint_RemovesTheLastOneFromThePitFile()
        {
            // No height check dialog here; setting Hoehenbezug directly is enough to allow a
            // bottom height, which is 3 m below the points.
            FRM_Baugrube frm = Oeffnen();
            frm.Hoehenbezug = 0;
            Ui.Find<TextBox>(frm, "TXT_Sohlentiefe").Text = "97";
            // With CHK_Guide ticked the capture runs in FRM_Aufnahme, whose delete button the test
            // presses below, instead of the counter dialog.
            Ui.Antwort("FRM_Formen", f => { ((CheckBox)f.Controls.Find("CHK_Guide", true)[0]).Checked = true; Ui.Klick(f, "BTN_1_1"); });
            Ui.Klick(frm, "BTN_Grubenform");
            frm.PunktHinzufuegen(new Point3D(0, 0, 100), true);
            frm.PunktHinzufuegen(new Point3D(10, 0, 100), true);
            // Deleting after two captured points must drop the last one, (10,0).
            Ui.Klick(Offen("FRM_Aufnahme"), "BTN_Loeschen");

            object baugrube = Daten<object>("gespeicherteBaugrube");
            var gespeichert = (List<CL_obmenoPoint>)baugrube.GetType().GetProperty("aufgenommenePunkte").GetValue(baugrube);
            // One point left and its X is 0, so the first point (0,0) is the one kept.
            Assert.Single(gespeichert);
            Assert.Equal(0, gespeichert[0].obmenoPoint.X);
            frm.Close();
        }

        [Fact]
        public void ChangingTheBottomHeight_KeepsOneOutline()
        {
            FRM_Baugrube frm = Definieren();
            // Changing the depth after the pit is defined must move the existing outline, not add
            // a second one.
            Ui.Find<TextBox>(frm, "TXT_Sohlentiefe").Text = "96.5";

            PolyLine3D grube = Daten<PolyLine3D>("GrubePolyLinie");
            // Four points means the rectangle was rebuilt once; an appended outline would have
            // more.
            Assert.Equal(4, grube.Count);
            Assert.All(grube, p => Assert.Equal(96.5, p.Z));
            frm.Close();
        }

        [Fact]
        public void RectangleFromThreePoints_TakesTheWidthFromTheThirdPoint()
        {
            FRM_Baugrube frm = Oeffnen();
            frm.Hoehenbezug = 0;
            Ui.Find<TextBox>(frm, "TXT_Sohlentiefe").Text = "98";
            Ui.Antwort("FRM_Formen", Ui.Knopf("BTN_1_3"));   // rectangle from 3 points, no value asked
            Ui.Klick(frm, "BTN_Grubenform");
            // The third point (5,6) only gives the width: its distance from the first side y = 0
            // is 6, and its X of 5 is not used.
            foreach (Point3D p in new[] { new Point3D(0, 0, 100), new Point3D(12, 0, 100), new Point3D(5, 6, 100) }) frm.PunktHinzufuegen(p, true);
            Ui.Klick(Offen("FRM_AufnahmeZaehler"), "BTN_OK");
            Ui.Pump();

            // the far side runs through the third point, 6 m from the first side
            List<CL_obmenoPoint> punkte = Daten<List<CL_obmenoPoint>>("PunkteAufnahme");
            // Corners 3 and 4 must be (12,6) and (0,6), compared to 6 decimal places.
            Assert.Equal(4, punkte.Count);
            Assert.Equal(12, punkte[2].obmenoPoint.X, 6);
            Assert.Equal(6, punkte[2].obmenoPoint.Y, 6);
            Assert.Equal(0, punkte[3].obmenoPoint.X, 6);
            Assert.Equal(6, punkte[3].obmenoPoint.Y, 6);
            frm.Close();
        }

        [Fact]
        public void FirstPointFarAboveTheBottom_StopsTheCapture()
        {
            FRM_Baugrube frm = Oeffnen();
            frm.Hoehenbezug = 0;
            // A bottom at 40 under a first point at 100 would be 60 m deep; the form refuses it
            // through a message box, answered here.
            Ui.Find<TextBox>(frm, "TXT_Sohlentiefe").Text = "40";
            Ui.Antwort("FRM_Formen", Ui.Knopf("BTN_1_1"));
            Ui.Klick(frm, "BTN_Grubenform");
            Ui.Antwort("ObmenoMessageBox", Ui.Ergebnis(DialogResult.OK));

            // Refusing returns false, clears the depth and disables the shape button, so no
            // capture can go on.
            Assert.False(frm.PunktHinzufuegen(new Point3D(0, 0, 100), true));
            Assert.Equal("", Ui.Find<TextBox>(frm, "TXT_Sohlentiefe").Text);
            Assert.False(Ui.Find<Control>(frm, "BTN_Grubenform").Enabled);
            frm.Close();
        }

        [Fact]
        public void ShapeAndValueDialogs_ShowEveryControlInside()
        {
            FRM_Baugrube frm = Oeffnen();
            frm.Hoehenbezug = 0;
            Ui.Find<TextBox>(frm, "TXT_Sohlentiefe").Text = "98";
            var aussen = new List<string>();   // controls of the shown dialogs lying (partly) outside the panel or the panel outside the form
            // Only the dialog's first control is checked as the panel, together with its direct
            // children; nested controls are not looked at.
            Action<Form> pruefen = f => aussen.AddRange(f.Controls[0].Controls.Cast<Control>()
                .Where(c => !f.ClientRectangle.Contains(f.Controls[0].Bounds) || !f.Controls[0].ClientRectangle.Contains(c.Bounds)).Select(c => f.Text + ":" + c.Name));
            // The first shape dialog is checked, then rectangle from 3 points plus a width is
            // chosen.
            Ui.Antwort("FRM_Formen", f => { pruefen(f); Ui.Klick(f, "BTN_1_2"); });   // rectangle from 3 points + width
            Ui.Klick(frm, "BTN_Grubenform");
            foreach (Point3D p in new[] { new Point3D(0, 0, 100), new Point3D(12, 0, 100), new Point3D(12, 6, 100) }) frm.PunktHinzufuegen(p, true);
            // After three points the shape dialog opens again to ask for the width, answered with
            // 6.
            Ui.Antwort("FRM_Formen", f => { pruefen(f); Ui.Find<TextBox>(f, "TXT_Eingabe").Text = "6"; Ui.Klick(f, "BTN_OK"); });
            Ui.Klick(Offen("FRM_AufnahmeZaehler"), "BTN_OK");
            Ui.Pump();

            // Both shape dialogs must have opened, in this order and with no other FRM_Formen
            // entry.
            Assert.Equal(new[] { "FRM_Formen:Grubenform", "FRM_Formen:T" }, Ui.Dialoge.Where(d => d.StartsWith("FRM_Formen")));
            Assert.Empty(aussen);
            frm.Close();
        }

        [Fact]
        public void TopsoilThickerThanThePit_IsRefused()
        {
            // 0.2 m topsoil is accepted first, so there is a stored value to compare against.
            FRM_Baugrube frm = Definieren(0.2);
            Ui.Antwort("ObmenoMessageBox", Ui.Ergebnis(DialogResult.OK));
            Ui.Find<TextBox>(frm, "TXT_HumusStaerke").Text = "3.5";   // the pit is 2 m deep

            Assert.Contains(Ui.Dialoge, d => d.StartsWith("ObmenoMessageBox"));
            object baugrube = Daten<object>("gespeicherteBaugrube");
            // The refused 3.5 m is not stored; the earlier 0.2 stays.
            Assert.Equal(0.2, (double?)baugrube.GetType().GetProperty("Humusstaerke").GetValue(baugrube));
            frm.Close();
        }
    }
}
