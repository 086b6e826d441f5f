/*
 * Prepares the navigation form's 3D scene and its start state for a Cl_Caterpillar. StartUp_OnLoad
 * first resets the document and resolves three file paths for the current Gewerk sub-entity: the
 * drawing, DGM1 (Ist) and DGM2 (Soll). It loads whichever of these files exist, draws the terrain
 * models and sets the document units and display. It then initializes the vehicle model, derives
 * an anchor point from the bounding box of everything drawn, sets the start position from the
 * start point or from the last GNSS message, and zooms to a window around the vehicle.
 * Test_FreeEquipment attaches a Cl_FreeEquipment to an excavator for the two free equipment types.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using aldenor.DGM;
using aldenor.DGM_VD;
using aldenor.GEO;
using aldenor.Tools;
using aldenor.VDRAW;
using garviLor;
using zendeNia.Global;
using zendeNia.GNSS;
using talreLia;
using obmeno.PaL.VDTools;
using GalvoNix;
using VectorDraw.Actions;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Render;
using obmeno.Util;

namespace garviLor
{
    public partial class FRM_Navi
    {
        /// <summary>
        /// The sections run in a fixed order: the anchor box needs the DGMs and vehicle blocks
        /// already drawn, and the final zoom needs the position set by DataChanged.
        /// </summary>
        private void StartUp_OnLoad(vdDocument vdDoc, Cl_Caterpillar clRaupe)
        {
            // Empties the document so nothing from an earlier drawing remains before loading.
            vdDoc.New();

            // A path whose file does not exist simply skips its section below, so startup still
            // works with any subset of the three files.
            m_csDrawing = GalvoNix_Data_Navi.GetFullPathOfCurrentSubEntity(GalvoNix_Data_Navi.eGeneralizedEntity.Gewerk,
                eFileContentType.dxf, GalvoNix_Data_Navi.eModus.permanently);

            m_csDGM_Ist = GalvoNix_Data_Navi.GetFullPathOfCurrentSubEntity(GalvoNix_Data_Navi.eGeneralizedEntity.Gewerk,
                eFileContentType.DGM1, GalvoNix_Data_Navi.eModus.permanently);

            m_csDGM_Soll = GalvoNix_Data_Navi.GetFullPathOfCurrentSubEntity(GalvoNix_Data_Navi.eGeneralizedEntity.Gewerk,
                eFileContentType.DGM2, GalvoNix_Data_Navi.eModus.permanently);

            BUT_Loeffel.Enabled = false;

            #region DXF-File laden / Erstellen

            // Without a drawing file the document stays empty after New and gets none of the UCS,
            // top view or unit settings in this block.
            if (File.Exists(m_csDrawing))
            {
                vdDoc.Open(m_csDrawing);
                vdDoc.Model.setDocumentDefaults();

                //Reihenfolge der Settings nicht ändern sonst gibt es Problem mit der perspektivischen Darstellungen Rendermode!
                vdDoc.ActiveLayOut = vdDoc.Model;
                vdDoc.ActiveLayOut.UCS("WORLD");
                vdDoc.CommandAction.View3D("TOP");

                vdDoc.ActiveLayOut.ZoomExtents();
                vdDoc.ActiveLayOut.World2ViewMatrix.Offset = new gPoint();

                vdDoc.InsUnits = vdDocument.InsUnitsEnum.meter;
                vdDoc.RenderMode = vdRender.Mode.HIDDENLINERASTER;
            }

            // This runs whether or not a drawing was loaded.
            vdDoc.GlobalRenderProperties.LineDrawQualityMode = vdRender.RenderingQualityMode.HighQuality;
            int iColorIndex = 0;

            if (File.Exists(m_csDGM_Ist))
            {
                // Each terrain model gets its own wrapper on the same document and its own layer.
                // The system colour is turned into a palette index for CurrentColorIndex, while
                // DrawAsPNetz is given the colour itself.
                m_clAldenorDGM_VD_Ist = new CL_aldenorDGM_VDRAW(m_clDgmApp, vdDoc);
                m_clAldenorDGM_VD_Ist.LoadKomplett(m_csDGM_Ist);
                iColorIndex = CL_aldenorVDRAW.SysColorToColorIndex(vdDoc, colorDgm[eDgm.Dgm1]);
                m_clAldenorDGM_VD_Ist.CurrentColorIndex = iColorIndex;
                m_clAldenorDGM_VD_Ist.DrawAsPNetz(colorDgm[eDgm.Dgm1], (byte)alphaBlending, m_csLayerDGM1);
                m_dgmPresent[eDgm.Dgm1] = true;
            }

            if (File.Exists(m_csDGM_Soll))
            {
                m_clAldenorDGM_VD_Soll = new CL_aldenorDGM_VDRAW(m_clDgmApp, vdDoc);
                m_clAldenorDGM_VD_Soll.LoadKomplett(m_csDGM_Soll);
                iColorIndex = CL_aldenorVDRAW.SysColorToColorIndex(vdDoc, colorDgm[eDgm.Dgm2]);
                m_clAldenorDGM_VD_Soll.CurrentColorIndex = iColorIndex;
                m_clAldenorDGM_VD_Soll.DrawAsPNetz(colorDgm[eDgm.Dgm2], (byte)alphaBlending, m_csLayerDGM2);
                m_dgmPresent[eDgm.Dgm2] = true;
            }

            // bothDgmsSet is only ever set to true here, never back to false.
            if (m_dgmPresent[eDgm.Dgm1] && m_dgmPresent[eDgm.Dgm2]) bothDgmsSet = true;
            BUT_Dgm1.Visible = m_clAldenorDGM_VD_Ist != null;
            BUT_Dgm2.Visible = m_clAldenorDGM_VD_Soll != null;
            // At this point the active model is the Ist model, or null if DGM1 is missing. It is
            // handed to the vehicle further down and cleared again at the end of this method.
            m_clAldenorDGM_VD_Akt = m_clAldenorDGM_VD_Ist;
            SetLayerStatusAtStartup();


            vdDoc.ActiveLayOut = vdDoc.Model;
            vdDoc.Angdir = VectorDraw.Professional.Constants.VdConstAngDir.Clockwise;
            // Angles are measured clockwise and shown in gradians with two decimals.
            vdDoc.aunits = new AUnits(AUnits.AUnitType.Units_Gradians, 2, AUnits.AZeroSuppression.Standard);
            vdDoc.Palette.Background = Color.White;
            vdDoc.EnableAutoGripOn = false;

            m_vdDoc = vdDoc;

            #endregion

            #region Fahrzeugmodell (DXF) erzeugen

            //Reihenfolge der Initialisierung muss eingehalten werden.!
            clRaupe.Initialize();
            Initialize(clRaupe);
            clRaupe.Shield.Dimensions.Calibration();

            //Neigungsbalken rechts oben platzieren
            BUT_Neigung.Location = new Point(splitContainer1.Size.Width - BUT_Neigung.Size.Width, 0);
            BUT_Neigung.Visible = true;
            BUT_Neigung.BringToFront();

            clRaupe.Initialize_VD(vdDoc, m_csBlockOberwagenRaupe, m_csBlockKetteRaupe, m_csBlockSchild, 30);
            clRaupe.Transparency = 180; //Dürfte reichen da CL_Raupe die Transparency für seine Unterstrukturen übernimmt
            // Receives the Ist model or null, since the active model was set from the Ist model
            // above.
            clRaupe.AktuellesDGM = m_clAldenorDGM_VD_Akt;

            #endregion

            #region Anchorpoint bestimmen

            // The midpoint of the bounding box over all entities, including the DGM meshes and
            // vehicle blocks drawn above, becomes the X/Y anchor.
            vdSelection vdSelSet1 = vdDoc.Selections.Add("All");
            vdSelSet1.Select(RenderSelect.SelectingMode.vdAll, null);
            Box box = vdSelSet1.GetBoundingBox();
            m_DXFStartpoint.X = box.MidPoint.x;
            m_DXFStartpoint.Y = box.MidPoint.y;

            //DXF-Anchorpoint höher legen falls Raupe, da auf Kette gerechnet wird (ist aber auch kME)
            m_DXFStartpoint.Z = 0 - (m_bShowRaupe ? m_clRaupe.Shield.GPS_Height : m_clBagger.BasePntHoehe - m_clBagger.DistBasePnt2GPS.Z);
            // Removes the temporary selection so it does not stay in the document's collection.
            vdDoc.Selections.RemoveItem(vdSelSet1);

            #endregion

            #region Neigungsdefinition / GNSS-Empfangsdaten setzen

            //noSensors or no Gnss includes hybridWorkOnNonAuthorizedSite given:
            if (m_workingMode != eWorkingMode.noSensors && m_workingMode != eWorkingMode.all)
            {
                // In these modes no GNSS is read: the position comes from the start point and
                // every sensor step flag is cleared.
                m_NeigungDefined = true;
                SetToStartPoint(false);

                m_bStep1_WklAuslegersensor = false;
                m_bStep2_WklAuslegersensor2 = false;
                m_bStep3_WklStielsensor = false;
                m_bStep4_WklLoeffelsensor = false;
                m_bStep5_WklSchwenkloeffelsensor = false;
                m_bStep9_WklAuslegersensor3 = false;
            }
            else
            {
                // The flag is reset before each check, so it only reflects the current message.
                m_noGnssAvailable = false;
                m_clGGAdata = Cl_GNSS_Com.LastGGA();

                // With GLONASS_with_Korrvers the GMP grid values (Hochwert, Rechtswert) are used.
                // Otherwise the GGA latitude and longitude are used, and GeoidalSeparation is
                // added to the altitude.
                if (m_locType == OBMENO_Transformation.eLocType.GLONASS_with_Korrvers)
                {
                    m_clGMPdata = Cl_GNSS_Com.LastGMP();

                    // A message counts as valid only when it differs from the parser's null
                    // placeholder. Here both GGA and GMP must be valid.
                    if (m_clGGAdata.PositionType != Cl_GPPPM_Parser.nullGGA.PositionType &&
                        m_clGMPdata.Hochwert != Cl_GPPPM_Parser.nullGMP.Hochwert)
                    {
                        m_counter_GgaPosition_Empty = 0;
                        GpsPointSet(m_clGMPdata.Hochwert, m_clGMPdata.Rechtswert, m_clGMPdata.Altitude);
                    }
                    else
                    {
                        if (Cl_Global.LoggingEnabled)
                            Logger.writeToLogFile("GNSS-Position: !!! not available ---");

                        m_noGnssAvailable = true;
                        m_counter_GgaPosition_Empty++;
                        // On failure the point is still set from the message values, and the
                        // empty-position counter grows by one.
                        GpsPointSet(m_clGMPdata.Hochwert, m_clGMPdata.Rechtswert, m_clGMPdata.Altitude);
                    }
                }
                else
                {
                    if (m_clGGAdata.PositionType != Cl_GPPPM_Parser.nullGGA.PositionType)
                    {
                        m_counter_GgaPosition_Empty = 0;
                        GpsPointSet(m_clGGAdata.Latitude, m_clGGAdata.Longitude, m_clGGAdata.Altitude + m_clGGAdata.GeoidalSeparation);
                    }
                    else
                    {
                        if (Cl_Global.LoggingEnabled)
                            Logger.writeToLogFile("GNSS-Position: !!! not available ---");

                        m_noGnssAvailable = true;
                        m_counter_GgaPosition_Empty++;
                        // This fallback passes the GGA altitude without the geoidal separation.
                        GpsPointSet(m_clGGAdata.Latitude, m_clGGAdata.Longitude, m_clGGAdata.Altitude);
                    }
                }
            }


            // Feeds the chosen GPS point and m_dRotation into the vehicle model before its first
            // draw, which the final zoom relies on through AktBasisPkt.
            clRaupe.DataChanged(m_clGpsPoint, m_dRotation, 0, 0);
            clRaupe.Draw(true, m_eAktView, m_dRotation, false);
            #endregion

            #region GridNet-Vektor-Objekt erstellen

            if (m_workingMode == 0 ||
                m_workingMode == eWorkingMode.noGnss ||
                m_workingMode == eWorkingMode.nothing ||
                m_workingMode == eWorkingMode.hybrid)
            {
                // The grid extent comes from the Ist model, else from the Soll model, else a
                // single point at (50, 50, 0). Both corners use Z_min, so the grid lies flat at
                // the model's lowest height.
                var clGridNet = new aldenorGridNet();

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
                else //Default
                {
                    clGridNet.Set_PointUL(50, 50, 0);
                    clGridNet.Set_PointOR(50, 50, 0);
                }

                // Uses a 2.5 spacing in both directions.
                clGridNet.Step_RX = 2.5;
                clGridNet.Step_HY = 2.5;
                clGridNet.ElementeErmitteln();
            }

            #endregion
            vdDoc.ActiveLayOut.ZoomExtents();
            vdDoc.CommandAction.View3D("VISW");
            clRaupe.ViewRangeMin = new Point3D(-10, -7.5, -5);
            clRaupe.ViewRangeMax = new Point3D(10, 7.5, 5);
            clRaupe.CutLengthBack = -15;
            clRaupe.CutLengthFront = 15;
            // Zooms a window around the vehicle base point using ViewRangeMin and ViewRangeMax.
            // For example, a base point of (1000, 2000, 300) gives the corners (990, 1992.5, 295)
            // and (1010, 2007.5, 305).
            vdDoc.CommandAction.Zoom("W",
                new gPoint(clRaupe.AktBasisPkt.X + clRaupe.ViewRangeMin.X, clRaupe.AktBasisPkt.Y + clRaupe.ViewRangeMin.Y, clRaupe.AktBasisPkt.Z + clRaupe.ViewRangeMin.Z),
                new gPoint(clRaupe.AktBasisPkt.X + clRaupe.ViewRangeMax.X, clRaupe.AktBasisPkt.Y + clRaupe.ViewRangeMax.Y, clRaupe.AktBasisPkt.Z + clRaupe.ViewRangeMax.Z));


            // Fills the translated format's {0} with the bucket reference point text, using the
            // form's culture number format.
            BUT_LoeffelSpitze.Text = CL_aldenorString.DefLinesCrLf(
                    string.Format(cultInfo.NumberFormat, Cl_Global.m_clResources.Translate("FRM_Navi_BUT_BucketRefPoint", "Löffelspitze|{0}"), 
                    GetLöffelspitzenText(m_clBaseMaschine.EquipmentReferencePointPosition, 'l')));

            m_clBaseMaschine.DrawEquipmentReferencePoint();
            // Saves the view only after the camera window above is set, so the stored view holds
            // that window.
            SaveAktView("View_3D");
            // After startup the terrain models stay loaded but none is active, and the vehicle
            // keeps the model reference it was given earlier.
            m_dgmState[eDgm.Dgm1] = eDgmStatus.Inactive;
            m_dgmState[eDgm.Dgm2] = eDgmStatus.Inactive;
            m_clAldenorDGM_VD_Akt = null;
            m_activeDgm = eDgm.None;
            updateFirstCall = true;
            CL_obmenoVDRAW.SetVisibilityOfAllHatches(vdDoc, false);
            // Only the Start_3D view gets an extra recentre on the machine.
            if (m_eAktView == eView.Start_3D)
                m_clBaseMaschine.ZoomCenter3D(m_eAktView);
        }

        /// <summary>
        /// Weist dem Bagger bei freiem Equipment (13m / 17,5m) ein Cl_FreeEquipment zu
        /// </summary>
        private void Test_FreeEquipment(Cl_Excavator clBagger, eEquipmentType _eEquipmentType)
        {
            // Any other equipment type leaves the excavator's FreeEquipment unchanged.
            if (_eEquipmentType != eEquipmentType.Cube &&
                _eEquipmentType != eEquipmentType.Cylinder) return;
            var clFreeEquipment = new Cl_FreeEquipment {EquipmentType = _eEquipmentType};
            clBagger.FreeEquipment = clFreeEquipment;
        }
    }
}
