/*
 * Moves offset settings between the session and the offset parameters, turns a rotation sensor
 * reading into an angle, runs the coordinate-system dialog once a GPS fix exists, and maps dialog
 * enums onto transformation enums. SetToStartPoint places the rover or machine antenna
 * (m_clGpsPoint) on a start point taken from the actual DGM, else the target DGM, else from loaded
 * points, lines, stake-out or fix points or the DXF start point. When the DGM centre has no
 * height, dgmMidPoint calls dgmPointSearch to scan along X for the edge of the triangle net. The
 * point and line info dialogs write edited descriptions back through m_allPointsAndLines and clear
 * the drawing selection afterwards. Crossed-DGM points are recorded for grass, and for water when
 * they come within 5 cm.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;

using aldenor.DGM;
using aldenor.DGM_VD;
using aldenor.GEO;
using aldenor.Tools;
using aldenor.VDRAW;

using OBMENOLizenz;


using obmeno.CoPilot;
using obmeno.PaL;
using obmeno.Plan;


using OBMENOTastatur;

using GalvoNix;
using OBMENO_Transformation;

using talreLia;

using GalroRio;

using Navi40CoreInterfaces;

using System.Xml.XPath;
using VectorDraw.Actions;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;

using log4net;
using MathNet.Numerics.Integration;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using System.Windows.Automation;
using Global = zendeNia.Global;
using Language = aldenor.Language;



namespace garviLor
{
    /// <summary>
    /// Navigationsbandel-Anzeige
    /// </summary>
    public partial class FRM_Navi : TFRM_BandeU, jaltaVan.IHandles_Buttons
    {

        /// <summary>
        /// Copies side, layer, horizontal and vertical distance and height offset from the session
        /// into the offset parameters; the colour is always forced to the "red" entry of m_VdColor,
        /// and nothing changes when no session settings exist.
        /// </summary>
        private void SetSessionDistanceOffsets()
        {
            if (m_SessionSettings!=null)
            {
                m_clOffsetParameter.m_bDoLinksVomPolygon = m_SessionSettings.LeftSide;
                m_clOffsetParameter.m_csLayer = m_SessionSettings.Layer;
                m_clOffsetParameter.m_dHorizDist = m_SessionSettings.Hdist;
                m_clOffsetParameter.m_dVertDist = m_SessionSettings.Vdist;
                m_clOffsetParameter.m_nColorIndex = m_VdColor["red"];
                m_HoehenOffset = m_SessionSettings.HoehenOffset;
            }
        }

        /// <summary>
        /// Writes the same values back into the global workspace's SessionSettings, not into
        /// m_SessionSettings; the colour is not stored. Both the local session and the workspace
        /// must exist, otherwise nothing is written.
        /// </summary>
        private void SaveSessionDistanceOffsets()
        {
            if(m_SessionSettings!=null&&Global.Cl_Global.Workspace!=null)
            {
                Global.Cl_Global.Workspace.SessionSettings.LeftSide=m_clOffsetParameter.m_bDoLinksVomPolygon;
                Global.Cl_Global.Workspace.SessionSettings.Layer=m_clOffsetParameter.m_csLayer;
                Global.Cl_Global.Workspace.SessionSettings.Hdist=m_clOffsetParameter.m_dHorizDist;
                Global.Cl_Global.Workspace.SessionSettings.Vdist=m_clOffsetParameter.m_dVertDist;
                Global.Cl_Global.Workspace.SessionSettings.HoehenOffset=m_HoehenOffset;
            }
        }


        /// <summary>
        /// Convert the sensor value (voltage) to the corresponding angle.
        /// </summary>
        private double ConvertVoltageToAngle(double sensorValue)
        {
            // Readings above 279 or below 3 return 400, a value that lies outside both output
            // ranges below and so marks an invalid reading.
            if (sensorValue > 279 || sensorValue < 3)
                return 400;
            // Example: a reading of 142 becomes 142 * 100 - 280 = 13920, and 13920 * 360 / 27900 =
            // 179.61 degrees.
            sensorValue = (double)sensorValue * 100 - 280; //normalize sensor value: 0 bis 27900

            double angle = sensorValue * 360.0; //360° = 27900 -> Drehwinkel berechnen
            angle = angle / (27900.0);

            // In hybrid mode the angle is negated, so a reading of 142 gives -179.61; the valid
            // input range 3..279 maps to about -0.26..-356.39.
            if (m_workingMode == eWorkingMode.hybrid)
            {
                return -1 * Math.Round(angle, 2);   //hybrid -> kumuliertes gon
            }
            else
            {
                // In the other modes the same reading of 142 gives 179.61 - 180 = -0.39, and the
                // valid range maps to about -179.74..176.39.
                angle -= 180;                        //strebig&wellig -> offset von -180Grad -> angle from  -180 to 180 Grad
                return Math.Round(angle, 2);
            }
        }
            

        /// <summary>
        /// Bereite ein NULL-Messfenster vor
        /// </summary>
        private void Command_NoLoc()
        {
            #region take GPS position as Startpoint

            // A NaN latitude means there is no GPS position yet; the localisation-in-progress flag
            // is cleared so a later call can try again.
            if (double.IsNaN(m_clGGAdata.Latitude))
            {
                LocInProzess = false;   //hier nochmal das kennzeichen rücksetzen
                return;
            }
            // The dialog is only built and shown while no frame exists; after a confirmed dialog
            // the closed frame stays referenced, so later calls do nothing.
            if (m_clFrame_NoLoc == null)
            {
                #region Frame initialisieren
                LizenzStatus lizStatus = Lizenz.WelcheLizenz(LizenzProdukte.OBMENO_Navi, "1.0.0.0");
                bool lizStatus2 = false;
                if (Global.Cl_Global.UserConfig.LizenzServer)
                {
                    lizStatus2 = (obmeno.LizenzServer.Model.LizenzServer_Model.Instance.Check_Lizenz(obmeno.LizenzServer.Model.eProgram.OBMENO_Navi, new Version(1, 0, 0, 0), (Language.eAldenorLanguage)Enum.Parse(typeof(Language.eAldenorLanguage), Global.Cl_Global.LanguageSetting.ActualLanguage)));
                }
                else
                {
                    lizStatus = Lizenz.WelcheLizenz(LizenzProdukte.OBMENO_Navi, "1.0.0.0");
                    switch (lizStatus)
                    {
                        case LizenzStatus.Channel4:
                        case LizenzStatus.Lizenzdatei:
                            lizStatus2 = false;
                            break;
                        case LizenzStatus.EvalRestday:
                        case LizenzStatus.Missing:
                            lizStatus2 = true;
                            break;
                    }
                }
                m_clFrame_NoLoc = new FRM_NoLo_2022("OBMENO-NAVI",
                    (Language.eAldenorLanguage)Enum.Parse(typeof(Language.eAldenorLanguage), Global.Cl_Global.LanguageSetting.ActualLanguage));
                //Transformationsschiene-Presets: Transformationszonennummer berechnen 
                Point3D GPSInDegree = ConvertToDegrees(m_clGGAdata.Latitude, m_clGGAdata.Longitude, m_clGGAdata.Altitude);
                // The zone preset comes from the current GPS latitude and longitude after
                // conversion to degrees, so the dialog opens on the zone where the receiver is.
                m_clFrame_NoLoc.SetZone = Transformations.KarneyVeness.GetZoneKV(GPSInDegree.X, GPSInDegree.Y);

                #endregion

                // Only on a confirmed dialog is the chosen system evaluated; Gauss-Krüger without
                // zone, Lambert and UTM combined with GPS heights trigger the height pickup in the
                // sidebar.
                if (m_clFrame_NoLoc.ShowDialog().Value)
                {
                switch (m_clFrame_NoLoc.LocMode)
                {
                    case eKoordinatsystem.koord_gk_WithoutZone:
                    case eKoordinatsystem.koord_lambert:
                    case eKoordinatsystem.koord_utm:
                        if (m_clFrame_NoLoc.HeightMode == eHöhensystem.height_gps)
                        {
                            Sidebar_Hoehenabnahme(string.Empty, false, double.NaN);
                        }
                            break;
                }

                    m_clFrame_NoLoc.Close();

                }
                else
                {
                    // On cancel the reference is dropped so the next call creates a new dialog,
                    // and the form itself closes.
                    m_clFrame_NoLoc = null; //hält einmal die Referenz auf, dann neu instanzieren und vor einer Neuinstanzierung das alte Form freigeben!
                    Close();
                }
            }
            #endregion
        }

        /// <summary>
        /// Convert eKoordinatsystem Lots Setting to Transformation Location Type
        /// </summary>
        private eLocType ConverteLocType(eKoordinatsystem _eLocMode, bool WithZone)
        {
            // Gauss-Krüger without zone becomes the zoned variant when WithZone is true; every
            // coordinate system not listed maps to koord_undefinded.
            switch (_eLocMode)
            {
                case eKoordinatsystem.koord_lambert:
                    return eLocType.koord_lambert;
                case eKoordinatsystem.koord_utm:
                    return eLocType.koord_utm;
                case eKoordinatsystem.koord_gk_WithoutZone:
                    if (WithZone) return eLocType.koord_gk_Zone; else return eLocType.koord_gk_WithoutZone;
                default:
                    return eLocType.koord_undefinded;
            }
        }


        /// <summary>
        /// Convert eHöhensystem Lots Setting to HeightMode
        /// </summary>
        private eHeightMode ConverteHeightMode(eHöhensystem _eHeightMode)
        {
            // Only DGM and GPS heights have a counterpart; any other height system yields
            // heightUndefinded.
            switch (_eHeightMode)
            {
                case eHöhensystem.height_dgm:
                    return eHeightMode.heightDgm;
                case eHöhensystem.height_gps:
                    return eHeightMode.heightGPS;
            }
            return eHeightMode.heightUndefinded;
        }


        /// <summary>
        /// Setzt Rover / Maschine in den StartPoint und setzt dabei die Höhe auf die DGM Höhe (bzw. bei Rover auf 0.0m)
        /// </summary>
        private void SetToStartPoint(bool isRover)
        {
            // The triangle index starts at -1 and is passed by ref, so InterpolPktHoehe and the
            // midpoint search can carry the triangle found between calls; pkt stays at (0,0,0)
            // when no branch assigns it.
            int triangle = -1;
            Point3D pkt = new Point3D(0.0, 0.0, 0.0);
            // The actual DGM takes priority over the target DGM. In hybrid mode on a site named
            // "damitz" (any case) the bounding-box centre is skipped and the search starts at X =
            // 0, Y = 0.
            if (m_clAldenorDGM_VD_Ist != null)
            {
                if (m_workingMode != eWorkingMode.hybrid ||
                   (m_workingMode == eWorkingMode.hybrid && !m_currBaustelle.Name.ToLower().Equals("damitz")))
                {
                    // Bounding-box centre, e.g. R_min 1000 and R_max 1200 give X = 1100.
                    pkt.X = (m_clAldenorDGM_VD_Ist.R_min + m_clAldenorDGM_VD_Ist.R_max) * 0.5;
                    pkt.Y = (m_clAldenorDGM_VD_Ist.H_min + m_clAldenorDGM_VD_Ist.H_max) * 0.5;
                }
                // If the centre lies outside every triangle (a gap or a concave net), dgmMidPoint
                // scans along X for triangles and the height is interpolated again at the new X;
                // in hybrid mode with Lambert coordinates the point is left as is.
                if (!m_clAldenorDGM_VD_Ist.InterpolPktHoehe(pkt, ref triangle))
                {
                    if (m_workingMode != eWorkingMode.hybrid ||
                        (m_workingMode == eWorkingMode.hybrid && m_clTranformation.GetLocType() != eLocType.koord_lambert))
                    {
                        dgmMidPoint(m_clAldenorDGM_VD_Ist, ref triangle, ref pkt);
                        m_clAldenorDGM_VD_Ist.InterpolPktHoehe(pkt, ref triangle);
                    }
                }
            }
            else if (m_clAldenorDGM_VD_Soll != null)
            {
                // Same procedure as for the actual DGM, applied to the target DGM when no actual
                // DGM is loaded.
                if (m_workingMode != eWorkingMode.hybrid ||
                   (m_workingMode == eWorkingMode.hybrid && !m_currBaustelle.Name.ToLower().Equals("damitz")))
                {
                    pkt.X = (m_clAldenorDGM_VD_Soll.R_min + m_clAldenorDGM_VD_Soll.R_max) * 0.5;
                    pkt.Y = (m_clAldenorDGM_VD_Soll.H_min + m_clAldenorDGM_VD_Soll.H_max) * 0.5;
                }
                if (!m_clAldenorDGM_VD_Soll.InterpolPktHoehe(pkt, ref triangle))
                {
                    if (m_workingMode != eWorkingMode.hybrid ||
                        (m_workingMode == eWorkingMode.hybrid && m_clTranformation.GetLocType() != eLocType.koord_lambert))
                    {
                        dgmMidPoint(m_clAldenorDGM_VD_Soll, ref triangle, ref pkt);
                        m_clAldenorDGM_VD_Soll.InterpolPktHoehe(pkt, ref triangle);
                    }
                }
            }
            else
            {/* kein DGM gefunden, ermittle den Mttelpunkt aus dem Polygonzug zwischen P 1 und P 2
              * bzw. bei einem Punkt den Koordinaten des Punkts um 2 Meter in X und Y versetzt,
              * falls das nicht geht dann Fallback mit dem DXF-Startpunkt (immer im Notfall!)
              */
                if (m_workingMode == eWorkingMode.hybrid || m_workingMode == eWorkingMode.noGnss || m_workingMode == eWorkingMode.joystick)
                {
                    // Without any DGM a fallback start point is computed only in hybrid, noGnss
                    // and joystick modes; in every other mode pkt stays at the origin with height
                    // 0.
                    if (m_allPointsAndLines != null && (m_allPointsAndLines.Points.PointEntries.Count > 0 || m_allPointsAndLines.Lines.LineEntries.Count > 0))
                    {
                        if (m_allPointsAndLines.Points.PointEntries.Count > 0)
                        {
                            // With two or more points, the first two in the dictionary's
                            // enumeration order are averaged and the result is moved 2 m in X and
                            // Y, so the machine does not sit exactly on a design point.
                            if (m_allPointsAndLines.Points.PointEntries.Count >= 2)
                            {
                                int ind = 0;
                                CL_obmenoPoint[] actPoints = new CL_obmenoPoint[2];
                                foreach (KeyValuePair<int, CL_obmenoPoint> item in m_allPointsAndLines.Points.PointEntries)
                                {
                                    actPoints[ind] = item.Value;
                                    ind++;
                                    if (ind == 2) break;
                                }
                                pkt.X = (actPoints[0].obmenoPoint.X + actPoints[1].obmenoPoint.X) / 2.0 + 2.0;
                                pkt.Y = (actPoints[0].obmenoPoint.Y + actPoints[1].obmenoPoint.Y) / 2.0 + 2.0;
                                pkt.Z = (actPoints[0].obmenoPoint.Z + actPoints[1].obmenoPoint.Z) / 2.0;
                                // For Lambert and both Munich height types the vertical
                                // translation at the new XY is added here; the subtraction after
                                // this whole chain removes it again, so the point height stays
                                // unchanged for these cases.
                                if (m_clTranformation.GetLocType() == eLocType.koord_lambert ||
                                    m_clTranformation.GetLocType() == eLocType.heightMunichOrtho ||
                                    m_clTranformation.GetLocType() == eLocType.heightMunichOneStep)
                                    pkt.Z += m_clTranformation.GetVtranslation(pkt.X, pkt.Y);
                            }
                            else
                            {
                                // A single point is used directly, again shifted 2 m in X and Y.
                                KeyValuePair<int, CL_obmenoPoint> actPoint = m_allPointsAndLines.Points.PointEntries.FirstOrDefault();
                                pkt.X = actPoint.Value.obmenoPoint.X + 2.0;
                                pkt.Y = actPoint.Value.obmenoPoint.Y + 2.0;
                                pkt.Z = actPoint.Value.obmenoPoint.Z;
                                if (m_clTranformation.GetLocType() == eLocType.koord_lambert ||
                                   m_clTranformation.GetLocType() == eLocType.heightMunichOrtho ||
                                   m_clTranformation.GetLocType() == eLocType.heightMunichOneStep)
                                    pkt.Z += m_clTranformation.GetVtranslation(pkt.X, pkt.Y);
                            }
                        }
                        else
                        {
                            // Only reached when there are no points but at least one line, so the
                            // first line entry always exists.
                            KeyValuePair<int, CL_obmenoLine> item = m_allPointsAndLines.Lines.LineEntries.FirstOrDefault();
                            CL_obmenoLine actLine = (CL_obmenoLine)item.Value;
                            // A polyline with at least two vertices uses the midpoint of its first
                            // two vertices; otherwise the first and last control points are
                            // averaged.
                            if (actLine.Polyline.Count > 1)
                            {
                                Point3D pkt1 = actLine.Polyline.ElementAt(0);
                                Point3D pkt2 = actLine.Polyline.ElementAt(1);
                                pkt.X = (pkt1.X + pkt2.X) / 2.0 + 2.0;
                                pkt.Y = (pkt1.Y + pkt2.Y) / 2.0 + 2.0;
                                pkt.Z = (pkt1.Z + pkt2.Z) / 2.0;
                                if (m_clTranformation.GetLocType() == eLocType.koord_lambert ||
                                    m_clTranformation.GetLocType() == eLocType.heightMunichOrtho ||
                                    m_clTranformation.GetLocType() == eLocType.heightMunichOneStep)
                                    pkt.Z += m_clTranformation.GetVtranslation(pkt.X, pkt.Y);
                            }
                            else if (actLine.ControlPoints.PointEntries != null && actLine.ControlPoints.PointEntries.Count != 0)
                            {
                                KeyValuePair<int, CL_obmenoPoint> act1 = actLine.ControlPoints.PointEntries.FirstOrDefault();
                                KeyValuePair<int, CL_obmenoPoint> act2 = actLine.ControlPoints.PointEntries.Last();
                                pkt.X = (act1.Value.obmenoPoint.X + act2.Value.obmenoPoint.X) / 2.0 + 2.0;
                                pkt.Y = (act1.Value.obmenoPoint.Y + act2.Value.obmenoPoint.Y) / 2.0 + 2.0;
                                pkt.Z = (act1.Value.obmenoPoint.Z + act2.Value.obmenoPoint.Z) / 2.0;
                                if (m_clTranformation.GetLocType() == eLocType.koord_lambert ||
                                   m_clTranformation.GetLocType() == eLocType.heightMunichOrtho ||
                                   m_clTranformation.GetLocType() == eLocType.heightMunichOneStep)
                                    pkt.Z += m_clTranformation.GetVtranslation(pkt.X, pkt.Y);
                            }
                            else
                            {
                                // A line with neither vertices nor control points falls back to
                                // the actual DGM box centre, or to (0,0); Z stays 0 in both cases.
                                if (m_clAldenorDGM_VD_Ist != null)
                                {
                                    pkt.X = (m_clAldenorDGM_VD_Ist.R_min + m_clAldenorDGM_VD_Ist.R_max) * 0.5;
                                    pkt.Y = (m_clAldenorDGM_VD_Ist.H_min + m_clAldenorDGM_VD_Ist.H_max) * 0.5;
                                }
                                else
                                {
                                    pkt.X = 0.0;
                                    pkt.Y = 0.0;
                                }
                            }
                        }
                    }
                    else if (m_allFixAndStakeOutPoints != null && m_allFixAndStakeOutPoints.StakeOutPoints.PointEntries.Count > 0)
                    {
                        // Up to two stake-out points are collected; with only one, it is used for
                        // both so that averaging returns that point.
                        int ind = 0;
                        CL_obmenoPoint[] actPoints = new CL_obmenoPoint[2];
                        foreach (KeyValuePair<int, CL_obmenoPoint> item in m_allFixAndStakeOutPoints.StakeOutPoints.PointEntries)
                        {
                            actPoints[ind] = item.Value;
                            ind++;
                            if (ind == 2) break;
                        }
                        if (actPoints[1] == null)
                            actPoints[1] = actPoints[0];
                        pkt.X = (actPoints[0].obmenoPoint.X + actPoints[1].obmenoPoint.X) / 2.0 + 2.0;
                        pkt.Y = (actPoints[0].obmenoPoint.Y + actPoints[1].obmenoPoint.Y) / 2.0 + 2.0;
                        pkt.Z = (actPoints[0].obmenoPoint.Z + actPoints[1].obmenoPoint.Z) / 2.0;
                        if (m_clTranformation.GetLocType() == eLocType.koord_lambert ||
                            m_clTranformation.GetLocType() == eLocType.heightMunichOrtho ||
                            m_clTranformation.GetLocType() == eLocType.heightMunichOneStep)
                            pkt.Z += m_clTranformation.GetVtranslation(pkt.X, pkt.Y);
                    }
                    else if (m_allFixAndStakeOutPoints != null && m_allFixAndStakeOutPoints.FixPoints.PointEntries.Count > 0)
                    {
                        // Up to two fix points are collected, but only the first one is used for
                        // the start position.
                        int ind = 0;
                        CL_obmenoPoint[] actPoints = new CL_obmenoPoint[2];
                        foreach (KeyValuePair<int, CL_obmenoPoint> item in m_allFixAndStakeOutPoints.FixPoints.PointEntries)
                        {
                            actPoints[ind] = item.Value;
                            ind++;
                            if (ind == 2) break;
                        }
                        pkt.X = actPoints[0].obmenoPoint.X + 2.0;
                        pkt.Y = actPoints[0].obmenoPoint.Y + 2.0;
                        pkt.Z = actPoints[0].obmenoPoint.Z;
                        if (m_clTranformation.GetLocType() == eLocType.koord_lambert ||
                            m_clTranformation.GetLocType() == eLocType.heightMunichOrtho ||
                            m_clTranformation.GetLocType() == eLocType.heightMunichOneStep)
                            pkt.Z += m_clTranformation.GetVtranslation(pkt.X, pkt.Y);
                    }
                    else
                    {
                        //es gibt keine Festpunkte, Punkte, Steuerpunkte etc. -> Dann im Notfall den Retouren-Startpunkt in die Mitte legen

                        pkt.X = m_DXFStartpoint.X;
                        // Last resort is the DXF start point. Z is set to the negative antenna
                        // offset so that adding the offset again at the end gives 0 for the rover
                        // and the Caterpillar shield.
                        pkt.Y = m_DXFStartpoint.Y;
                        if (isRover)
                            pkt.Z = -1.0 * m_clRover.BasePntHoehe;
                        else
                        {
                            switch (m_machineType)
                            {
                                case eMachineType.Caterpillar:
                                    pkt.Z = -1.0 * m_clRaupe.Shield.GPS_Height;
                                    break;
                                case eMachineType.Excavator:
                                    pkt.Z = -1.0 * (m_clBagger.BasePntHoehe - m_clBagger.DistBasePnt2GPS.Z);
                                    break;
                                case eMachineType.Loader:
                                    pkt.Z = -1.0 * (m_clLader.BasePntHoehe - m_clLader.DistBasePnt2GPS.Z);
                                    break;
                            }
                        }
                    }
                    // Applies to every fallback case in this mode branch. For the point and line
                    // cases it cancels the addition made above; for the DXF start point and the
                    // empty-line case it lowers Z by the translation.
                    if (m_clTranformation.GetLocType() == eLocType.koord_lambert ||
                        m_clTranformation.GetLocType() == eLocType.heightMunichOrtho ||
                        m_clTranformation.GetLocType() == eLocType.heightMunichOneStep)
                        pkt.Z -= m_clTranformation.GetVtranslation(pkt.X, pkt.Y);
                }
            }

            // jetzt den Startpoint setzen
            if (isRover)
                m_clGpsPoint.Set(pkt.X, pkt.Y, pkt.Z + m_clRover.BasePntHoehe);
            else
            {
                // The ground height is raised by the equipment's antenna offset; for a machine
                // type not listed here, m_clGpsPoint keeps its previous value.
                switch (m_machineType)
                {
                    case eMachineType.Caterpillar:
                        m_clGpsPoint.Set(pkt.X, pkt.Y, pkt.Z + m_clRaupe.Shield.GPS_Height);
                        break;
                    case eMachineType.Excavator:
                        m_clGpsPoint.Set(pkt.X, pkt.Y, pkt.Z + m_clBagger.BasePntHoehe + m_clBagger.DistBasePnt2GPS.Z);
                        break;
                    case eMachineType.Loader:
                        m_clGpsPoint.Set(pkt.X, pkt.Y, pkt.Z + m_clLader.BasePntHoehe + m_clLader.DistBasePnt2GPS.Z);
                        break;
                }
            }
        }
        /// <summary>
        /// Label texts are looked up by resource key, with "IST" and "SOLL" as the defaults, and
        /// passed through DefLinesCrLf before display.
        /// </summary>
        private void SetGuiTexts()
        {
            string ergText = aldenor.Tools.CL_aldenorString.DefLinesCrLf(Global.Cl_Global.m_clResources.Translate("FRM_Navi_LBL_Ist", "IST"));
            LBL_Ist.Text = ergText;

            ergText = aldenor.Tools.CL_aldenorString.DefLinesCrLf(Global.Cl_Global.m_clResources.Translate("FRM_Navi_LBL_Soll", "SOLL"));
            LBL_Soll.Text = ergText;
        }
        /// <summary>
        /// Shows the point info dialog; a confirmed edit updates only the description and saves it,
        /// except for points marked as "no OBMENO PaL".
        /// </summary>
        internal void SetItem(ref CL_obmenoPoint clPoint, vdHandle handle)
        {
            // Nothing is shown for a null point.
            if (clPoint == null)
                return;
            using (FRM_ObjectInfo frm_ObjektInfo = new FRM_ObjectInfo())
            {
                // The plus/minus controls are hidden in the point dialog; the line variant leaves
                // them at the dialog default.
                frm_ObjektInfo.ShowPlusMinus(false);

                frm_ObjektInfo.TypVal = "Punkt";
                frm_ObjektInfo.PointNoVal = clPoint.Attributes.PointNo;
                frm_ObjektInfo.DescrVal = clPoint.Attributes.Description;
                frm_ObjektInfo.CodeVal = clPoint.Attributes.Code;
                frm_ObjektInfo.LayerVal = clPoint.Attributes.Layername;
                // Points marked as "no OBMENO PaL" are shown read-only, and their description is
                // never written back.
                if (clPoint.Attributes.Description == "no OBMENO PaL")
                    frm_ObjektInfo.DescrTextBox.Enabled = false;
                // Coordinates are shown with two decimals using the form's number format in
                // cultInfo.
                frm_ObjektInfo.XVal = string.Format(cultInfo.NumberFormat, "{0:F2}", clPoint.obmenoPoint.X);
                frm_ObjektInfo.YVal = string.Format(cultInfo.NumberFormat, "{0:F2}", clPoint.obmenoPoint.Y);
                frm_ObjektInfo.ZVal = string.Format(cultInfo.NumberFormat, "{0:F2}", clPoint.obmenoPoint.Z);

                // On cancel the drawing selection is cleared and its highlight removed, unless
                // point/line selection mode is active; in that mode the caller keeps the
                // selection.
                if (frm_ObjektInfo.ShowDialog() != DialogResult.OK)
                {
                    if (!PointLineSelectActive)
                    {
                        m_vdDocument1.CommandAction.Cancel1();
                        m_clBaseUnit.ClearSelectedFigure();
                        CL_aldenorVDRAW.HighLightEntity(m_vdDocument1, handle, false);
                        m_vdDocument1.Redraw(true);
                    }
                    frm_ObjektInfo.Dispose();
                    return;
                }

                if (clPoint.Attributes.Description != "no OBMENO PaL")
                {
                    // The point symbol file is looked up by the point code before saving; the new
                    // description is changed in memory even when selection mode skips saving.
                    string filen = CL_GalvoNix_Global.m_clPointSymbols.GetItem(clPoint.Attributes.Code).FullFilename;
                    clPoint.Attributes.Description = frm_ObjektInfo.DescrVal;
                    if (!PointLineSelectActive)
                    {
                        m_allPointsAndLines.UpdateAndSave(clPoint, m_vdDocument1, filen,
                                          CL_GalvoNix_Global.m_csApplicationName, "PointsAndLines");
                    }
                }
                // After a confirmed edit the selection is cleared the same way as on cancel.
                if (!PointLineSelectActive)
                {
                    m_vdDocument1.CommandAction.Cancel1();
                    m_clBaseUnit.ClearSelectedFigure();
                    CL_aldenorVDRAW.HighLightEntity(m_vdDocument1, handle, false);
                    m_vdDocument1.Redraw(true);
                }
                frm_ObjektInfo.Dispose();
            }
        }
        /// <summary>
        /// Line variant: the coordinates of the first vertex are shown, and lines on
        /// "ValraTec" layers are never saved here.
        /// </summary>
        internal void SetItem(ref CL_obmenoLine clLine, vdHandle handle)
        {
            // Lines without a polyline are ignored, because the dialog is built from the polyline.
            if (clLine == null || clLine.Polyline == null)
                return;
            using (FRM_ObjectInfo frm_ObjektInfo = new FRM_ObjectInfo(clLine.Polyline))
            {
                frm_ObjektInfo.TypVal = "Linie";
                frm_ObjektInfo.DescrVal = clLine.Attributes.Description;
                frm_ObjektInfo.CodeVal = clLine.Attributes.Code;
                frm_ObjektInfo.LayerVal = clLine.Attributes.Layername;
                // Lines have no point number, so that field is hidden.
                frm_ObjektInfo.ShowPointNo(false);
                if (clLine.Attributes.Description == "no OBMENO PaL")
                    frm_ObjektInfo.DescrTextBox.Enabled = false;

                // An empty polyline leaves the coordinate fields at the dialog defaults.
                if (clLine.Polyline.Count > 0)
                {
                    Point3D pkt = clLine.Polyline[0];
                    frm_ObjektInfo.XVal = string.Format(cultInfo.NumberFormat, "{0:F2}", pkt.X);
                    frm_ObjektInfo.YVal = string.Format(cultInfo.NumberFormat, "{0:F2}", pkt.Y);
                    frm_ObjektInfo.ZVal = string.Format(cultInfo.NumberFormat, "{0:F2}", pkt.Z);
                }

                if (frm_ObjektInfo.ShowDialog() != DialogResult.OK)
                {
                    if (!PointLineSelectActive)
                    {
                        m_vdDocument1.CommandAction.Cancel1();
                        m_clBaseUnit.ClearSelectedFigure();
                        CL_aldenorVDRAW.HighLightEntity(m_vdDocument1, handle, false);
                        m_vdDocument1.Redraw(true);
                    }
                    frm_ObjektInfo.Dispose();
                    return;
                }

                // The description is only taken over for lines not marked "no OBMENO PaL".
                if (clLine.Attributes.Description != "no OBMENO PaL")
                    clLine.Attributes.Description = frm_ObjektInfo.DescrVal;

                if (clLine.Attributes.Description != "no OBMENO PaL")
                {
                    // Lines on layers whose name starts with "ValraTec" keep the edited
                    // description in memory but are not saved here.
                    if (!clLine.Attributes.Layername.StartsWith("ValraTec"))
                    {
                        CL_obmenoLineSymbol newLineSym;
                        // The line symbol for the code is passed to UpdateAndSave together with
                        // the line.
                        newLineSym = CL_GalvoNix_Global.m_clLineSymbols.GetItem(clLine.Attributes.Code);
                        if (!PointLineSelectActive)
                        {
                            m_allPointsAndLines.UpdateAndSave(clLine, m_vdDocument1, newLineSym,
                                              CL_GalvoNix_Global.m_csApplicationName, "PointsAndLines");
                        }
                    }
                }
                // Confirmed or not, the selection and highlight are cleared afterwards unless
                // selection mode is active.
                if (!PointLineSelectActive)
                {
                    m_vdDocument1.CommandAction.Cancel1();
                    m_clBaseUnit.ClearSelectedFigure();
                    CL_aldenorVDRAW.HighLightEntity(m_vdDocument1, handle, false);
                    m_vdDocument1.Redraw(true);
                }
                frm_ObjektInfo.Dispose();
            }
        }
        /// <summary>
        /// Records a DGM crossing for the current position; nothing happens with no medium set,
        /// while a crossing is already being recorded, for a rover, or when no crossing marking is
        /// requested.
        /// </summary>
        private void CheckHeightNearDgmHeight(double distance, Point3D refPoint, Point3D midPoint, eEquipmentReference refPointLoc)
        {
            // For water a NaN distance means no DGM height is available, so nothing can be
            // compared.
            if (dgmCrossMedium == eDgmCrossMedium.water && double.IsNaN(distance))
                return;
            if (dgmCrossMedium == eDgmCrossMedium.none)
                return;
            if (dgmCrosspointInProgress || IstRover)
                return;
            // Water only counts within 5 cm of the DGM, e.g. -0.03 m qualifies and 0.06 m does
            // not; both point arguments are the midpoint.
            if ((dgmCrossMedium == eDgmCrossMedium.water && Math.Abs(distance) <= 0.05) && markPointsTouched)
            {
                InsertPointDgmCrossed(distance, midPoint, midPoint,
                    eOBMENO_XDataID.BW_DGM_CROSSED, eDgmCrossMedium.water, refPointLoc);
            }
            else if (dgmCrossMedium == eDgmCrossMedium.grass && markPointsTouched)
            {
                // Grass is marked at any distance and passes the reference point as the crossing
                // position, unlike water.
                InsertPointDgmCrossed(distance, refPoint, midPoint,
                    eOBMENO_XDataID.BW_DGM_CROSSED, eDgmCrossMedium.grass, refPointLoc);
            }
        }
        /// <summary>
        /// Sucht den nächsten DGM-Punkt in der angegebenen Richtung, bis die "Höhe" des DGM-Punktes null ist
        /// </summary>
        /// <param name="clAldenorDGM_VD">Quelle der Daten</param>
        /// <param name="rhdir">Richtung to move</param>
        /// <param name="lrdir">Richtung to move (3DMove)</param>
        /// <param name="compareToZero">condition for the search (compare == == compareToZero ? Pkt.Z == 0 : !(Pkt.Z == 0))</param>
        /// <param name="nIndTriang">Index des Dreiecks in dem der Punkt liegt</param>
        /// <param name="Pkt">in als Suchstart, out als gefundener DGM-Punkt</param>
        /// <returns>Anzahl Versuch bis zum Ende der Suche</returns>
        private int dgmPointSearch(CL_aldenorDGM_VDRAW clAldenorDGM_VD, rhDirection rhdir, lrDirection lrdir, bool compareToZero, ref int nIndTriang, ref Point3D Pkt)
        {
            // The step is 1% of the DGM extent: e.g. R_min 1000 and R_max 1200 give 2 m, so 50
            // steps cover at most 100 m. When the other direction is chosen the H extent sets the
            // step size, but X is still the coordinate that moves.
            int searchCount = 0;
            double schrittweite = (rhdir == rhDirection.rechts) ? ((-clAldenorDGM_VD.R_min + clAldenorDGM_VD.R_max) / 100.0) : ((-clAldenorDGM_VD.H_min + clAldenorDGM_VD.H_max) / 100.0);
            schrittweite = (lrdir == lrDirection.left) ? -schrittweite : schrittweite;

            // Z equal to 0 is treated as "no DGM height here": with compareToZero the scan moves
            // until a height is found, otherwise until it leaves the net. A real surface height of
            // exactly 0 reads as a gap, and a zero return means the condition was already false at
            // the start.
            while ((compareToZero ? Pkt.Z == 0 : !(Pkt.Z == 0)) && searchCount < 50)
            {

                Pkt.X += schrittweite; // immer in Querrichtung schieben
                // Z is reset before each interpolation, so a position outside every triangle keeps
                // 0 and is seen as a gap.
                Pkt.Z = 0.0;
                clAldenorDGM_VD.InterpolPktHoehe(Pkt, ref nIndTriang);
                searchCount++;
            }
            return searchCount;
        }

        /// <summary>
        /// Sucht den mittleren DGM-Punkt inmitten von zwei Dreiecken im Dreiecksnetz
        /// und gibt dabei die Punkt-X-Koordinaten und den zugehörigen Triangle-Index zurück
        /// </summary>
        /// <param name="clAldenorDGM_VD">Quelle der Daten</param>
        /// <param name="nIndTriang">Index des Dreiecks in dem der Punkt liegt</param>
        /// <param name="clPkt">Punkt für den die Suche gestartet wird, der neue zurückgegebene Punkt wird dann verwendet</param>
        private void dgmMidPoint(CL_aldenorDGM_VDRAW clAldenorDGM_VD, ref int nIndTriang, ref Point3D clPkt)
        {
            // Three copies of the start point are kept so that each scan can restart from the
            // original X; Y never changes.
            int searchCount = 0;     //search counter
            Point3D save0 = new Point3D() { X = clPkt.X, Y = clPkt.Y, Z = clPkt.Z };
            Point3D save1 = new Point3D() { X = clPkt.X, Y = clPkt.Y, Z = clPkt.Z };
            Point3D save2 = new Point3D() { X = clPkt.X, Y = clPkt.Y, Z = clPkt.Z };
            //search einmal links herum
            searchCount = dgmPointSearch(clAldenorDGM_VD, rhDirection.rechts, lrDirection.left, true, ref nIndTriang, ref clPkt);
            // Z still being 0 means the leftward scan ran its 50 steps without reaching the net;
            // the scan then restarts rightward from the original point.
            if (clPkt.Z == 0)
            {    //gefunden, der Mittelpunkt ist clPkt.X
                clPkt = save0;
                searchCount = dgmPointSearch(clAldenorDGM_VD, rhDirection.rechts, lrDirection.right, true, ref nIndTriang, ref clPkt);
                // A zero count means the start already had a height, so the start point is kept.
                if (searchCount == 0)
                {
                    clPkt = save0;
                }
                //search in die andere Richtung
                else
                {
                    save1.X = clPkt.X;
                    searchCount = dgmPointSearch(clAldenorDGM_VD, rhDirection.rechts, lrDirection.right, false, ref nIndTriang, ref clPkt);
                    // save1.X is where the net was entered and clPkt.X is where it was left; their
                    // mean, shifted by half a step (extent / 200) against the scan direction, is
                    // taken as the centre of the covered stretch.
                    clPkt.X = (save1.X + clPkt.X - (-clAldenorDGM_VD.R_min + clAldenorDGM_VD.R_max) / 200.0) * 0.5;
                }
            }
            else // nicht gefunden, dann in die andere Richtung
            {
                // Here the leftward scan reached the net at save2.X; the scan continues left until
                // the net ends.
                save2.X = clPkt.X;
                searchCount = dgmPointSearch(clAldenorDGM_VD, rhDirection.rechts, lrDirection.left, false, ref nIndTriang, ref clPkt);
                // Example with extent 200 (step 2, half step 1): entry at 1090 and exit at 1070
                // give (1090 + 1070 + 1) / 2 = 1080.5.
                clPkt.X = (save2.X + clPkt.X + (-clAldenorDGM_VD.R_min + clAldenorDGM_VD.R_max) / 200.0) * 0.5;
            }
        }

        /// <summary>
        /// Adds the XY position of every point coded "DgmCrossed" to m_xyComparer, so crossings
        /// stored earlier are known again; heights are not kept.
        /// </summary>
        private void FillCrossedDGMSet()
        {
            foreach (KeyValuePair<int, CL_obmenoPoint> item in m_allPointsAndLines.Points.PointEntries)
            {
                if (item.Value.Attributes.Code == "DgmCrossed")
                {
                    m_xyComparer.Add(new Util.Point2D() { x = item.Value.obmenoPoint.X, y = item.Value.obmenoPoint.Y });
                }
            }
        }

        #region Line Cloning
        /// <summary>
        /// Erzeugt eine Kopie der übergebenen Polylinie
        /// </summary>
        private PolyLine3D PolyLineClone(PolyLine3D lineIn)
        {
            // The copy is made with PolyLine3D's constructor that takes an existing line.
            PolyLine3D plOut = new PolyLine3D(lineIn);
            return plOut;
        }
        #endregion

        /// <summary>
        /// Closes the form when the picture box is clicked.
        /// </summary>
        public void pBoxClicked()
        {
            Close();
        }
    }
}
