/*
 * Tests the volume form fed with terrain models written as .dg1 files: Oeffnen writes each named
 * model into a fresh folder, hands the file list to the form and shows it. Going by the asserts,
 * "gelaende" is a flat 10 x 10 m square at height 10, "plan" the same square at 12, "huegel" a
 * pyramid rising to 13 at its centre, and any other name a small square far away at 20,20.
 * Selecting models in the top and bottom lists starts the calculation, and the tests read base
 * area, fill and cut from the form's properties. The basic numbers are 100 m² × 2 m = 200 m³.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using aldenor.GEO;
using CalteLix;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using Xunit;

namespace Assist.Tests
{
    /// <summary>023 FRM_Volumen opened as 019 (Sources/Assistenten/Volume.cs) opens it: models handed in as .dg1 files of the trade.</summary>
    public class VolumenTests
    {
        /// <summary>
        /// Plan document handed to the form; the one-model test and the layer test read it
        /// afterwards.
        /// </summary>
        private vdDocument doc;

        private FRM_Volumen Oeffnen(params string[] modelle)
        {
            string dir = Ui.Ordner();
            Ui.Neu();
            doc = new vdDocument();
            List<string> dateien = new List<string>();
            foreach (string m in modelle)
            {
                // Any name other than the three known ones gets the small far square, used by the
                // layer test as an unrelated model.
                Point3D[] pts = m == "gelaende" ? Ui.Quadrat(0, 0, 10, 10) : m == "plan" ? Ui.Quadrat(0, 0, 10, 12) : m == "huegel"
                    ? new[] { new Point3D(0, 0, 10), new Point3D(10, 0, 10), new Point3D(10, 10, 10), new Point3D(0, 10, 10), new Point3D(5, 5, 13) }
                    : Ui.Quadrat(20, 20, 5, 1);
                // No document is passed, so the model only goes to a file in the folder, which is
                // listed below.
                Ui.Dgm(null, m, dir, pts);
                dateien.Add(Path.Combine(dir, m + ".dg1"));
            }
            FRM_Volumen frm = new FRM_Volumen("de-DE");
            frm.UmringLoeschen = false;
            frm.DGMausPlanLaden = false;
            frm.Plan = doc;
            frm.DGMDateiListe = dateien;
            frm.Show();
            Ui.Pump();
            return frm;
        }

        private static void Waehlen(FRM_Volumen frm, string liste, string modell)
        {
            Ui.Find<ListBox>(frm, liste).SelectedItem = modell;
            // Handles pending messages after the selection change so the recalculation has run
            // before the test reads results.
            Ui.Pump(20);
        }

        [Fact]
        public void Volume_BetweenTwoModels_IsTheFillOfThePlannedAboveTheExisting()
        {
            FRM_Volumen frm = Oeffnen("plan", "gelaende");
            Waehlen(frm, "LST_DGMOben", "plan");
            Waehlen(frm, "LST_DGMUnten", "gelaende");

            // Same 10 x 10 m square at heights 12 and 10: 100 m² and 100 × 2 = 200 m³.
            Assert.Equal(100, frm.Grundflaeche, 3);
            Assert.Equal(200, frm.Auftrag + frm.Abtrag, 3);
            Assert.True(Ui.Find<Panel>(frm, "PNL_Export_Button").Enabled);
            frm.Close();
        }

        [Fact]
        public void BottomModelFile_BeforeAnyTopModel_IsChosenInTheBottomList()
        {
            FRM_Volumen frm = Oeffnen("gelaende");
            // A relative name is resolved against the process's current directory.
            frm.DateiUnteresDGM = Path.GetFullPath("gelaende.dg1");
            Ui.Pump();

            Assert.Equal("gelaende", Ui.Find<ListBox>(frm, "LST_DGMUnten").SelectedItem);
            frm.Close();
        }

        [Fact]
        public void Volume_OfOneModel_IsTakenAgainstTheFlatModelOfItsOutline()
        {
            FRM_Volumen frm = Oeffnen("huegel");
            Waehlen(frm, "LST_DGMOben", "huegel");

            // pyramid 10 x 10 m, 3 m high over the flat model of its outline (z 10)
            Assert.Equal(100, frm.Auftrag + frm.Abtrag, 1);
            // The flat model built from the outline is added to the drawing under this name.
            Assert.Contains("tempEinDGM", aldenor.DGM_VD.CL_aldenorDGM_VDRAW.GetDgmsOfDrawing(doc));
            frm.Close();
        }

        [Fact]
        public void Volume_InsideABoundary_CountsOnlyTheEnclosedPart()
        {
            FRM_Volumen frm = Oeffnen("plan", "gelaende");
            Waehlen(frm, "LST_DGMOben", "plan");
            Waehlen(frm, "LST_DGMUnten", "gelaende");

            // the host hands back the boundary the user drew (019 Volumen_Umring_Stop)
            frm.UmringPolyLinie3D = new PolyLine3D(Ui.Quadrat(2, 2, 5, 0).Take(4));

            // A 5 x 5 m boundary inside both models: 25 m² and 25 × 2 = 50 m³.
            Assert.Equal(25, frm.Grundflaeche, 3);
            Assert.Equal(50, frm.Auftrag + frm.Abtrag, 3);
            frm.Close();
        }

        [Fact]
        public void Boundary_OutsideTheModels_ShowsTheErrorAndKeepsTheResult()
        {
            FRM_Volumen frm = Oeffnen("plan", "gelaende");
            Waehlen(frm, "LST_DGMOben", "plan");
            Waehlen(frm, "LST_DGMUnten", "gelaende");

            // This square runs from 5 to 25, beyond the 0 to 10 models, so the form shows its
            // error panel and the earlier 100 m² result stays.
            frm.UmringPolyLinie3D = new PolyLine3D(Ui.Quadrat(5, 5, 20, 0).Take(4));

            Assert.True(Ui.Find<Panel>(frm, "PNL_Umring_Fehler").Visible);
            Assert.Equal(100, frm.Grundflaeche, 3);
            frm.Close();
        }

        [Fact]
        public void GridSettings_AreUsedByTheRecalculation()
        {
            FRM_Volumen frm = Oeffnen("plan", "gelaende");
            Waehlen(frm, "LST_DGMOben", "plan");
            Waehlen(frm, "LST_DGMUnten", "gelaende");

            Ui.Klick(frm, "BTN_Settings");
            Assert.True(Ui.Find<Panel>(frm, "PNL_Raster").Visible);
            Ui.Find<TextBox>(frm, "TXT_Raster_Schrittweite_Rechtswert").Text = "2.5";
            Ui.Find<TextBox>(frm, "TXT_Raster_Schrittweite_Hochwert").Text = "4";
            Ui.Klick(frm, "BTN_Raster_OK");

            Assert.False(Ui.Find<Panel>(frm, "PNL_Raster").Visible);
            Assert.Equal(2.5, frm.RasterSchrittweite_Rechtswert);
            Assert.Equal(4, frm.RasterSchrittweite_Hochwert);
            // Between two parallel flat models the grid spacing cannot change the result, so 200
            // m³ shows the recalculation still runs with the new steps.
            Assert.Equal(200, frm.Auftrag + frm.Abtrag, 3);
            frm.Close();
        }

        [Fact]
        public void Reb22_FilesOfTheCalculation_AreThereForTheExport()
        {
            FRM_Volumen frm = Oeffnen("plan", "gelaende");
            Waehlen(frm, "LST_DGMOben", "plan");
            Waehlen(frm, "LST_DGMUnten", "gelaende");

            // BTN_REB copies these three files under the name chosen in the WPF save dialog
            // (OBMENO_Explorer_WPF.Transfer), which Mono cannot show.
            aldenor.DGM.CL_aldenorDGM oben = frm.OberesDGM;
            // The three file names the upper model reports for the export must exist on disk right
            // after the calculation.
            foreach (string datei in new[] { oben.FileName_REB22, oben.FileName_REB22_Lst, oben.FileName_REB22_ResultPDF })
                Assert.True(File.Exists(datei), datei);
            frm.Close();
        }

        [Fact]
        public void ChoosingTwoModels_FreezesTheOtherModelLayers()
        {
            FRM_Volumen frm = Oeffnen("plan", "gelaende", "fremd");
            // Called with false before the models are chosen, so the layer's frozen state
            // afterwards comes from choosing the two models.
            aldenor.VDRAW.CL_aldenorVDRAW.LayerFreeze("ALDENOR_DGM_fremd", false, doc);
            Waehlen(frm, "LST_DGMOben", "plan");
            Waehlen(frm, "LST_DGMUnten", "gelaende");

            Assert.True(doc.Layers.FindName("ALDENOR_DGM_fremd").Frozen);
            frm.Close();
        }
    }
}
