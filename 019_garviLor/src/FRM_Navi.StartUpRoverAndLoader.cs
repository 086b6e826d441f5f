/*
 * Prepares the VectorDraw scene when the navigation form loads a rover or a loader, and sets up a
 * dozer's shield geometry and calibration. Each StartUp_OnLoad overload clears the document and
 * builds a path to a drawing and two terrain models from the current Gewerk entity. It opens
 * whichever of those files exist and draws each terrain model as a translucent net on its own
 * layer. It then initializes the machine object in a fixed order and places it either at a start
 * point (simulation, hybrid, noGnss, nothing) or at the last GNSS reading. Finally it draws the
 * machine and zooms to a window around its base position. The form fields for the terrain models,
 * m_dgmState and m_activeDgm are shared with the rest of the form and are left with no current
 * terrain model.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using aldenor;
using aldenor.DGM;
using aldenor.DGM_VD;
using aldenor.GEO;
using aldenor.Tools;
using jaltaVan;
using zendeNia;
using zendeNia.GNSS;
using zendeNia.Global;
using talreLia;
using log4net;
using MathNet.Numerics;
using MathNet.Numerics.LinearAlgebra.Double;
using GalvoNix;
using OBMENO_Transformation;
using obmeno.PaL;
using obmeno.PaL.VDTools;
using obmeno.Util;
using Rectangle = System.Drawing.Rectangle;
using vdDoc = VectorDraw.Professional.vdObjects.vdDocument;
using vdView = VectorDraw.Professional.vdObjects.vdView;

namespace garviLor
{
    public partial class FRM_Navi : TFRM_BandeU, IHandles_Buttons
    {
        /// <summary>
        /// Rover start-up. Terrain files are optional, and a missing drawing just leaves the
        /// cleared document in place. The rover keeps the terrain reference it is handed partway
        /// through, even though the form's own current model is cleared at the end.
        /// </summary>
        private void StartUp_OnLoad(vdDoc vdDoc, Cl_Rover clRover)
        {

            // Clearing first means nothing from an earlier load stays in the document before the
            // drawing and the nets are added.
            vdDoc.New();
            // All three paths come from the same Gewerk entity in permanent mode and differ only
            // in content type. The drawing is dxf, the Ist model is DGM2 and the Soll model is
            // DGM1, while Ist is drawn with the eDgm.Dgm1 colour and layer below.
            m_csDrawing = GalvoNix_Data_Navi.GetFullPathOfCurrentSubEntity(GalvoNix_Data_Navi.eGeneralizedEntity.Gewerk,
                eFileContentType.dxf, GalvoNix_Data_Navi.eModus.permanently);
            m_csDGM_Ist = GalvoNix_Data_Navi.GetFullPathOfCurrentSubEntity(
                GalvoNix_Data_Navi.eGeneralizedEntity.Gewerk, eFileContentType.DGM2,
                GalvoNix_Data_Navi.eModus.permanently);
            m_csDGM_Soll = GalvoNix_Data_Navi.GetFullPathOfCurrentSubEntity(
                GalvoNix_Data_Navi.eGeneralizedEntity.Gewerk, eFileContentType.DGM1,
                GalvoNix_Data_Navi.eModus.permanently);

            // View, units and render mode are only set here, so they apply only when a drawing was
            // actually opened.
            if (File.Exists(m_csDrawing))
            {
                vdDoc.Open(m_csDrawing);
                vdDoc.Model.setDocumentDefaults();
                vdDoc.ActiveLayOut = vdDoc.Model;
                vdDoc.ActiveLayOut.UCS("WORLD");
                vdDoc.CommandAction.View3D("TOP");
                vdDoc.ActiveLayOut.ZoomExtents();
                vdDoc.ActionLayout.World2ViewMatrix.Offset = new VectorDraw.Geometry.gPoint(0, 0, 0);
                vdDoc.InsUnits = vdDoc.InsUnitsEnum.Meters;
                vdDoc.RenderMode = VectorDraw.Render.vdRender.Mode.ShadeFaces_WithEdges;
            }

            // This is set whether or not a drawing exists.
            vdDoc.GlobalRenderProperties.LineDrawQualityMode = VectorDraw.Render.vdRender.RenderingQualityMode.Medium; // War High-Quality ist Standard;
            
            // Each terrain model is built only if its file exists; otherwise its field is not
            // assigned here and its button is hidden below.
            if (File.Exists(m_csDGM_Ist))
            {
                // The model is loaded completely from file, then drawn as a net in m_csLayerDGM1
                // with the Dgm1 colour and alphaBlending cast to a byte. Its layer is then frozen
                // in all views and it is flagged as present.
                m_clAldenorDGM_VD_Ist = new CL_aldenorDGM_VDRAW(m_clDgmApp, vdDoc);
                m_clAldenorDGM_VD_Ist.LoadKomplett(m_csDGM_Ist, false);
                // ist default mäßig in layer FD1 & und in weiß
                m_clAldenorDGM_VD_Ist.DrawAsPNetz(colorDgm[eDgm.Dgm1], (byte)alphaBlending, m_csLayerDGM1);
                m_clBaseUnit.FreezeLayerInAllViews(m_vdDocument1, eDgm.Dgm1, true);
                m_dgmPresent[eDgm.Dgm1] = true;
            }
            if (File.Exists(m_csDGM_Soll))
            {
                m_clAldenorDGM_VD_Soll = new CL_aldenorDGM_VDRAW(m_clDgmApp, vdDoc);
                m_clAldenorDGM_VD_Soll.LoadKomplett(m_csDGM_Soll, false);
                // ist default mäßig in layer FD2 & und in weiß
                m_clAldenorDGM_VD_Soll.DrawAsPNetz(colorDgm[eDgm.Dgm2], (byte)alphaBlending, m_csLayerDGM2);
                m_clBaseUnit.FreezeLayerInAllViews(m_vdDocument1, eDgm.Dgm2, true);
                m_dgmPresent[eDgm.Dgm2] = true;
            }
            // Button visibility follows the fields, so a model that failed to load earlier but is
            // still assigned would keep its button.
            BUT_Dgm1.Visible = m_clAldenorDGM_VD_Ist != null;
            BUT_Dgm2.Visible = m_clAldenorDGM_VD_Soll != null;

            // Excavation-pit models are added after both main nets, into the same document and
            // with the same terrain application object.
            CheckAndLoadBaugrubenDgms(m_clDgmApp, vdDoc);

            // The Ist model becomes current so that the rover receives it as AktuellesDGM. This is
            // null when there is no Ist file.
            m_clAldenorDGM_VD_Akt = m_clAldenorDGM_VD_Ist;
            vdDoc.ActiveLayOut = vdDoc.Model;
            // Angles are measured clockwise and shown as decimals with 2 places and no zero
            // suppression.
            vdDoc.Angdir = VectorDraw.Professional.Constants.VdConstAngDir.ClockWise;
            vdDoc.aunits =
                new VectorDraw.Geometry.AUnits(
                    VectorDraw.Geometry.AUnits.AUnitType.Decimal, 2,
                    VectorDraw.Geometry.AUnits.AZeroSuppression.None);
            vdDoc.Palette.Background = Color.White;
            vdDoc.EnableAutoGripOn = false;
            // Runs after every terrain layer, including the excavation-pit ones, has been created.
            SetLayerStatusAtStartup();

            // The document is kept in the form field before the rover is set up.
            m_vdDoc = vdDoc;

            // The order is: the rover's own Initialize, then the form's Initialize for it, then
            // Initialize_VD with the rover block. Only after that is it given the current terrain
            // model.
            clRover.Initialize();
            Initialize(clRover);
            clRover.Initialize_VD(vdDoc, m_csBlockRover);
            clRover.AktuellesDGM = m_clAldenorDGM_VD_Akt;

            // These four modes use no live position, so the rover is placed at a start point. Any
            // other mode reads the last GNSS messages.
            if (m_workingMode == eWorkingMode.simulation || m_workingMode == eWorkingMode.noGnss ||
                m_workingMode == eWorkingMode.nothing || m_workingMode == eWorkingMode.hybrid)
            {
                SetToStartPoint(true);
            }
            else
            {
                m_noGnssAvailable = false;
                // The last GGA reading is fetched before the branch because both location types
                // test its position type.
                m_clGGAdata = Cl_GNSS_Com.LastGGA();

                // For GMP, a position counts as valid only if the GGA position type differs from
                // the parser's null GGA and the GMP northing differs from the null GMP. The GMP
                // values are passed on in both cases; only the flag, the counter and the log entry
                // differ.
                if (m_locType == eLocType.GMP)
                {
                    m_clGMPdata = Cl_GNSS_Com.LastGMP();
                    if (m_clGGAdata.PositionType != Cl_GPPPM_Parser.nullGGA.PositionType &&
                        m_clGMPdata.Hochwert != Cl_GPPPM_Parser.nullGMP.Hochwert)
                    {
                        // The counter is reset on a valid reading and incremented on each empty
                        // one.
                        m_counter_GgaPosition_Empty = 0;
                        GpsPointSet(m_clGMPdata.Hochwert, m_clGMPdata.Rechtswert, m_clGMPdata.Altitude);
                    }
                    else
                    {
                        if (Cl_Global.LoggingEnabled)
                            Logger.writeToLogFile("GNSS-Position: !!! not available ---");
                        m_noGnssAvailable = true;
                        m_counter_GgaPosition_Empty++;
                        GpsPointSet(m_clGMPdata.Hochwert, m_clGMPdata.Rechtswert, m_clGMPdata.Altitude);
                    }
                }
                else
                {
                    // For GGA, the height passed on is altitude plus geoidal separation, for
                    // example 312.40 + 47.60 = 360.00. An empty reading places the point at 0, 0,
                    // 0.
                    if (m_clGGAdata.PositionType != Cl_GPPPM_Parser.nullGGA.PositionType)
                    {
                        m_counter_GgaPosition_Empty = 0;
                        GpsPointSet(m_clGGAdata.Latitude, m_clGGAdata.Longitude,
                            m_clGGAdata.Altitude + m_clGGAdata.GeoidalSeparation);
                    }
                    else
                    {
                        if (Cl_Global.LoggingEnabled)
                            Logger.writeToLogFile("GNSS-Position: !!! not available ---");
                        m_noGnssAvailable = true;
                        m_counter_GgaPosition_Empty++;
                        GpsPointSet(0, 0, 0);
                    }
                }
            }

            // A temporary selection of everything in the document yields a bounding box. Its
            // midpoint gives the start point's X and Y, for example a box from (100, 200) to (300,
            // 400) gives (200, 300). Z is the negated rover base point height.
            VectorDraw.Professional.vdCollections.vdSelection vdSelection = vdDoc.Selections.Add("All");
            vdSelection.Select(VectorDraw.Render.RenderSelect.SelectingMode.WpWindow, null);
            VectorDraw.Geometry.Box boundingBox = vdSelection.GetBoundingBox();
            m_DXFStartpoint.X = boundingBox.MidPoint.x;
            m_DXFStartpoint.Y = boundingBox.MidPoint.y;
            m_DXFStartpoint.Z = -m_clRover.BasePntHoehe;
            // The temporary "All" selection is removed again so it does not stay in the document's
            // selections.
            vdDoc.Selections.RemoveItem(vdSelection);

            // The rover is updated with the current GPS point before it is drawn in the current
            // view with the current rotation.
            clRover.DataChanged(m_clGpsPoint);
            clRover.Draw(true, m_eAktView, m_dRotation, false);

            // In the non-GNSS modes a 2.5 by 2.5 grid is computed over the Soll model's extent,
            // with both corners at its minimum height. Without a Soll model, both corners are (50,
            // 50, 0).
            if (m_workingMode == eWorkingMode.nothing || m_workingMode == eWorkingMode.noGnss ||
                m_workingMode == eWorkingMode.simulation || m_workingMode == eWorkingMode.hybrid)
            {
                aldenorGridNet clGridNet = new aldenorGridNet();
                if (m_clAldenorDGM_VD_Soll != null)
                {
                    clGridNet.Set_PointUL(m_clAldenorDGM_VD_Soll.R_min, m_clAldenorDGM_VD_Soll.H_min, m_clAldenorDGM_VD_Soll.Z_min);
                    clGridNet.Set_PointOR(m_clAldenorDGM_VD_Soll.R_max, m_clAldenorDGM_VD_Soll.H_max, m_clAldenorDGM_VD_Soll.Z_min);
                }
                else
                {
                    clGridNet.Set_PointUL(50, 50, 0);
                    clGridNet.Set_PointOR(50, 50, 0);
                }
                clGridNet.Step_RX = 2.5;
                clGridNet.Step_HY = 2.5;
                clGridNet.ElementeErmitteln();
            }

            // The view range is ±10 in X, ±7.5 in Y and ±5 in Z around the rover base position,
            // and the zoom window below is built from it.
            vdDoc.ActiveLayOut.ZoomExtents();
            vdDoc.CommandAction.View3D("VISW");
            clRover.ViewRangeMin = new Point3D(-10, -7.5, -5);
            clRover.ViewRangeMax = new Point3D(10, 7.5, 5);

            // All terrain entries are marked active while no terrain model is current.
            // m_clAldenorDGM_VD_Akt was handed to the rover above and is cleared here only in
            // this form.
            m_dgmState[eDgm.Dgm1] = eDgmStatus.Active;
            m_dgmState[eDgm.Dgm2] = eDgmStatus.Active;
            m_dgmState[eDgm.Baugrube] = eDgmStatus.Active;
            m_dgmState[eDgm.OwnDgm] = eDgmStatus.Active;
            m_dgmState[eDgm.Schuettlage] = eDgmStatus.Active;
            m_clAldenorDGM_VD_Akt = null;
            m_activeDgm = eDgm.None;
            // For example, a base at (1000, 2000, 300) gives a window from (990, 1992.5, 295) to
            // (1010, 2007.5, 305).
            vdDoc.CommandAction.Zoom("W", new VectorDraw.Geometry.gPoint(
                clRover.AktBasePosition.X + clRover.ViewRangeMin.X,
                clRover.AktBasePosition.Y + clRover.ViewRangeMin.Y,
                clRover.AktBasePosition.Z + clRover.ViewRangeMin.Z),
                new VectorDraw.Geometry.gPoint(
                    clRover.AktBasePosition.X + clRover.ViewRangeMax.X,
                    clRover.AktBasePosition.Y + clRover.ViewRangeMax.Y,
                    clRover.AktBasePosition.Z + clRover.ViewRangeMax.Z));
            // Hatches are hidden after everything has been drawn, including the terrain nets and
            // the rover.
            CL_obmenoVDRAW.SetVisibilityOfAllHatches(vdDoc, false);
            // The device info combines the configured rover name, its APC and the standard rod
            // height.
            m_csDeviceInfo = ($"{Cl_Global.UserConfig.Rover.Name}:APC {Cl_Global.UserConfig.Rover.APC} " +
            $"Rod (STANDARD): Height {Cl_Global.UserConfig.Stab.Hoehe}");
        }

        #region -- StartUp_OnLoad --
        /// <summary>
        /// Loader start-up. It differs from the rover version in several ways: the nets use a fixed
        /// transparency of 120 and no layer is frozen or flagged as present, and no excavation-pit
        /// models are loaded. GNSS uses only GGA, the grid prefers the Ist model, and the start
        /// height subtracts the GPS antenna offset. It ends with the bucket-tip text, a saved view
        /// and an optional centred zoom.
        /// </summary>
        private void StartUp_OnLoad(vdDoc vdDoc, Cl_Loader clLader)
        {

            vdDoc.New();

            m_csDrawing = GalvoNix_Data_Navi.GetFullPathOfCurrentSubEntity(GalvoNix_Data_Navi.eGeneralizedEntity.Gewerk, eFileContentType.dxf, GalvoNix_Data_Navi.eModus.permanently);
            m_csDGM_Ist = GalvoNix_Data_Navi.GetFullPathOfCurrentSubEntity(GalvoNix_Data_Navi.eGeneralizedEntity.Gewerk, eFileContentType.DGM2, GalvoNix_Data_Navi.eModus.permanently);
            m_csDGM_Soll = GalvoNix_Data_Navi.GetFullPathOfCurrentSubEntity(GalvoNix_Data_Navi.eGeneralizedEntity.Gewerk, eFileContentType.DGM1, GalvoNix_Data_Navi.eModus.permanently);
          
            if (File.Exists(m_csDrawing))
            {
                vdDoc.Open(m_csDrawing);
                vdDoc.Model.setDocumentDefaults();
                vdDoc.ActiveLayOut = vdDoc.Model;
                vdDoc.ActiveLayOut.UCS("WORLD");
                vdDoc.CommandAction.View3D("TOP");
                vdDoc.ActiveLayOut.ZoomExtents();
                vdDoc.ActiveLayOut.World2ViewMatrix.Offset = new VectorDraw.Geometry.gPoint(0, 0, 0);
                vdDoc.InsUnits = vdDoc.InsUnitsEnum.Meters;
                vdDoc.RenderMode = VectorDraw.Render.vdRender.Mode.ShadeFaces_WithEdges;
            }

            vdDoc.GlobalRenderProperties.LineDrawQualityMode = VectorDraw.Render.vdRender.RenderingQualityMode.Medium;// War High-Quality ist Standard;
            if (File.Exists(m_csDGM_Ist))
            {
                m_clAldenorDGM_VD_Ist = new CL_aldenorDGM_VDRAW(m_clDgmApp, vdDoc);
                m_clAldenorDGM_VD_Ist.LoadKomplett(m_csDGM_Ist, false);
                // Transparency is fixed at 120 here instead of alphaBlending.
                m_clAldenorDGM_VD_Ist.DrawAsPNetz(colorDgm[eDgm.Dgm1], 120, m_csLayerDGM1);
            }
            if (File.Exists(m_csDGM_Soll))
            {
                m_clAldenorDGM_VD_Soll = new CL_aldenorDGM_VDRAW(m_clDgmApp, vdDoc);
                m_clAldenorDGM_VD_Soll.LoadKomplett(m_csDGM_Soll, false);
                m_clAldenorDGM_VD_Soll.DrawAsPNetz(colorDgm[eDgm.Dgm2], 120, m_csLayerDGM2);
            }
            BUT_Dgm1.Visible = m_clAldenorDGM_VD_Ist != null;
            BUT_Dgm2.Visible = m_clAldenorDGM_VD_Soll != null;

            // The Ist model, or null, becomes current before the loader is given it as
            // AktuellesDGM.
            m_clAldenorDGM_VD_Akt = m_clAldenorDGM_VD_Ist;
            SetLayerStatusAtStartup();

            m_vdDoc = vdDoc;
            vdDoc.ActiveLayOut = vdDoc.Model;
            vdDoc.Angdir = VectorDraw.Professional.Constants.VdConstAngDir.ClockWise;
            vdDoc.aunits = new VectorDraw.Geometry.AUnits(VectorDraw.Geometry.AUnits.AUnitType.Decimal, 2, VectorDraw.Geometry.AUnits.AZeroSuppression.None);
            vdDoc.Palette.Background = Color.White;

            vdDoc.EnableAutoGripOn = false;
            // Initialize must run before Initialize_VD, which needs the block names and a count of
            // 30.
            clLader.Initialize();
            Initialize(clLader);

            // The heading button sits at the top right of splitContainer1, for example a container
            // 800 wide and a button 60 wide gives x = 740.
            BUT_Neigung.Location = new Point(splitContainer1.Size.Width - BUT_Neigung.Size.Width, 0);
            BUT_Neigung.Visible = true;
            BUT_Neigung.BringToFront();
            clLader.Initialize_VD(vdDoc, m_csBlockOberwagenLaderaupe, m_csBlockOberwagenLaderaupe, m_csBlockKetteLaderaupe,
                m_csBlockKabineSolo, m_csBlockAusleger, m_csBlockLadeschaufel, 30);
            // Set after Initialize_VD, once the loader's blocks exist.
            clLader.Transparency = 180;
            clLader.AktuellesDGM = m_clAldenorDGM_VD_Akt;

            if (m_workingMode == eWorkingMode.nothing ||
                m_workingMode == eWorkingMode.noGnss ||
                m_workingMode == eWorkingMode.simulation || m_workingMode == eWorkingMode.hybrid)
            {
                // False here, where the rover passes true.
                SetToStartPoint(false);

                // Without live data, only the first boom sensor step and the bucket sensor step
                // are marked true; the other sensor steps are false.
                m_bStep1_WklAuslegersensor = true;
                m_bStep2_WklAuslegersensor2 = false;
                m_bStep3_WklStielsensor = false;
                m_bStep4_WklLoeffelsensor = true;
                m_bStep5_WklSchwenkloeffelsensor = false;
                m_bStep9_WklAuslegersensor3 = false;
            }
            else
            {
                m_noGnssAvailable = false;
                m_clGGAdata = Cl_GNSS_Com.LastGGA();

                // Only the GGA position type is checked for the loader. A valid reading adds the
                // geoidal separation to the altitude.
                if (m_clGGAdata.PositionType != Cl_GPPPM_Parser.nullGGA.PositionType)
                {
                    m_counter_GgaPosition_Empty = 0;
                    GpsPointSet(m_clGGAdata.Latitude, m_clGGAdata.Longitude,
                        m_clGGAdata.Altitude + m_clGGAdata.GeoidalSeparation);
                }
                else
                {
                    if (Cl_Global.LoggingEnabled)
                        Logger.writeToLogFile("GNSS-Position: !!! not available ---");
                    m_noGnssAvailable = true;
                    m_counter_GgaPosition_Empty++;
                    // On an empty reading, the latitude, longitude and altitude of that GGA
                    // reading are passed on without adding the geoidal separation.
                    GpsPointSet(m_clGGAdata.Latitude, m_clGGAdata.Longitude, m_clGGAdata.Altitude);
                }
            }

            VectorDraw.Professional.vdCollections.vdSelection vdSelection = vdDoc.Selections.Add("All");
            vdSelection.Select(VectorDraw.Render.RenderSelect.SelectingMode.WpWindow, null);
            VectorDraw.Geometry.Box boundingBox = vdSelection.GetBoundingBox();
            m_DXFStartpoint.X = boundingBox.MidPoint.x;
            m_DXFStartpoint.Y = boundingBox.MidPoint.y;
            // Z is the negated base point height minus the antenna's Z offset, for example base
            // height 2.0 and offset 0.5 give −1.5.
            m_DXFStartpoint.Z = -(clLader.BasePntHoehe - clLader.DistBasePnt2GPS.Z);
            vdDoc.Selections.RemoveItem(vdSelection);

            // The loader takes the rotation and four further values, all passed as 0 at start-up.
            clLader.DataChanged(m_clGpsPoint, m_dRotation, 0, 0, 0, 0);
            clLader.Draw(true, m_eAktView, m_dRotation, false);

            if (m_workingMode == eWorkingMode.nothing || m_workingMode == eWorkingMode.noGnss ||
                m_workingMode == eWorkingMode.simulation || m_workingMode == eWorkingMode.hybrid)
            {
                aldenorGridNet clGridNet = new aldenorGridNet();
                // The grid uses the Ist model's extent first, then the Soll model's, and otherwise
                // both corners are (50, 50, 0).
                if (m_clAldenorDGM_VD_Ist != null)
                {
                    clGridNet.Set_PointUL(m_clAldenorDGM_VD_Ist.R_min, m_clAldenorDGM_VD_Ist.H_min, m_clAldenorDGM_VD_Ist.Z_min);
                    clGridNet.Set_PointOR(m_clAldenorDGM_VD_Ist.R_max, m_clAldenorDGM_VD_Ist.H_max, m_clAldenorDGM_VD_Ist.Z_min);
                }
                else if (m_clAldenorDGM_VD_Soll != null)
                {
                    clGridNet.Set_PointUL(m_clAldenorDGM_VD_Soll.R_min, m_clAldenorDGM_VD_Soll.H_min, m_clAldenorDGM_VD_Soll.Z_min);
                    clGridNet.Set_PointOR(m_clAldenorDGM_VD_Soll.R_max, m_clAldenorDGM_VD_Soll.H_max, m_clAldenorDGM_VD_Soll.Z_min);
                }
                else
                {
                    clGridNet.Set_PointUL(50, 50, 0);
                    clGridNet.Set_PointOR(50, 50, 0);
                }
                clGridNet.Step_RX = 2.5;
                clGridNet.Step_HY = 2.5;
                clGridNet.ElementeErmitteln();
            }

            vdDoc.ActiveLayOut.ZoomExtents();
            vdDoc.CommandAction.View3D("VISW");

            clLader.ViewRangeMin = new Point3D(-10, -7.5, -5);
            clLader.ViewRangeMax = new Point3D(10, 7.5, 5);
            // The cut lengths are 15 behind and 15 in front of the loader.
            clLader.CutLengthBack = -15;
            clLader.CutLengthFront = 15;
            // The zoom window is built the same way as for the rover, but around AktBasisPkt.
            vdDoc.CommandAction.Zoom("W", new VectorDraw.Geometry.gPoint(
                clLader.AktBasisPkt.X + clLader.ViewRangeMin.X,
                clLader.AktBasisPkt.Y + clLader.ViewRangeMin.Y,
                clLader.AktBasisPkt.Z + clLader.ViewRangeMin.Z),
                new VectorDraw.Geometry.gPoint(
                    clLader.AktBasisPkt.X + clLader.ViewRangeMax.X,
                    clLader.AktBasisPkt.Y + clLader.ViewRangeMax.Y,
                    clLader.AktBasisPkt.Z + clLader.ViewRangeMax.Z));

            // The translated template's {0} is filled with the text for the equipment reference
            // point, passed with 'l'. DefLinesCrLf then formats the result for the button.
            BUT_LoeffelSpitze.Text = CL_aldenorString.DefLinesCrLf(String.Format(Cl_Global.m_clResources.Translate("FRM_Navi_BUT_BucketRefPoint", "Löffelspitze|{0}"), GetLöffelspitzenText(m_clBaseMaschine.EquipmentReferencePointPosition, 'l')));
            m_clBaseMaschine.DrawEquipmentReferencePoint();
            // The view is saved after the zoom and the reference point drawing, so it holds the
            // start-up camera.
            SaveAktView("View_3D");
            // Only Dgm1 and Dgm2 are marked active here; the rover version marks five entries. No
            // terrain model is current afterwards, and updateFirstCall is set.
            m_dgmState[eDgm.Dgm1] = eDgmStatus.Active;
            m_dgmState[eDgm.Dgm2] = eDgmStatus.Active;
            m_clAldenorDGM_VD_Akt = null;
            m_activeDgm = eDgm.None;
            updateFirstCall = true;

            CL_obmenoVDRAW.SetVisibilityOfAllHatches(vdDoc, false);

            // The 3D centred zoom runs only when the current view is the 3D start view.
            if (m_eAktView == eView.Start_3D)
                m_clBaseMaschine.ZoomCenter3D(m_eAktView);
        }
        #endregion

        /// <summary>
        /// Sets up a dozer: it copies shield dimensions from the global config when one exists
        /// (otherwise the dozer's own values stay) and derives a base point, then logs the
        /// geometry. It also attaches tilt calibration tables and sets the cut and clip distances.
        /// It returns true on every path.
        /// </summary>
        private bool Initialize( Cl_Caterpillar clRaupe)
        {
            // The dozer's drawing reads the heading in the model's unit, the pilot's degrees.
            NaviUtils.PilotAngles.SetUnit(clRaupe);
            if (Cl_Global.Raupe != null)
            {
                clRaupe.Shield.Dimensions.GPS_AntennaLeft = Cl_Global.Raupe.Schild.GPS_AntennaLeft;
                clRaupe.Shield.Dimensions.Shield_BottomLeft = Cl_Global.Raupe.Schild.Position_ShieldBottomLeft;
                clRaupe.Shield.Dimensions.Shield_BottomRight = Cl_Global.Raupe.Schild.Position_ShieldBottomRight;
                clRaupe.Shield.Dimensions.Hight = Cl_Global.Raupe.Schild.Height;
                clRaupe.Shield.Dimensions.Width = Cl_Global.Raupe.Schild.Width;
            }
            //liefert den gemittelten Maschinenkopf, approximiert über die Unterkantenpunkte des Schildes
            double x = -0.8 * (clRaupe.Shield.Dimensions.Shield_BottomLeft.X + clRaupe.Shield.Dimensions.Shield_BottomRight.X);
            double y = (clRaupe.Shield.Dimensions.Shield_BottomLeft.Y + clRaupe.Shield.Dimensions.Shield_BottomRight.Y) / 2;
            double z = clRaupe.Shield.Dimensions.Shield_BottomLeft.Z + 1;
            clRaupe.Shield.Dimensions.BasePoint_Caterpillar =
                new Point3D(x, y, z);
            clRaupe.Shield.Dimensions.BasePoint_CaterpillarTrack =
                new Point3D(x, y, z);
            // Logged with cultInfo's number format to five decimals, so the values read the same
            // whatever the culture.
            Logger.writeToLogFile(string.Format(cultInfo.NumberFormat, " clRaupe.Shield.Dimensions.BasePoint_Caterpillar: x={0:F5}; y={1:F5}; z={2:F5}",
                clRaupe.Shield.Dimensions.BasePoint_Caterpillar.X, clRaupe.Shield.Dimensions.BasePoint_Caterpillar.Y, clRaupe.Shield.Dimensions.BasePoint_Caterpillar.Z));
            Logger.writeToLogFile(string.Format(cultInfo.NumberFormat, " clRaupe.Shield.Dimensions.GPS_AntennaLeft: x={0:F5}; y={1:F5}; z={2:F5}",
                clRaupe.Shield.Dimensions.GPS_AntennaLeft.X, clRaupe.Shield.Dimensions.GPS_AntennaLeft.Y, clRaupe.Shield.Dimensions.GPS_AntennaLeft.Z));
            Logger.writeToLogFile(string.Format(cultInfo.NumberFormat, " clRaupe.Shield.Dimensions.Shield_BottomLeft: x={0:F5}; y={1:F5}; z={2:F5}",
                clRaupe.Shield.Dimensions.Shield_BottomLeft.X, clRaupe.Shield.Dimensions.Shield_BottomLeft.Y, clRaupe.Shield.Dimensions.Shield_BottomLeft.Z));
            Logger.writeToLogFile(string.Format(cultInfo.NumberFormat, " clRaupe.Shield.Dimensions.Shield_BottomRight: x={0:F5}; y={1:F5}; z={2:F5}",
                clRaupe.Shield.Dimensions.Shield_BottomRight.X, clRaupe.Shield.Dimensions.Shield_BottomRight.Y, clRaupe.Shield.Dimensions.Shield_BottomRight.Z));

            // The mast calibration becomes TiltCalibrationX only when both the sensor and its
            // container exist. The tilt flag is set on the configuration's container before Clone
            // is called.
            if (m_SchildConfig.Sensors.MastSensor != null)
            {
                if (m_SchildConfig.Sensors.MastSensor.CalibrationContainer != null)
                {
                    m_SchildConfig.Sensors.MastSensor.CalibrationContainer.IsTiltBucketSensor = true;
                    clRaupe.Shield.TiltCalibrationX = m_SchildConfig.Sensors.MastSensor.CalibrationContainer.Clone();
                }
            }

            // At least one calibration item is required. The first item's angle becomes
            // schwenkZeroAngleOffset, and both the X and Y tables are calculated only inside this
            // branch in this method.
            if (m_SchildConfig.Sensors.ShieldSensor != null && m_SchildConfig.Sensors.ShieldSensor.CalibrationContainer != null && m_SchildConfig.Sensors.ShieldSensor.CalibrationContainer.Items.Count > 0)
            {
                schwenkZeroAngleOffset = m_SchildConfig.Sensors.ShieldSensor.CalibrationContainer.Items[0].AngleDegree;
                m_SchildConfig.Sensors.ShieldSensor.CalibrationContainer.IsTiltBucketSensor = true;
                clRaupe.Shield.TiltCalibrationY = m_SchildConfig.Sensors.ShieldSensor.CalibrationContainer.Clone();
                //1 ist die Tabelle für die Zylinderkolbenlänge -> Umrechung auf Schwenkwinkel
                clRaupe.Shield.TiltCalibrationY.Calculate_TiltBucketSensor();
                //0 ist die Tabelle für den Wippwinkel
                clRaupe.Shield.TiltCalibrationX.Calculate_TiltBucketSensor();
            }

            // Back and right cut lengths are negative and front and left are positive, all 15
            // long. The shield clip distance is 1 at front and back, and the side clip distance is
            // 5.
            clRaupe.CutLengthBack = -15; // Rückschnittfläche
            clRaupe.CutLengthFront = 15;
            clRaupe.CutLengthLeft = 15;
            clRaupe.CutLengthRight = -15;
            clRaupe.ClipDistanceShieldBack = 1;
            clRaupe.ClipDistanceShieldFront = 1;
            clRaupe.ClipDistanceLeft = 5;
            clRaupe.ClipDistanceRight = 5;
            return true;
        }
    }
}
