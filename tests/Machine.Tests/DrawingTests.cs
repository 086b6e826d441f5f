/*
 * Checks the excavator's guidance values and drawing output in a VectorDraw document, plus the
 * per-view layer states kept by CL_ViewStatus. PlacedExcavator builds one excavator, loads its
 * block drawings into the given document and sets one fixed pose. The guidance numbers below all
 * follow from the left bucket corner that pose reaches. Terrain is a flat plane at height 95 made
 * by CreatePlane, so distances and height differences can be worked out by hand. Polylines reads
 * back what was drawn on a layer and skips entities marked deleted.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using aldenor.DGM;
using aldenor.DGM_VD;
using aldenor.GEO;
using aldenor.VDRAW;
using obmeno.Plan;
using talreLia;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using Xunit;

namespace Machine.Tests
{
    public class DrawingTests
    {
        // excavator as in MachineTests, set into a document the way the pilot does (Initialize_VD)
        static Cl_Excavator PlacedExcavator(vdDocument doc)
        {
            Cl_Excavator ex = new Cl_Excavator();
            ex.UnitAngles = eAldenorUnitAngle.Degree;
            // Offsets from the base point to the GPS antenna and to the boom pivot. Both enter the
            // position of every part derived from the GPS point.
            ex.DistBasePnt2GPS = new Point3D(0, 0, 2);
            ex.DistBasePnt2Ausleger = new Point3D(0.5, 0, 1);
            // Bucket calibration with a quick-hitch offset of 0.3 m downwards, which moves where
            // the bucket corners end up.
            ex.Stiel.BucketCalibration(ex.Loeffel, new Cl_QuickHitchDimensions { Offset_G_GS = new Point3D(0, 0, -0.3) }, null);
            string b = Path.Combine("SystemDrawings", "BL_");
            // The block files are read from SystemDrawings relative to the working directory, so
            // that folder has to sit next to the test binaries.
            ex.Initialize_VD(doc, b + "OW.vdcl", b + "OWS.vdcl", b + "Raupe.vdcl", b + "Kabine.vdcl", b + "A1.vdcl", b + "A2.vdcl", b + "A3.vdcl", b + "Stiel.vdcl", b + "Loeffel.vdcl", 5);
            // left bucket corner ends at (999.685, 2004.036, 96.193)
            ex.DataChanged(new Point3D(1000, 2000, 100), 90, 0, 0, 0, 0, 0, 0, -90, 30, 0, 0);
            return ex;
        }

        static vdPolyline[] Polylines(vdDocument doc, string layer)
        {
            // Deleted entities stay in the collection, so they are filtered out. A null layer is
            // skipped before its name is read.
            return doc.Model.Entities.OfType<vdPolyline>().Where(p => !p.Deleted && p.Layer != null && p.Layer.Name == layer).ToArray();
        }

        [Fact]
        public void GuidanceHeightToTerrainAndDistanceToPickedLine()
        {
            vdDocument doc = new vdDocument();
            Cl_Excavator ex = PlacedExcavator(doc);

            // Plane at 95 m: the left corner at height 96.193 lies 96.193 - 95 = 1.193 above it.
            CL_aldenorDGM_VDRAW plane = ex.CreatePlane(new Point3D(1000, 2004, 0), 50, 95.0, new CL_aldenorDGM_App());
            Assert.Equal(1.193, ex.EquipmentDeltaHeightToDgm(plane, eEquipmentReference.Left, 0), 3);

            // Design line running along x at y 2003, height 95.
            vdHandle line = CL_aldenorVDRAW.CreateLine(doc, new Point3D(990, 2003, 95), new Point3D(1010, 2003, 95), "Design", Color.Red, null);
            ex.SetSelectedFigure(line, 0.05, 1, new CL_aldenorPolyOffsetParameter());
            // The corner at y 2004.036 lies 2004.036 - 2003 = 1.036 from the line horizontally.
            // Its height above the line equals the plane case, 1.193.
            Assert.Equal(1.036, ex.DistanceToSelectedFigure(0, eEquipmentReference.Left), 3);
            Assert.Equal(1.193, ex.DeltaHeightToSelectedFigure(eEquipmentReference.Left, 0), 3);
        }

        [Fact]
        public void NoTerrainOrLineGivesNoGuidanceValue()
        {
            Cl_Excavator ex = PlacedExcavator(new vdDocument());
            // With no terrain model, or no selected figure, the guidance values are NaN rather
            // than 0.
            Assert.True(double.IsNaN(ex.EquipmentDeltaHeightToDgm(null, eEquipmentReference.Left, 0)));
            Assert.True(double.IsNaN(ex.DistanceToSelectedFigure(0, eEquipmentReference.Left)));
            // a cut without terrain model draws nothing
            ex.DrawSchnitt(null, new Point3D(995, 2004, 0), new Point3D(1005, 2004, 0));
            // ex.VDraw_Document is the document handed to Initialize_VD.
            Assert.Empty(Polylines(ex.VDraw_Document, "GalvoNix_3A_CW"));
        }

        [Fact]
        public void CutLineAndDigitisedLineAreDrawnIntoTheDocument()
        {
            vdDocument doc = new vdDocument();
            Cl_Excavator ex = PlacedExcavator(doc);

            // terrain cut along a line across a 95 m plane
            CL_aldenorDGM_VDRAW plane = ex.CreatePlane(new Point3D(1000, 2004, 0), 10, 95.0, new CL_aldenorDGM_App());
            // A cut from x 995 to 1005 at y 2004, across the plane.
            ex.DrawSchnitt(plane, new Point3D(995, 2004, 0), new Point3D(1005, 2004, 0));
            // Assert.Single fails if the cut was not drawn or was drawn more than once.
            vdPolyline cut = Assert.Single(Polylines(doc, "GalvoNix_3A_CW"));
            Assert.True(cut.VertexList.Count >= 2);
            // Every vertex lies on the plane height, to 6 decimals.
            Assert.All(cut.VertexList, v => Assert.Equal(95.0, v.z, 6));

            // line digitised from two bucket positions
            ex.StartLine(0.1, Color.Blue, "Digi", false);
            // A blue line is started on layer Digi, and two digitised points are added to it.
            ex.AddPointToLine(new Point3D(1, 2, 3));
            ex.AddPointToLine(new Point3D(4, 6, 3));
            // EndLine returns both points and also draws the line, which the single polyline on
            // Digi confirms.
            PolyLine3D_X digi = ex.EndLine();
            Assert.Equal(2, digi.Polyline3D.Count);
            Assert.Equal("Digi", digi.Layer);
            vdPolyline drawn = Assert.Single(Polylines(doc, "Digi"));
            Assert.Equal(2, drawn.VertexList.Count);
        }

        [Fact]
        public void LayerStatesPerViewSavedAndLoadedAsXml()
        {
            vdDocument doc = new vdDocument();
            doc.Layers.Add("Design");
            doc.Layers.Add("Terrain");
            CL_ViewStatus vs = new CL_ViewStatus();
            vs.Initialize(doc, eView.Start_3D);
            // Design is frozen only in the Top view.
            vs.FreezeLayer(doc, eView.Top, "Design", true);
            // Terr* matches Terrain by wildcard and freezes it in every view.
            vs.FreezeLayerInAllViews(doc, "Terr*", true);

            // A unique temp name keeps runs apart. The finally block removes the file.
            string file = Path.Combine(Path.GetTempPath(), "layers_" + Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                Assert.True(vs.SerializeLayerStates(file));
                // A folder that does not exist makes saving return false instead of throwing.
                Assert.False(vs.SerializeLayerStates(Path.Combine(file + ".missing", "layers.xml")));   // its folder does not exist
                CL_ViewStatus back = new CL_ViewStatus();
                Assert.True(back.DeserializeLayerStates(file));

                // Read back into a new object: Design is frozen in Top and thawed in Start_3D, and
                // Terrain is frozen in Crosswise through the all-views call.
                Assert.True(back.CurrentLayerStates(eView.Top).Find(l => l.LayerName == "Design").Frozen);
                Assert.False(back.CurrentLayerStates(eView.Start_3D).Find(l => l.LayerName == "Design").Frozen);
                Assert.True(back.CurrentLayerStates(eView.Crosswise).Find(l => l.LayerName == "Terrain").Frozen);
                // A missing file also makes the read return false.
                Assert.False(back.DeserializeLayerStates(file + ".missing"));
            }
            finally { File.Delete(file); }
        }

        [Fact]
        public void LayerStatesOfAnUnreadableFileAreRebuiltOnTheNextDrawingLoad()
        {
            vdDocument doc = new vdDocument();
            doc.Layers.Add("Design");
            CL_ViewStatus vs = new CL_ViewStatus();
            vs.Initialize(doc, eView.Start_3D);

            // the pilot's next drawing load (FRM_Navi.Load): the layer file cannot be read, the states are rebuilt
            string file = Path.Combine(Path.GetTempPath(), "layers_" + Guid.NewGuid().ToString("N") + ".xml");
            // Plain text, not XML, so reading it fails.
            File.WriteAllText(file, "no layer states");
            try
            {
                // The overload with document and view returns false for the unreadable file.
                Assert.False(vs.DeserializeLayerStates(file, true, doc, eView.Start_3D));
                // Initialize after the failed read rebuilds the states, so Top has an entry for
                // Design again.
                vs.Initialize(doc, eView.Start_3D);
                Assert.NotNull(vs.CurrentLayerStates(eView.Top).Find(l => l.LayerName == "Design"));
            }
            finally { File.Delete(file); }
        }

        [Fact]
        public void LengthwiseCutTakesTheCutColourAndIsClearedWithTheTerrain()
        {
            vdDocument doc = new vdDocument();
            Cl_Excavator ex = PlacedExcavator(doc);
            ex.OffsetParameter = new CL_aldenorPolyOffsetParameter();
            ex.AktuellesDGM = ex.CreatePlane(new Point3D(1000, 2004, 0), 30, 95.0, new CL_aldenorDGM_App());
            // The cut below is drawn from AktuellesDGM with DGMon and the track flag set. Its pen
            // is expected to take ColorSpurInterpoliert.
            ex.DGMon = true;
            ex.SetFlag_DrawSpurInterpoliert(true);
            ex.ColorSpurInterpoliert = new aldenor.GEO.aldenorTools.CL_aldenorColor(Color.Green);

            // the per-frame cut of the pilot (Draw -> DrawSchnitt) in the lengthwise view
            ex.DrawSchnitt(90, eView.Lengthwise);
            vdPolyline cut = Assert.Single(Polylines(doc, "GalvoNix_3A_LW"));
            // Colours are compared by ARGB value, because Color equality also compares names, and
            // a colour rebuilt from values is not equal to Color.Green.
            Assert.Equal(Color.Green.ToArgb(), cut.PenColor.SystemColor.ToArgb());
            Assert.All(cut.VertexList, v => Assert.Equal(95.0, v.z, 6));

            ex.AktuellesDGM = null;
            // With no terrain model, the redraw clears the cut. Polylines ignores entities only
            // flagged deleted, so either kind of removal passes.
            ex.DrawSchnitt(90, eView.Lengthwise);
            Assert.Empty(Polylines(doc, "GalvoNix_3A_LW"));
        }

        [Fact]
        public void MultiViewTurnedOnAgainWithAnotherSplitStyleHasAViewportPerView()
        {
            vdDocument doc = new vdDocument();
            CL_ViewStatus vs = new CL_ViewStatus();
            vs.TurnMultiViewOn(doc, true, vdLayoutSplit.SplitStyleEnum.TwoVertical);
            vs.TurnMultiViewOn(doc, false, vdLayoutSplit.SplitStyleEnum.TwoVertical);
            // On with TwoVertical, off, then on with Four: the returned split must take the new
            // style.
            vdLayoutSplit split = vs.TurnMultiViewOn(doc, true, vdLayoutSplit.SplitStyleEnum.Four);
            Assert.Equal(vdLayoutSplit.SplitStyleEnum.Four, vs.GetMultiViewLayout(doc).SplitStyle);
            // One viewport per view: the split's entity count equals CountViews.
            Assert.Equal(vs.CountViews, split.Entities.Count);
        }

        [Fact]
        public void ViewSwitchAppliesTheLayerStatesOfEachView()
        {
            vdDocument doc = new vdDocument();
            Cl_Excavator ex = PlacedExcavator(doc);
            // the pilot's set-up (FRM_Navi.TranslateAndClosing/.MeasureButtons): terrain layer names and their default per view
            ex.ViewStatus.SetDefaultDgmLayerStatesOfViews(new Dictionary<eDgm, string> { { eDgm.Dgm1, "DGM1" } },
                new Dictionary<Tuple<eDgm, eView>, bool> { { Tuple.Create(eDgm.Dgm1, eView.Top), true }, { Tuple.Create(eDgm.Dgm1, eView.Lengthwise), false } });
            ex.ViewStatus.Initialize(doc, eView.Start_3D);
            ex.InitializeInternalLayerStatusToViews();

            eView Switch(eView v)
            {
                // ChangeToView returns the view actually shown. That view's layer states are then
                // applied to the document.
                eView now = ex.ChangeToView(v, 0, 90, null, true);
                ex.ViewStatus.UpdateLayerStatusOfAllViews(doc, now);
                return now;
            }
            Assert.Equal(eView.Lengthwise, Switch(eView.Lengthwise));
            Assert.False(doc.Layers.FindName("GalvoNix_2B").Frozen);   // bucket side block only lengthwise
            Assert.False(doc.Layers.FindName("DGM1").Frozen);
            // Switching to Top freezes both layers again.
            Assert.Equal(eView.Top, Switch(eView.Top));
            Assert.True(doc.Layers.FindName("GalvoNix_2B").Frozen);
            Assert.True(doc.Layers.FindName("DGM1").Frozen);
        }
    }
}
