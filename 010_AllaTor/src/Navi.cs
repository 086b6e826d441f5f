/*
 * Converts GPS position, heading, shield pitch and a CAN-bus mast angle into a height difference
 * and a cross slope against a loaded terrain model (DGM), and returns them as ASCII byte frames
 * for the Moba side. NaviInitGeoInfo must run first: it builds the localization transform, opens
 * the VectorDraw document and loads the Ist and Soll models. NaviInitMachineInfo then binds the
 * caterpillar and shield, sets the offset parameters, places the machine model and sets Ready.
 * Each UpdateValues call reads the HDT and HRP fields and dictCanbus, which callers fill
 * beforehand, and updates the machine pose. It returns a 20-byte info frame, a 12-byte error
 * frame, or an empty array when busy or after an exception.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Globalization;
using System.Linq;

using aldenor.DGM;
using aldenor.DGM_VD;
using aldenor.GEO;

using talreLia;

using VectorDraw;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.Control;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.ActionUtilities;

using aldenor.VDRAW;

using OBMENO_Transformation;
using System.Drawing;
using System.IO;
using System.Threading;

namespace AllaTor
{
    public class Navi
    {
        #region LocalData
        private VectorDrawBaseControl vdBaseControl;
        private CL_aldenorDGM_App m_clDgmApp = null;
        private CL_aldenorDGM_VDRAW m_clAldenorDGM_VD_Ist = null;
        private CL_aldenorDGM_VDRAW m_clAldenorDGM_VD_Soll = null;
        private System.Windows.Forms.Timer TMR_Zyklus = null;
        private GPGGA_Data m_lastGGA;
        #endregion

        #region Interface
        /// <summary>
        /// Maps a colour name to a VectorDraw colour index; the indexer throws KeyNotFoundException
        /// for any name not listed here.
        /// </summary>
        static Dictionary<string, int> m_VdColor = new Dictionary<string, int>{ 
             {"green",   81 }
            ,{"red",    239 }
            ,{"blue",   159 }
            ,{"magenta",209 }
        };
        #endregion
        #region Properties
        /// <summary>
        /// UpdateValues drives m_clBaseMaschine, which NaviInitMachineInfo sets to the same object,
        /// so replacing the caterpillar here afterwards does not change the machine used for height
        /// calculations.
        /// </summary>
        public Cl_Caterpillar Caterpillar { get { return m_clRaupe; } set { m_clRaupe = value; } }
        public Cl_Shield Shield { get { return m_clShield; } set { m_clShield = value; } }
        public vdDocument Document { get { return m_vdDocument1; } set { m_vdDocument1 = value; } }
        public Transform Transformation { get { return transform; } set { transform = value; } }
        /// <summary>
        /// Both sensor properties are overwritten on every UpdateValues call, from HRP.Pitch and
        /// from dictCanbus, after folding into the 0–90 / 270–360 range.
        /// </summary>
        public double ShieldSensor { get { return m_dWklShieldsensor; } set { m_dWklShieldsensor = value; } }
        public double MastSensor { get { return m_dWklMastsensor; } set { m_dWklMastsensor = value; } }
        public bool Ready { get { return m_Ready; } set { m_Ready = value; } }
        public bool Moba { get { return m_moba; } set { m_moba = value; } }
        /// <summary>
        /// Reentrancy flag for UpdateValues; setting it to true from outside makes every
        /// UpdateValues call return an empty array until it is cleared.
        /// </summary>
        public bool Updating { get { return m_bUpdating; } set { m_bUpdating = value; } }
        #endregion
        #region LocalMembers
        vdDocument m_vdDocument1 = null;
        Cl_Excavator m_clBagger = null;
        Cl_Rover m_clRover = null;
        Cl_Shield m_clShield = null;
        Cl_Caterpillar m_clRaupe = null;
        Cl_Loader m_clLader = null;
        CL_BaseUnit m_clBaseUnit = null;
        CL_BaseMachine m_clBaseMaschine = null;
        Transform transform = null;
        eMachineType m_machineType = eMachineType.None;
        /// <summary>
        /// Terrain model that all delta heights are measured against; NaviInitMachineInfo and
        /// ChangeDgm set it to the Ist model, and it is null if no Ist file was found.
        /// </summary>
        CL_aldenorDGM_VDRAW m_clAldenorDGM_VD_Akt = null;
        bool m_bUpdating = false;
        eLocType m_locType = eLocType.NONE;
        /// <summary>
        /// Block drawing paths are resolved against the application base directory and handed to
        /// Initialize_VD in StartUp_OnLoad.
        /// </summary>
        string m_csBlockOberwagenRaupe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"SystemDrawings\BL_OberwagenRaupe_3D_Norm1.vdcl");
        string m_csBlockKetteRaupe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"SystemDrawings\BL_KetteRaupe_3D_Norm1.vdcl");
        string m_csBlockSchild = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"SystemDrawings\BL_Schild_3D_Norm1.vdcl");


        /// <summary>
        /// One shared parameter object; SetOffset writes into it and hands it to the base unit
        /// again, and m_dVertDist is passed to every EquipmentDeltaHeight call.
        /// </summary>
        CL_aldenorPolyOffsetParameter m_clOffsetParameter = new CL_aldenorPolyOffsetParameter();

        /// <summary>
        /// Position in local coordinates; GpsPointSet updates this instance in place, and the same
        /// instance is passed to DataChanged.
        /// </summary>
        internal aldenor.GEO.Point3D m_clGpsPoint = new aldenor.GEO.Point3D();
        internal double m_dRotation = 0.0;

        /// <summary>
        /// Values read from the localization in NaviInitGeoInfo; UpdateValues adds them and
        /// m_angleCorrection to the GPS heading to form m_dRotation.
        /// </summary>
        double m_rotationFromLocalization = 0.0;
        double m_merconvFromLocalization = 0.0;
        double m_angleCorrection = 0.0;

        /// <summary>
        /// Subtracted in GetNeigungText only for the schwenken attribute, so that angle is shown
        /// relative to its zero position.
        /// </summary>
        private double schwenkZeroAngleOffset = 0.0;

        /// <summary>
        /// Callers fill these message objects; UpdateValues reads HDT.HeadingValue and HRP.Pitch
        /// and treats NaN as "no data".
        /// </summary>
        public GPGGA_Data GGA = new GPGGA_Data();
        public GPHDT_Data HDT = new GPHDT_Data();
        public PSSN_HRP_Data HRP = new PSSN_HRP_Data();

        double m_dWklShieldsensor = 0.0;
        double m_dWklMastsensor = 0.0;
        bool m_Ready = false;
        bool m_moba = false;

        /// <summary>
        /// Every enum address is preloaded with NaN, so lookups never throw KeyNotFoundException
        /// and NaN marks a sensor that has not reported yet; UpdateValues sends error 3 while the
        /// mast sensor is still NaN.
        /// </summary>
        private Dictionary<eModbusSensorAdresse, double> dictModbus = Enum.GetValues(typeof(eModbusSensorAdresse)).Cast<eModbusSensorAdresse>().ToDictionary(address => address, address => double.NaN);
        public Dictionary<eCanbusSensorAdresse, double> dictCanbus = Enum.GetValues(typeof(eCanbusSensorAdresse)).Cast<eCanbusSensorAdresse>().ToDictionary(address => address, address => double.NaN);

        private byte[] toMoba = new byte[1];
        #endregion
        #region Messages
        /// <summary>
        /// Static, so all Navi instances share one stopwatch; it is started in NaviInitMachineInfo
        /// and restarted on each UpdateValues call.
        /// </summary>
        static Stopwatch swUpdate = new System.Diagnostics.Stopwatch();
        /// <summary>
        /// Construct navigation
        /// </summary>
        public Navi()
        {
            // The constructor only logs; the object is usable only after NaviInitGeoInfo and then
            // NaviInitMachineInfo.
            Control.Log("(Navi) in Constructor");
        }

        /// <summary>
        /// True when the last shield pitch was a number; false when it was NaN and replaced by 0.
        /// </summary>
        bool m_NeigungDefined = false;

        /// <summary>
        /// init both DGMs, the localization file is also needed because the cs will need som transform functions
        /// </summary>
        /// <param name="dgmIst"></param>
        /// <param name="dgmSoll"></param>
        /// <returns></returns>
        public bool NaviInitGeoInfo(string localizationPath, string doc, string dgmIst, string dgmSoll)
        {
            obmeno.Util.Logger.writeToLogFile("(Navi/NaviInitGeoInfo) loc: " + localizationPath + "; doc: " + doc);
            // The transform is built outside any try block, so a bad localization file makes the
            // exception leave NaviInitGeoInfo before any document or model is loaded.
            transform = new Transform(localizationPath);
            m_locType = transform.Trans.GetLocType();
            m_rotationFromLocalization = transform.Trans.GetRotation();
            m_merconvFromLocalization = transform.Trans.GetMeridianConvergence();

            #region VectorDraw Document initialisieren
            try
            {
                // These checks only log; a null VdBaseControl makes the next line throw, and the
                // catch below logs that and lets the method continue with m_vdDocument1 unset.
                if (Control.VdBaseControl == null) Control.Log("(Navi/NaviInitGeoInfo) VdBaseControl = null !");
                if (Control.VdBaseControl.ActiveDocument == null) obmeno.Util.Logger.writeToLogFile("(Navi/NaviInitGeoInfo) VdBaseControl.ActiveDocument = null !");
                m_vdDocument1 = Control.VdBaseControl.ActiveDocument;
                // New clears the active document before the drawing is opened into it.
                m_vdDocument1.New();
                m_vdDocument1.Open(doc);
                ((vdPrimary)(m_vdDocument1.Model)).setDocumentDefaults();
                m_vdDocument1.ActiveLayOut = m_vdDocument1.Model;
                m_vdDocument1.ActiveLayOut.UCS("WORLD");
                m_vdDocument1.CommandAction.View3D( "TOP");
                m_vdDocument1.ActiveLayOut.ZoomExtents();
                m_vdDocument1.ActiveLayOut.World2ViewMatrix.Offset = new gPoint();
                m_vdDocument1.InsUnits = default(vdDocument.InsUnitsEnum);
                m_vdDocument1.GlobalRenderProperties.CustomRenderTypeName = "glnolist";
            }
            catch (Exception ex)
            {
                obmeno.Util.Logger.writeToLogFile("Exception in vdDoc initialization" + ex.Message);
            }
            #endregion

            // Colour index reused by both model loads.
            int e = 0;
            #region Initialisierung DGM
            #region DGM initialisieren
            // Each model is loaded only if its file exists; otherwise its field stays null, and a
            // missing Ist file leaves NaviInitMachineInfo with a null active model. Both models
            // share the one m_clDgmApp instance.
            try
            {
                m_clDgmApp = new CL_aldenorDGM_App();
                if (File.Exists(dgmIst))
                {
                    m_clAldenorDGM_VD_Ist = new CL_aldenorDGM_VDRAW(m_clDgmApp, m_vdDocument1);
                    m_clAldenorDGM_VD_Ist.LoadKomplett(dgmIst);
                    // The Dgm1 colour is converted to a document colour index for the Ist model;
                    // ChangeDgm repeats the same colour and drawing name when it swaps the Ist
                    // model.
                    e = CL_aldenorVDRAW.SysColorToColorIndex(m_vdDocument1, (System.Drawing.Color)colorDgm[eDgm.Dgm1]);
                    m_clAldenorDGM_VD_Ist.CurrentColorIndex = e;
                    m_clAldenorDGM_VD_Ist.DrawAsPNetz((System.Drawing.Color)colorDgm[eDgm.Dgm1], 255, "GalvoNix_DGM1");
                }
            }
            catch (Exception ex)
            {
                obmeno.Util.Logger.writeToLogFile("Exception in dgmIst initialization" + ex.Message);
            }

            try
            {
                if (File.Exists(dgmSoll))
                {
                    m_clAldenorDGM_VD_Soll = new CL_aldenorDGM_VDRAW(m_clDgmApp, m_vdDocument1);
                    m_clAldenorDGM_VD_Soll.LoadKomplett(dgmSoll);
                    e = CL_aldenorVDRAW.SysColorToColorIndex(m_vdDocument1, (System.Drawing.Color)colorDgm[eDgm.Dgm2]);
                    m_clAldenorDGM_VD_Soll.CurrentColorIndex = e;
                    m_clAldenorDGM_VD_Soll.DrawAsPNetz((System.Drawing.Color)colorDgm[eDgm.Dgm2], 255, "GalvoNix_DGM2");
                }
            }
            catch (Exception ex)
            {
                obmeno.Util.Logger.writeToLogFile("Exception in dgmSoll initialization" + ex.Message);
            }
            #endregion
            #endregion

            // Returns true even when document or model loading failed; those failures appear only
            // in the log.
            return true;
        }
        /// <summary>
        /// Needs NaviInitGeoInfo first, because it uses m_vdDocument1 and the Ist model. The
        /// caterpillar becomes both base unit and base machine. A null caterpillar throws at the
        /// OffsetParameter assignment, and nothing here catches it.
        /// </summary>
        public bool NaviInitMachineInfo( Cl_Caterpillar caterpillar, Cl_Shield shield)
        {
            m_clRaupe = caterpillar;
            m_clShield = shield;
            m_clBaseUnit = m_clRaupe;
            m_clBaseMaschine = m_clRaupe;


            ///Init abtasten-----------------
            m_clOffsetParameter.m_dHorizDist = 0.0;
            m_clOffsetParameter.m_dVertDist = 0.0;

            m_clBaseUnit.OffsetParameter = m_clOffsetParameter;
            m_clOffsetParameter.m_eAusduennen = CL_aldenorPolyOffsetParameter.eAusduennen.eAusduennen_Keine;
            m_clOffsetParameter.m_bGeneralisieren = false;
            m_clOffsetParameter.m_dPenWidth = 0.1;
            m_clOffsetParameter.m_nColorIndex = m_VdColor["blue"];
            m_clOffsetParameter.m_csLineStyle = "DOT2";
            m_clOffsetParameter.m_dLineScale = 2.5;
            m_clOffsetParameter.m_bAutoHighlight = false;
             /////////////////Ende init abtatsen

            Control.Log("StartupOnLoad");
            // Loads the machine blocks and places the model once before any GPS data arrives.
            StartUp_OnLoad(m_vdDocument1, ref m_clRaupe);

            m_clAldenorDGM_VD_Akt = m_clAldenorDGM_VD_Ist;
            m_clBaseUnit.DGMon = true;
            m_clBaseUnit.AktuellesDGM = m_clAldenorDGM_VD_Ist;


            // Invariant culture with F5 keeps a decimal point in the log whatever the system
            // locale.
            Control.Log(String.Format(cultInfo.NumberFormat, " m_clRaupe.Shield.Dimensions.BasePoint_Caterpillar: x={0:F5}; y={1:F5}; z={2:F5}", m_clRaupe.Shield.Dimensions.BasePoint_Caterpillar.X, m_clRaupe.Shield.Dimensions.BasePoint_Caterpillar.Y, m_clRaupe.Shield.Dimensions.BasePoint_Caterpillar.Z));

            Control.Log(String.Format(cultInfo.NumberFormat, " m_clRaupe.Shield.Dimensions.GPS_AntennaLeft: x={0:F5}; y={1:F5}; z={2:F5}", m_clRaupe.Shield.Dimensions.GPS_AntennaLeft.X, m_clRaupe.Shield.Dimensions.GPS_AntennaLeft.Y, m_clRaupe.Shield.Dimensions.GPS_AntennaLeft.Z));

            Control.Log(String.Format(cultInfo.NumberFormat, " m_clRaupe.Shield.Dimensions.Shield_BottomLeft: x={0:F5}; y={1:F5}; z={2:F5}", m_clRaupe.Shield.Dimensions.Shield_BottomLeft.X, m_clRaupe.Shield.Dimensions.Shield_BottomLeft.Y, m_clRaupe.Shield.Dimensions.Shield_BottomLeft.Z));

            Control.Log(String.Format(cultInfo.NumberFormat, " m_clRaupe.Shield.Dimensions.Shield_BottomRight: x={0:F5}; y={1:F5}; z={2:F5}", m_clRaupe.Shield.Dimensions.Shield_BottomRight.X, m_clRaupe.Shield.Dimensions.Shield_BottomRight.Y, m_clRaupe.Shield.Dimensions.Shield_BottomRight.Z));

            swUpdate.Start();
            // Ready is set only after the machine is placed and the active model is assigned.
            Ready = true;
            return true;
        }
        /// <summary>
        /// Must follow NaviInitMachineInfo, because m_clBaseUnit is null before that and the
        /// assignment below would throw. dV reaches every delta-height calculation through
        /// m_dVertDist.
        /// </summary>
        public void SetOffset(double dH, double dV)
        {
            m_clOffsetParameter.m_dHorizDist = dH;
            m_clOffsetParameter.m_dVertDist = dV;
            m_clBaseUnit.OffsetParameter = m_clOffsetParameter;
        }

        /// <summary>
        /// startup
        /// </summary>
        private void StartUp_OnLoad( vdDocument vdDoc, ref Cl_Caterpillar clRaupe)
        {
            // Sets the active model before it is handed to the caterpillar below.
            m_clAldenorDGM_VD_Akt = m_clAldenorDGM_VD_Ist;

            clRaupe.Initialize_VD(vdDoc, m_csBlockOberwagenRaupe, m_csBlockKetteRaupe, m_csBlockSchild, 30);
            clRaupe.Transparency = 180;
            clRaupe.AktuellesDGM = m_clAldenorDGM_VD_Akt;
            
            // The left reference point is used as the equipment reference position.
            clRaupe.EquipmentReferencePointPosition = eEquipmentReference.Left;

            m_lastGGA = new GPGGA_Data();
            // Initial placement with mast and shield angles of 0, using whatever m_clGpsPoint and
            // m_dRotation hold at this point.
            clRaupe.DataChanged(m_clGpsPoint, m_dRotation, 0, 0);
        }
        private bool Initialize(Cl_Caterpillar clRaupe)
        {
            return true;
        }
        /// <summary>
        /// Converts ddmm.mmmm to decimal degrees. For example, x = 4807.038 gives
        /// Truncate(48.07038) = 48 plus 7.038 / 60 = 48.1173. A negative value keeps its sign in
        /// both parts: -4807.038 gives -48 - 0.1173.
        /// </summary>
        void GpsPointSet(double x, double y, double z)
        {
            aldenor.GEO.Point3D pnt;
            sLocal local = new sLocal { X = 0.0, Y = 0.0, Z = 0.0 };
            // CyneLia passes GGA latitude/longitude as sent (ddmm.mmmm); the transformation takes degrees.
            try { local = transform.Trans.WGS84ToLocal(new sWGS84 { Latitude = Math.Truncate(x / 100) + (x % 100) / 60, Longitude = Math.Truncate(y / 100) + (y % 100) / 60, Altitude = z }, eAngleFormat.Degree); }
            catch (Exception e) { obmeno.Util.Logger.writeToLogFile("Exception caught in GpsPointSet! Message: " + e.Message); }
            // If the transformation threw, local is still (0,0,0) and the point is set to that
            // origin.
            pnt = new aldenor.GEO.Point3D(local.X, local.Y, local.Z);
            m_clGpsPoint.Set(pnt.X, pnt.Y, pnt.Z);
        }
        /// <summary>
        /// Returns an empty array when a call is already running or an exception occurs, a 12-byte
        /// error frame for missing heading, pitch or mast data (error 3) or an invalid or too-large
        /// distance (error 7), and otherwise a 20-byte info frame. Errors are also sent through
        /// pipeProxy.
        /// </summary>
        public byte[] UpdateValues(string id, double latitude, double longitude, e_GPPPM_POSITION_TYPE positionType, double altitude, double geoidalSeparation)
        {
            swUpdate.Restart();
            byte[] toMoba = new byte[0];

            // This return comes before the try block, so the finally block does not run here and
            // the flag stays owned by the running call.
            if (m_bUpdating) return toMoba;
            m_bUpdating = true;

            try
            {
                // GGA altitude plus geoidal separation gives the height above the WGS84 ellipsoid
                // that the transformation is given.
                GpsPointSet(latitude, longitude, altitude + geoidalSeparation);

                try
                {
                    if (double.IsNaN(HDT.HeadingValue))
                    {
                        obmeno.Util.Logger.writeToLogFile("*** Kein Heading");
                        Control.parseCallBack.pipeProxy.SendMobaError(id, 3); toMoba = GenMobaErrorString(3);
                        return toMoba;
                    }
                }
                catch (System.Exception ex)
                {
                    obmeno.Util.Logger.writeToLogFile("1: "+ ex.Message);
                }
                // No wrap to 0–360 is applied. For example, heading 90 + correction 0 + rotation
                // 0.5 + convergence 1.2 gives 91.7.
                m_dRotation = HDT.HeadingValue + m_angleCorrection + m_rotationFromLocalization + m_merconvFromLocalization;

                try
                {
                    if (double.IsNaN(HRP.Pitch))
                    {
                        obmeno.Util.Logger.writeToLogFile("*** Keine Schildneigung");
                        Control.parseCallBack.pipeProxy.SendMobaError(id, 3); toMoba = GenMobaErrorString(3);
                        return toMoba;
                    }
                }
                catch (System.Exception ex)
                {
                    obmeno.Util.Logger.writeToLogFile("1: " + ex.Message);
                }
                try
                {
                    
                    m_dWklShieldsensor = HRP.Pitch;
                }
                catch (System.Exception ex)
                {
                    obmeno.Util.Logger.writeToLogFile("2: " + ex.Message);
                }
                
                // NaN pitch is replaced by 0 and recorded in m_NeigungDefined, so the folding
                // below always works on a number.
                if (double.IsNaN(m_dWklShieldsensor))
                {
                    m_dWklShieldsensor = 0;
                    m_NeigungDefined = false;
                }
                else
                    m_NeigungDefined = true;

                // Folds readings between 90 and 270 back by 180. For example, 200 becomes 20, and
                // 100 becomes -80 and then 280. Unlike the mast angle, negative pitch is not
                // shifted by 360 first.
                if (m_dWklShieldsensor > 90 && m_dWklShieldsensor < 270)
                {
                    m_dWklShieldsensor -= 180;
                    if (m_dWklShieldsensor < 0) m_dWklShieldsensor += 360;
                }

                // The mast angle comes from dictCanbus, filled through SetCanbusSensorValue. NaN
                // means no reading yet and returns error 3 without a log entry.
                m_dWklMastsensor = dictCanbus[eCanbusSensorAdresse.MastSensor];
                if (double.IsNaN(m_dWklMastsensor))
                {
                    Control.parseCallBack.pipeProxy.SendMobaError(id, 3); toMoba = GenMobaErrorString(3);
                    return toMoba;
                }
                    // Negative angles are moved into 0–360 before folding. For example, -10
                    // becomes 350 and is left alone, and 190 becomes 10.
                    if (m_dWklMastsensor < 0) m_dWklMastsensor += 360;
                if (m_dWklMastsensor > 90 && m_dWklMastsensor < 270)
                {
                    m_dWklMastsensor -= 180;
                    if (m_dWklMastsensor < 0) m_dWklMastsensor += 360;
                }

                (m_clBaseMaschine as Cl_Caterpillar).DataChanged(m_clGpsPoint, m_dRotation, m_dWklMastsensor, m_dWklShieldsensor);
                
                // Delta heights at the left, right and middle reference points against the active
                // model, each shifted by the vertical offset. They are computed after DataChanged
                // so they reflect the new pose.
                double dhLeft = m_clBaseMaschine.EquipmentDeltaHeight(m_clAldenorDGM_VD_Akt, eEquipmentReference.Left, m_clOffsetParameter.m_dVertDist);
                double dhRight = m_clBaseMaschine.EquipmentDeltaHeight(m_clAldenorDGM_VD_Akt, eEquipmentReference.Right, m_clOffsetParameter.m_dVertDist);
                double dhMiddle = m_clBaseMaschine.EquipmentDeltaHeight(m_clAldenorDGM_VD_Akt, eEquipmentReference.Middle, m_clOffsetParameter.m_dVertDist);

                // Without left and right values no slope can be formed, so error 7 is returned.
                if (double.IsNaN(dhLeft) || double.IsNaN(dhRight))
                {
                    Control.Log(String.Format("Distance to DGM is invalid (NaN)"));
                    obmeno.Util.Logger.writeToLogFile("Though Mastsensor: " + m_dWklMastsensor.ToString() + "; sending error 7 to moba");
                    Control.parseCallBack.pipeProxy.SendMobaError(id, 7);
                    toMoba = GenMobaErrorString(7);
                    return toMoba;
                }
                //Neigung berechnen
                aldenor.GEO.Point3D pntLeft = m_clBaseMaschine.EquipmentReferencePoint(eEquipmentReference.Left);
                // Subtracting each delta height from its reference point height gives comparable
                // heights at both sides. The slope is their difference over the horizontal
                // distance. For example, (100.05 - 100.00) / 2.5 = 0.02, which is sent as 200
                // after scaling by 10000.
                double dZLeft = pntLeft.Z - dhLeft;

                aldenor.GEO.Point3D pntRight = m_clBaseMaschine.EquipmentReferencePoint(eEquipmentReference.Right);
                double dZRight = pntRight.Z - m_clBaseMaschine.EquipmentDeltaHeight(m_clAldenorDGM_VD_Akt, eEquipmentReference.Right, m_clOffsetParameter.m_dVertDist);

                double d2d = Math.Sqrt(Math.Pow(pntLeft.X - pntRight.X, 2) + Math.Pow(pntLeft.Y - pntRight.Y, 2));
                double dIncl = (dZRight - dZLeft) / d2d;

                // 3.2767 is the largest magnitude whose value times 10000 still fits a short
                // (32767), as GenMobaInfoString requires. Larger or NaN middle values return error
                // 7 instead of an info frame.
                if (double.IsNaN(dhMiddle) || System.Math.Abs(dhMiddle) > 3.2767)
                {
                    Control.Log(String.Format(cultInfo.NumberFormat, "dh bigger than 3.2767!!! DistanceLeft={0:F2}; DistanceRight={1:F2}; DistanceMiddle={2:F2}", dhLeft, dhRight, dhMiddle));
                    obmeno.Util.Logger.writeToLogFile("Though Mastsensor: " + m_dWklMastsensor.ToString() + "; sending error 7 to moba");
                    Control.parseCallBack.pipeProxy.SendMobaError(id, 7);
                    toMoba = GenMobaErrorString(7);
                }
                else
                {
                    toMoba = GenMobaInfoString(dhMiddle, 1.0 * dIncl * 10000);
                }
                return toMoba;
            }
            catch (Exception ex)
            {
                // toMoba is assigned only just before each return, so the exception path returns
                // the empty array created at the start.
                obmeno.Util.Logger.writeToLogFile("Exception caught in UpdateValues! Message: " + ex.Message);
                return toMoba;
            }
            finally
            {
                // Always clears the flag once the try block was entered, including on error
                // returns and exceptions.
                m_bUpdating = false;
            }
        }

        /// <summary>
        /// Replaces the Ist model and makes it active for both Navi and the machine, then redraws.
        /// It needs m_clDgmApp from NaviInitGeoInfo and m_clBaseUnit from NaviInitMachineInfo.
        /// Nothing here checks the file or catches load errors, so they reach the caller.
        /// </summary>
        public void ChangeDgm(string dgm)
        {
            int e = 0;

            m_clAldenorDGM_VD_Ist = new CL_aldenorDGM_VDRAW(m_clDgmApp, m_vdDocument1);
            m_clAldenorDGM_VD_Ist.LoadKomplett(dgm);
            e = CL_aldenorVDRAW.SysColorToColorIndex(m_vdDocument1, (System.Drawing.Color)colorDgm[eDgm.Dgm1]);
            m_clAldenorDGM_VD_Ist.CurrentColorIndex = e;
            m_clAldenorDGM_VD_Ist.DrawAsPNetz((System.Drawing.Color)colorDgm[eDgm.Dgm1], 255, "GalvoNix_DGM1");
            m_clAldenorDGM_VD_Akt = m_clAldenorDGM_VD_Ist;
            m_clBaseUnit.AktuellesDGM = m_clAldenorDGM_VD_Ist;
            m_vdDocument1.Redraw(true);
        }

        #region Helpstuff
        /// <summary>
        /// Invariant culture keeps a decimal point in every formatted number, independent of the
        /// system locale.
        /// </summary>
        CultureInfo cultInfo = System.Globalization.CultureInfo.InvariantCulture;

        /// <summary>
        /// Display colours per model kind; Dgm1 is used for the Ist model and Dgm2 for the Soll
        /// model.
        /// </summary>
        private Dictionary<eDgm, Color> colorDgm = new Dictionary<eDgm, Color>
        {
             {eDgm.Dgm1    ,Color.FromArgb( 125, 128, 128)}
            ,{eDgm.Dgm2    ,Color.FromArgb(  31, 137,  35)}
            ,{eDgm.None    ,Color.FromArgb( 240, 128, 128)}
            ,{eDgm.Plane   ,Color.FromArgb( 125, 128, 128)}
            ,{eDgm.OwnDgm  ,Color.FromArgb( 152, 251, 152)}
        };

        #region textboxin("Neigungtext")
        /// <summary>
        /// Folds the angle into roughly -90..90 and then formats it. For example, 200 becomes 20 ("
        /// 20.0 °"), -100 becomes 80, and 300 becomes -60. In percent, 45° gives " 100.0 %"; as a
        /// fraction, 45° gives " 1 : 1.0". Zero returns a fixed " 1:1000" because 1 / tan(0) would
        /// be infinite.
        /// </summary>
        private string GetNeigungText(double value, unit_inclination inclinationUnit, eLöffelMerkmal attr)
        {
            double dValue = attr == eLöffelMerkmal.schwenken ? value - schwenkZeroAngleOffset : value;
            dValue = dValue > 90 && dValue < 270 ? dValue - 180 : dValue;
            dValue = dValue > -270 && dValue < -90 ? dValue + 180 : dValue;
            dValue = dValue > 270 ? dValue - 360 : dValue;
            dValue = dValue < -270 ? 360 + dValue : dValue;

            switch (inclinationUnit)
            {
                case unit_inclination.degree:
                    return String.Format(cultInfo.NumberFormat, " {0:F1} °", dValue);
                case unit_inclination.percent:
                    return String.Format(cultInfo.NumberFormat, " {0:F1} %", Math.Abs(100 * Math.Tan(Math.PI * dValue / 180.0)));
                case unit_inclination.unitFraction:
                    if (dValue == 0) return " 1:1000";
                    return String.Format(cultInfo.NumberFormat, " 1 : {0:F1}", Math.Abs(1 / Math.Tan(Math.PI * dValue / 180.0)));
                default:
                    return String.Empty;
            }
        }
        #endregion
        #endregion
        #endregion

        /// <summary>
        /// The indexer set adds or overwrites the value; the mast angle read by UpdateValues
        /// arrives through this method.
        /// </summary>
        public void SetCanbusSensorValue(eCanbusSensorAdresse address, double angle)
        {
            dictCanbus[address] = angle;
        }    
        public void SetModbusSensorValue(eModbusSensorAdresse address, double angle)
        {
            dictModbus[address] = angle;
        }
        #region GenMoba
        /// <summary>
        /// Layout: seven fixed ASCII bytes, four hex digits of dH × 10000, four hex digits of the
        /// rounded inclination, four '0' bytes and a carriage return. For example, dH 0.0123 gives
        /// 123, sent as "007B", and -0.0123 gives -123, sent in two's complement as "FF85".
        /// </summary>
        private byte[] GenMobaInfoString(double dH, double inclination)
        {
            byte[] toMoba = new byte[20];
            Control.Log("dH: " + dH.ToString() + "; inclination: " + inclination.ToString());
            {
                short ddH = (short)Math.Round(dH * 10000);
                string sdH = ddH.ToString("X4");

                // The inclination already arrives multiplied by 10000, so 200 is sent as "00C8".
                short intIncl = (short)Math.Round(inclination);
                string sIncl = intIncl.ToString("X4");

                toMoba[0] = Convert.ToByte('t');
                toMoba[1] = Convert.ToByte('2');
                toMoba[2] = Convert.ToByte('D');
                toMoba[3] = Convert.ToByte('0');
                toMoba[4] = Convert.ToByte('7');
                toMoba[5] = Convert.ToByte('0');
                toMoba[6] = Convert.ToByte('1');
                toMoba[7] = Convert.ToByte(sdH[0]);
                toMoba[8] = Convert.ToByte(sdH[1]);
                toMoba[9] = Convert.ToByte(sdH[2]);
                toMoba[10] = Convert.ToByte(sdH[3]);
                toMoba[11] = Convert.ToByte(sIncl[0]);
                toMoba[12] = Convert.ToByte(sIncl[1]);
                toMoba[13] = Convert.ToByte(sIncl[2]);
                toMoba[14] = Convert.ToByte(sIncl[3]);
                toMoba[15] = Convert.ToByte('0');
                toMoba[16] = Convert.ToByte('0');
                toMoba[17] = Convert.ToByte('0');
                toMoba[18] = Convert.ToByte('0');

                // Carriage return ends the frame.
                toMoba[19] = Convert.ToByte(0x0D);
            }
            return toMoba;
        }
        /// <summary>
        /// Builds a 12-byte frame that shares its first four bytes with the info frame but differs
        /// at bytes 4 and 6. It carries one error bit as two hex digits and ends with a carriage
        /// return. It is public, so callers can build the same frames.
        /// </summary>
        public byte[] GenMobaErrorString(int bit)
        {
            byte[] toMoba = new byte[12];

            {
                toMoba[0] = Convert.ToByte('t');
                toMoba[1] = Convert.ToByte('2');
                toMoba[2] = Convert.ToByte('D');
                toMoba[3] = Convert.ToByte('0');
                toMoba[4] = Convert.ToByte('3');
                toMoba[5] = Convert.ToByte('0');
                toMoba[6] = Convert.ToByte('5');

                toMoba[7] = Convert.ToByte('0');
                toMoba[8] = Convert.ToByte('0');
                // The two digits are 2^(bit-1) in hex: bit 1 gives 01, bit 2 gives 02, bit 3 gives
                // 04, bit 4 gives 08, and bit 7 gives 40. Any other number is sent as bit 1.
                switch (bit)
                {
                    case 1: toMoba[9] = Convert.ToByte('0'); toMoba[10] = Convert.ToByte('1'); break;
                    case 2: toMoba[9] = Convert.ToByte('0'); toMoba[10] = Convert.ToByte('2'); break;
                    case 3: toMoba[9] = Convert.ToByte('0'); toMoba[10] = Convert.ToByte('4'); break;
                    case 4: toMoba[9] = Convert.ToByte('0'); toMoba[10] = Convert.ToByte('8'); break;
                    case 7: toMoba[9] = Convert.ToByte('4'); toMoba[10] = Convert.ToByte('0'); break;
                    default: toMoba[9] = Convert.ToByte('0'); toMoba[10] = Convert.ToByte('1'); break;
                } toMoba[11] = Convert.ToByte(0x0D);
            }
            return toMoba;
        }
        #endregion
    }
}
