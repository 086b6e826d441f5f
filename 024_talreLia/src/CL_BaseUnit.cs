/*
 * Holds the display state of a machine model drawn in a VectorDraw document and works on it:
 * selected target figures, a digitised polyline, section cuts through one or two terrain models
 * (DGM), rotations of entity groups, clip planes and per-view layer freezing. Virtual hooks such
 * as Initialize, Draw, SetView, AddPointToLine and ZoomCenter3D do nothing here unless overridden.
 * Nearly every operation reads m_vdDocument and m_clViewStatus. Whether several viewports are
 * shown (MultiViewIsOn) decides which views get cuts drawn and refreshed. Cut polylines are
 * tracked by handles whose figures are deleted before the handles are reassigned.
 */
using System;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Drawing;
using System.IO;

using aldenor.GEO;
using aldenor.GEO.aldenorTools;

using aldenor.DGM;
using aldenor.DGM_VD;
using aldenor.VDRAW;

using VectorDraw.Geometry;
using VectorDraw.Professional.Constants;
using VectorDraw.Render;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;


namespace talreLia
{
    public class CL_BaseUnit
    {
        #region Attribute

        /// <summary>
        /// Shared by every instance because it is static: the first RotateElements_XZ call creates
        /// this red helper line in that instance's document, and later calls, from any instance,
        /// only move its end points.
        /// </summary>
        private static vdLine clVdLine;

        /// <summary>
        /// Unit in which the crosswise branch of iDrawSchnitt reads the rotation it passes to
        /// Angle2Rad; defaults to radians.
        /// </summary>
        internal eAldenorUnitAngle m_eUnitAngles = eAldenorUnitAngle.Radian;

        /// <summary>
        /// Almost every drawing method dereferences this document without a null check, so it has
        /// to be set before they are used.
        /// </summary>
        internal vdDocument m_vdDocument = null;            // das Dokument in dem der Bagger angezeigt wird

        internal int m_nCount_ClearDocument = 0;
        internal int m_nLimit_ClearDocument = 100;
        internal bool m_nFastDocumentClearing = false;

        /// <summary>
        /// First terrain model. DrawSchnitt and iDrawSchnitt do nothing while it is null, and
        /// iCreateDgmSchnitt and DGMCutLine read its Punkte even when they cut the second model.
        /// </summary>
        internal CL_aldenorDGM_VDRAW m_clAldenorDGM_VD_Akt = null;
        /// <summary>
        /// Clipped copy of the first model around AktBasisPkt, rebuilt by CheckDGMsubset; it
        /// replaces the full model in iDrawSchnitt only when subsets are enabled and it is not
        /// null.
        /// </summary>
        internal CL_aldenorDGM_VDRAW m_clAldenorDGM_VD_AktSubNet = null;

        internal CL_aldenorDGM_VDRAW m_clAldenorDGM_VD_2 = null;
        /// <summary>
        /// Subset of the second model; it is rebuilt only inside CheckDGMsubset, which iDrawSchnitt
        /// calls on the first model's path, so both subsets always cover the same box.
        /// </summary>
        internal CL_aldenorDGM_VDRAW m_clAldenorDGM_VD_2SubNet = null;

        /// <summary>
        /// Gate for all cut drawing in DrawSchnitt; it is also passed to the selected-figure
        /// collection when offsets and visibility are recomputed.
        /// </summary>
        internal bool m_bDGM_On = false;
        /// <summary>
        /// The second model is cut only when this flag is set as well as m_bDrawSpurInterpoliert.
        /// </summary>
        internal bool m_bDGM2_On = false;

        internal int m_nIndTriang = -1;

        internal CL_SelectedObjectCollection m_liSelectedFigures = new CL_SelectedObjectCollection();  // die Objekt in die Bagger Baggert
        /// <summary>
        /// Passed to the collection by both DrawRubberband overloads.
        /// </summary>
        internal bool m_bShowRubberband = true;
        internal CL_aldenorPolyOffsetParameter m_clOffsetParameter = null;
        internal double m_dRadiusOfPointWithOffset = 0.1;

         /**
          * Variable um die View der 3D Ansicht zu steuern
          * m_bMultiViewIsOn - true  : wenn 4 Ansichten (nur 4), nach VFRONT geschalten wird, dann wird UVFRONT nach der VFRONT eingeschteltn
          *                  - false : wenn nur eine angezeigt wird, dann gibt es immer nur eine View und der ViewPort ist auf ganze Grundriss (bist auf VISW, VSE, VSW wird da nach vorher geschalten)
          */
        internal CL_ViewStatus m_clViewStatus = new CL_ViewStatus();

        internal vdRender.Mode m_eRenderMode = vdRender.Mode.Render;

        // weche view ist gerade selektiert
        internal eView m_eAktView = eView.Start_3D;

        // was wird wenn eine neu View eigestellt wird zusätzlich noch angezeiug
        // Diese Wert beziehen sind auf den Punkt der die Basiskoordinate des Baggers ist: also da wo von der Bagger gnau das Gps drauf liegt
        internal aldenor.GEO.Point3D m_clViewRangeMin = new aldenor.GEO.Point3D(-10, -10, -5);
        /// <summary>
        /// Together with m_clViewRangeMin these are offsets added to a reference point to form the
        /// zoom window in the ChangeToView helpers and ZoomCenter3D; with the defaults and a
        /// reference point at (0,0,0) the window spans (-10,-10,-5) to (10,10,5).
        /// </summary>
        internal aldenor.GEO.Point3D m_clViewRangeMax = new aldenor.GEO.Point3D(10, 10, 5);

        /**
         * Falls der Wert 0 geht ist er soll der Grundriss 
         *  - erst an die Stelle gezeigt werden wo AktPos bei ClViewRange.Max bezogen auf die Grundrissanzsicht am vorderen Rand des Viewports 
         *  - dann mußsan der Zoomfacktor wegen außerhalb AktPos anpassen
         *  - Falls AktPos nicht im Bild liegt wird noch ein weiter eneau Zommen
        */
        internal bool m_bAutoZoomCenter = true;
        /// <summary>
        /// Stored as the complement of the RangeAutoZoom property, so the default 0.8 is reported
        /// by the getter as 0.2.
        /// </summary>
        internal double m_dRangeAutoZoom = 0.8;
        internal bool m_bDrawOberwagen = true;          //true - dann wirds gezeigt, false: dann wird der Überwagen in der Ansicht nicht mit angezeigt

        /// <summary>
        /// Points collected between StartLine and EndLine; m_vdHndlDigiPolyLine refers to the
        /// figure currently drawing them, which every change deletes and draws anew.
        /// </summary>
        internal aldenor.GEO.PolyLine3D m_clDigiPolyLine = new aldenor.GEO.PolyLine3D();
        internal vdHandle m_vdHndlDigiPolyLine = null;
        /// <summary>
        /// Layer, width and colour used whenever the digitised polyline is redrawn; the StartLine
        /// overloads and the layer overloads of AddPointToLine, CloseLine and OpenLine overwrite
        /// them.
        /// </summary>
        internal string m_csDigiPolyLine_Layer = "GalvoNix_Line";
        internal double m_dDigiPolyLine_Width = 0;
        internal CL_aldenorColor m_clDigiPolyLine_Color = new CL_aldenorColor(Color.Red);
        /// <summary>
        /// True only for the duration of the Add in AddPointToLine(Point3D), so other code can tell
        /// that the point list is being extended.
        /// </summary>
        internal bool m_DoNotChangePoint = false;

        /// <summary>
        /// Signed distances along the cut direction, measured from the reference point: front and
        /// back serve the crosswise cut, left and right the lengthwise one. A negative value puts
        /// that end on the opposite side, so front 10 and back -5 give a 15-unit line through the
        /// reference point.
        /// </summary>
        internal double m_dCutLengthBack = -5;
        internal double m_dCutLengthFront = 10;
        internal double m_dCutLengthLeft = 5;
        internal double m_dCutLengthRight = -5;
        internal double m_dInternalTopForwardOffsetY = 0;
        internal double m_dTopForwardOffsetY = 0;

        /// <summary>
        /// Handles of the cut figures drawn by DrawSchnitt and the crosswise branch of
        /// iDrawSchnitt, one per model and view (LW/CW) plus an offset variant. ClearSchnitt and
        /// iCreateDgmSchnitt delete the figure behind a handle before it is reassigned; overwriting
        /// a handle any other way leaves the old polyline in the document.
        /// </summary>
        internal vdHandle m_vdHDL_PolyCutSpur1_LW = null;
        internal vdHandle m_vdHDL_PolyCutSpur1_CW = null;
        internal vdHandle m_vdHDL_PolyCutDgm1_LW = null;
        internal vdHandle m_vdHDL_PolyCutDgm1WithOffset_LW = null;
        internal vdHandle m_vdHDL_PolyCutDgm1_CW = null;
        internal vdHandle m_vdHDL_PolyCutDgm1WithOffset_CW = null;

        /// <summary>
        /// The _New handles are filled by the second branch of iDrawSchnitt, which every view other
        /// than Crosswise takes.
        /// </summary>
        internal vdHandle m_vdHDL_PolyCutSpur1_LW_New = null;
        internal vdHandle m_vdHDL_PolyCutSpur1_CW_New = null;
        internal vdHandle m_vdHDL_PolyCutDgm1_LW_New = null;
        internal vdHandle m_vdHDL_PolyCutDgm1WithOffset_LW_New = null;
        internal vdHandle m_vdHDL_PolyCutDgm1_CW_New = null;
        internal vdHandle m_vdHDL_PolyCutDgm1WithOffset_CW_New = null;

        /// <summary>
        /// Width and colour of the first model's cut lines; the _New pair is used by the second
        /// iDrawSchnitt branch, and the public setters write both so they normally agree.
        /// </summary>
        internal double m_dWidthSpurInterpoliert1 = 0.1;
        internal CL_aldenorColor m_clColorSpurInterpoliert1 = new CL_aldenorColor(Color.FromArgb(226, 0, 26));
        internal double m_dWidthSpurInterpoliert1_New = 0.1;
        internal CL_aldenorColor m_clColorSpurInterpoliert1_New = new CL_aldenorColor(Color.FromArgb(226, 0, 26));

        /// <summary>
        /// When set, the straight cut line itself, before it is projected onto the model, is drawn
        /// as well into the matching Spur handle.
        /// </summary>
        internal bool m_bDebugDrawSpur = false;
        /// <summary>
        /// Recomputed by SetFlag_DrawSpurInterpoliert; iCreateDgmSchnitt and iDrawSchnitt draw no
        /// model cut while it is false.
        /// </summary>
        internal bool m_bDrawSpurInterpoliert = false;

        /// <summary>
        /// These names equal what Layername returns for the matching ePilotLayer values. That is
        /// how InitializeInternalLayerStatusToViews freezes exactly the layers the cuts are drawn
        /// on, so a rename here has to be mirrored in Layername.
        /// </summary>
        internal string m_csLayerOfCut_CW_DGM1 = "GalvoNix_3A_CW";
        internal string m_csLayerOfCutOffset_CW_DGM1 = "GalvoNix_3AO_CW";
        internal string m_csLayerOfCut_LW_DGM1 = "GalvoNix_3A_LW";
        internal string m_csLayerOfCutOffset_LW_DGM1 = "GalvoNix_3AO_LW";
        internal string m_csLayerOfCut_CW_DGM2 = "GalvoNix_3B_CW";
        internal string m_csLayerOfCutOffset_CW_DGM2 = "GalvoNix_3BO_CW";
        internal string m_csLayerOfCut_LW_DGM2 = "GalvoNix_3B_LW";
        internal string m_csLayerOfCutOffset_LW_DGM2 = "GalvoNix_3BO_LW";

        internal vdHandle m_vdHDL_PolyCutSpur2_LW = null;
        internal vdHandle m_vdHDL_PolyCutSpur2_CW = null;
        internal vdHandle m_vdHDL_PolyCutDgm2_LW = null;
        internal vdHandle m_vdHDL_PolyCutDgm2WithOffset_LW = null;
        internal vdHandle m_vdHDL_PolyCutDgm2_CW = null;
        internal vdHandle m_vdHDL_PolyCutDgm2WithOffset_CW = null;

        internal vdHandle m_vdHDL_PolyCutSpur2_LW_New = null;
        internal vdHandle m_vdHDL_PolyCutSpur2_CW_New = null;
        internal vdHandle m_vdHDL_PolyCutDgm2_LW_New = null;
        internal vdHandle m_vdHDL_PolyCutDgm2WithOffset_LW_New = null;
        internal vdHandle m_vdHDL_PolyCutDgm2_CW_New = null;
        internal vdHandle m_vdHDL_PolyCutDgm2WithOffset_CW_New = null;

        internal double m_dWidthSpurInterpoliert2 = 0.1;
        internal CL_aldenorColor m_clColorSpurInterpoliert2 = new CL_aldenorColor(Color.OrangeRed);
        internal double m_dWidthSpurInterpoliert2_New = 0.1;
        internal CL_aldenorColor m_clColorSpurInterpoliert2_New = new CL_aldenorColor(Color.OrangeRed);

        /// <summary>
        /// Corners of the current subset box (Z kept at 0) and whether that box is valid; all four
        /// are maintained by CheckDGMsubset.
        /// </summary>
        internal aldenor.GEO.Point3D m_clPktUL_DGM = new aldenor.GEO.Point3D();
        internal aldenor.GEO.Point3D m_clPktOR_DGM = new aldenor.GEO.Point3D();
        internal bool m_bUseDGMsubset = false;
        internal bool m_bDGMsubsetBoxDefined = false;
        /// <summary>
        /// Half-width of the subset box that iDrawSchnitt passes to CheckDGMsubset: 30 gives a 60
        /// by 60 square.
        /// </summary>
        internal double m_dSubNetRange = 30;

        #endregion Attribute

        /// <summary>
        /// Calls the virtual Initialize, so an override runs before the body of the derived
        /// constructor: it can rely on field initialisers, which have already run, but not on
        /// anything the derived constructor body sets.
        /// </summary>
        public CL_BaseUnit()
        {
            Initialize();
        }

        #region Properties (User)

        public eAldenorUnitAngle UnitAngles
        {
            get { return m_eUnitAngles; }
            set { m_eUnitAngles = value; }
        }

        [XmlIgnore]
        public virtual Point3D AktBasisPkt
        {
            // Here each read yields a new point from Point3D's default constructor and writes are
            // discarded; CheckDGMsubset centres the subset box on this value, so a model whose
            // subset should follow a position needs an override.
            get { return new Point3D(); }
            set { }
        }

        /// <summary>
        /// Aktuelles DGM (DGM das von Trimble erzeigt wird)
        /// </summary>
        [XmlIgnore]
        public CL_aldenorDGM_VDRAW AktuellesDGM
        {
            get { return m_clAldenorDGM_VD_Akt; }
            set { m_clAldenorDGM_VD_Akt = value; }
        }

        /// <summary>
        /// ein zusätzlich eingegben DGM, das angezeigt werden kann
        /// </summary>
        [XmlIgnore]
        public CL_aldenorDGM_VDRAW DGM_2
        {
            get { return m_clAldenorDGM_VD_2; }
            set { m_clAldenorDGM_VD_2 = value; }
        }

        /// <summary>
        /// Ist das erste DGM aktiviert
        /// </summary>
        [XmlIgnore]
        public bool DGMon
        {
            get { return m_bDGM_On; }
            set 
            { 
                // The flag is stored first because the visibility refresh reads m_bDGM_On; the new
                // value is also handed to ChangeOffsetOfSelectedFigure as its
                // bOnlyHorizontalDisplacement argument.
                m_bDGM_On = value;

                ChangeOffsetOfSelectedFigure(m_bDGM_On);

                SetVisibilityOfSelectedFigure(m_eAktView);
            }
        }

        [XmlIgnore]
        public bool DGM2on
        {
            get { return m_bDGM2_On; }
            set { m_bDGM2_On = value; }
        }

        [XmlIgnore]
        public bool UseDGMsubset
        {
            get { return m_bUseDGMsubset; }
            set { m_bUseDGMsubset = value; }
        }

        [XmlIgnore]
        public double RangeOfDGMsubset
        {
            get { return m_dSubNetRange; }
            set { m_dSubNetRange = value; }
        }

        [XmlIgnore]
        public bool ShowRubberband
        {
            get { return m_bShowRubberband; }
            set { m_bShowRubberband = value; }
        }

        public bool DrawOberwagen
        {
            get { return m_bDrawOberwagen; }
            set { m_bDrawOberwagen = value; }
        }

        public bool AutoZoomToCenter
        {
            get { return m_bAutoZoomCenter; }
            set { m_bAutoZoomCenter = value; }
        }

        public double RangeAutoZoom
        {
            // Getter and setter each take the complement, so a round trip is consistent: setting
            // 0.3 stores 0.7 and reading returns 0.3 again, up to floating-point rounding.
            get { return 1 - m_dRangeAutoZoom; }
            set { m_dRangeAutoZoom = 1 - value; }
        }

        public aldenor.GEO.Point3D ViewRangeMin
        {
            get { return m_clViewRangeMin; }
            // Copies the coordinates into the existing point instead of replacing it, so a
            // reference obtained from the getter sees the change; a null value throws when its X
            // is read.
            set { m_clViewRangeMin.Set(value.X, value.Y, value.Z); }
        }

        public aldenor.GEO.Point3D ViewRangeMax
        {
            get { return m_clViewRangeMax; }
            set { m_clViewRangeMax.Set(value.X, value.Y, value.Z); }
        }

        /// <summary>
        /// der Name vom Layer wo die Polyline des Baggers gezeichnet wird
        /// </summary>
        [XmlIgnore]
        public string DigiPolyLine_Layer
        {
            get { return m_csDigiPolyLine_Layer; }
            set { m_csDigiPolyLine_Layer = value; }
        }

        /// <summary>
        /// die Liniendicke bei der Polyline des Baggers
        /// </summary>
        [XmlIgnore]
        public double DigiPolyLine_Width
        {
            get { return m_dDigiPolyLine_Width; }
            set { m_dDigiPolyLine_Width = value; }
        }

        /// <summary>
        /// die Farbe der Linie bei der Polyline des Baggers
        /// </summary>
        [XmlIgnore]
        public CL_aldenorColor DigiDigiPolyLine_Color
        {
            get { return m_clDigiPolyLine_Color; }
            set { m_clDigiPolyLine_Color = value; }
        }

        [XmlIgnore]
        public CL_aldenorColor ColorSpurInterpoliert
        {
            get { return m_clColorSpurInterpoliert1; }
            // Writes both the main and the _New colour so both iDrawSchnitt branches draw with it;
            // the getter returns only the main one.
            set { m_clColorSpurInterpoliert1 = value; m_clColorSpurInterpoliert1_New = value; }
        }
        [XmlIgnore]
        public CL_aldenorColor ColorSpurInterpoliert_DGM2
        {
            get { return m_clColorSpurInterpoliert2; }
            set
            {
                m_clColorSpurInterpoliert2 = value;
                // Setting this property also updates the colour used by the alternative cut
                // branch.
                m_clColorSpurInterpoliert2_New = value;
            }
        }

        [XmlIgnore]
        public double WidthSpurInterpoliert
        {
            get { return m_dWidthSpurInterpoliert1; }
            set 
            { 
                // As with the colour, both widths are set so the crosswise and the other cut
                // branch stay alike.
                m_dWidthSpurInterpoliert1 = value;
                m_dWidthSpurInterpoliert1_New = value;
            }
        }

        [XmlIgnore]
        public double WidthSpurInterpoliert_DGM2
        {
            get { return m_dWidthSpurInterpoliert2; }
            set { m_dWidthSpurInterpoliert2 = value; m_dWidthSpurInterpoliert2_New = value; }
        }

        public double CutLengthBack
        {
            get { return m_dCutLengthBack; }
            set { m_dCutLengthBack = value; }
        }

        public double CutLengthFront
        {
            get { return m_dCutLengthFront; }
            set { m_dCutLengthFront = value; }
        }

        public double CutLengthLeft
        {
            get { return m_dCutLengthLeft; }
            set { m_dCutLengthLeft = value; }
        }

        public double CutLengthRight
        {
            get { return m_dCutLengthRight; }
            set { m_dCutLengthRight = value; }
        }

        public double TopForwardOffsetY
        {
            get { return m_dTopForwardOffsetY; }
            set { m_dTopForwardOffsetY = value; }
        }

        [XmlIgnore]
        public bool DebugDrawSpur
        {
            get { return m_bDebugDrawSpur; }
            set { m_bDebugDrawSpur = value; }
        }
        
        public CL_SelectedFigureParameter SelFigParameter
        {
            // Reads and replaces the collection's own parameter object rather than a copy held
            // here.
            get { return m_liSelectedFigures.m_clSelFigParameter; }
            set { m_liSelectedFigures.m_clSelFigParameter = value; }
        }

        public vdDocument VDraw_Document
        {
            get { return m_vdDocument; }
        }

        public vdRender.Mode RenderMode
        {
            get { return m_eRenderMode; }
            set { m_eRenderMode = value; }
        }

        [XmlIgnore]
        public CL_ViewStatus ViewStatus
        {
            get { return m_clViewStatus; }
        }

        [XmlIgnore]
        public CL_aldenorPolyOffsetParameter OffsetParameter
        {
            get { return m_clOffsetParameter; }
            set { m_clOffsetParameter = value; }
        }

        #endregion Properties (User)


        #region Digi

        /// <summary>
        /// virtuell Funktion die je nach Baggertyp die Instanzvarieblen mit Werten besetzt
        /// </summary>
        public virtual void Initialize()
        {

        }

        /// <summary>
        /// Maps a layer enum to the fixed layer name used in the document; a value without a case
        /// falls back to "GalvoNix", the same name as the GalvoNix case. Example:
        /// GalvoNix_Cut_LW_DGM2 yields "GalvoNix_3B_LW".
        /// </summary>
        public static string Layername(ePilotLayer eLayer)
        {
            string csLayer = "GalvoNix";

            switch (eLayer)
            {
                case ePilotLayer.GalvoNix:
                    csLayer = "GalvoNix";
                    break;
                case ePilotLayer.GalvoNix_BaseUnit:
                    csLayer = "GalvoNix_1";
                    break;
                case ePilotLayer.GalvoNix_Equipment:
                    csLayer = "GalvoNix_2";
                    break;
                case ePilotLayer.GalvoNix_Bucket2:
                    csLayer = "GalvoNix_2A";
                    break;
                case ePilotLayer.GalvoNix_Bucket3:
                    csLayer = "GalvoNix_2B";
                    break;
                case ePilotLayer.GalvoNix_Cut_CW_DGM1:
                    csLayer = "GalvoNix_3A_CW";
                    break;
                case ePilotLayer.GalvoNix_CutOffset_CW_DGM1:
                    csLayer = "GalvoNix_3AO_CW";
                    break;
                case ePilotLayer.GalvoNix_Cut_CW_DGM2:
                    csLayer = "GalvoNix_3B_CW";
                    break;
                case ePilotLayer.GalvoNix_CutOffset_CW_DGM2:
                    csLayer = "GalvoNix_3BO_CW";
                    break;
                case ePilotLayer.GalvoNix_Cut_LW_DGM1:
                    csLayer = "GalvoNix_3A_LW";
                    break;
                case ePilotLayer.GalvoNix_CutOffset_LW_DGM1:
                    csLayer = "GalvoNix_3AO_LW";
                    break;
                case ePilotLayer.GalvoNix_Cut_LW_DGM2:
                    csLayer = "GalvoNix_3B_LW";
                    break;
                case ePilotLayer.GalvoNix_CutOffset_LW_DGM2:
                    csLayer = "GalvoNix_3BO_LW";
                    break;
                case ePilotLayer.GalvoNix_SelectedFigure:
                    csLayer = "GalvoNix_4";
                    break;
                case ePilotLayer.GalvoNix_SelectedFigureOffset:
                    csLayer = "GalvoNix_4Offset";
                    break;
                case ePilotLayer.GalvoNix_RubberBand:
                    csLayer = "GalvoNix_RubberBand";
                    break;
                case ePilotLayer.GalvoNix_OrientationLine_LW:
                    csLayer = "GalvoNix_OrientationLine_LW";
                    break;
                case ePilotLayer.GalvoNix_OrientationLine_CW:
                    csLayer = "GalvoNix_OrientationLine_CW";
                    break;
                case ePilotLayer.GalvoNix_DGM1:
                    csLayer = "GalvoNix_DGM1";
                    break;
                case ePilotLayer.GalvoNix_DGM2:
                    csLayer = "GalvoNix_DGM2";
                    break;
                case ePilotLayer.GalvoNix_Line:
                    csLayer = "GalvoNix_Line";
                    break;
                case ePilotLayer.GalvoNix_Grid:
                    csLayer = "GalvoNix_Grid";
                    break;
            }
            return csLayer;
        }

        /// <summary>
        /// löscht die Selektierte Figur
        /// </summary>
        public void ClearSelectedFigure()
        {
            m_liSelectedFigures.Clear();
        }

        public virtual void SetFlag_DrawSpurInterpoliert(bool bDefaultValue)
        {
            // With several viewports the cut is wanted whenever a crosswise or lengthwise viewport
            // is shown, even if the default is false; in single view the default is taken as is.
            // Example: default false with a lengthwise viewport on yields true.
            if (m_clViewStatus.MultiViewIsOn)
            {
                // es wird nur Spur gezeigt wenn der Baggaer Querdarstellung oder Längsdarstellung ist
                m_bDrawSpurInterpoliert = (bDefaultValue || m_clViewStatus.ViewIsOn(eView.Crosswise) || m_clViewStatus.ViewIsOn(eView.Lengthwise));
            }
            else
            {
                m_bDrawSpurInterpoliert = bDefaultValue;
            }
        }

        internal virtual void iSetVisibilityOfDgmCutSpur(eView eNewView)
        {
        }

        public virtual void SetVisibilityOfDgmCutSpur(eView eNewView)
        {
            // The hook runs for the requested view first; in multi-view the crosswise and
            // lengthwise viewports that are shown are handled too, skipping the one just done so
            // no view is processed twice.
            iSetVisibilityOfDgmCutSpur(eNewView);

            if (m_clViewStatus.MultiViewIsOn)
            {
                // alle andere ansichten auch das Flag ändern damits stimmt
                if (eNewView != eView.Crosswise && m_clViewStatus.ViewIsOn(eView.Crosswise))
                    iSetVisibilityOfDgmCutSpur(eView.Crosswise);
                if (eNewView != eView.Lengthwise && m_clViewStatus.ViewIsOn(eView.Lengthwise))
                    iSetVisibilityOfDgmCutSpur(eView.Lengthwise);
            }
        }

        public virtual void SetVisibilityOfSelectedFigure(eView eNewView)
        {
            // Visibility is recomputed for each of the five views whatever view is passed, so a
            // change made while one view is current is also right when another viewport or a later
            // view shows the figure.
            m_liSelectedFigures.SetVisibilityOfSelectedFigure(m_clViewStatus, eView.Start_3D, m_bDGM_On);
            m_liSelectedFigures.SetVisibilityOfSelectedFigure(m_clViewStatus, eView.Top, m_bDGM_On);
            m_liSelectedFigures.SetVisibilityOfSelectedFigure(m_clViewStatus, eView.Top_Forward, m_bDGM_On);
            m_liSelectedFigures.SetVisibilityOfSelectedFigure(m_clViewStatus, eView.Crosswise, m_bDGM_On);
            m_liSelectedFigures.SetVisibilityOfSelectedFigure(m_clViewStatus, eView.Lengthwise, m_bDGM_On);
        }

        /// <summary>
        /// setzt die Figur die wir selektiert haben, die als Bagger gezeichnet werden soll
        /// </summary>
        /// <param name="vdHndlSelectedFigure"></param>
        /// <param name="dPenWidth"></param>
        /// <param name="nColorIndex"></param>
        /// <param name="clOffsetParameter"></param>
        public void SetSelectedFigure(vdHandle vdHndlSelectedFigure, double dPenWidth, int nColorIndex, CL_aldenorPolyOffsetParameter clOffsetParameter)
        {
            // Replaces the whole selection with this one figure, then refreshes visibility; the
            // AddSelectedFigure overloads keep the figures already present.
            ClearSelectedFigure();
            m_liSelectedFigures.Add(vdHndlSelectedFigure, dPenWidth, nColorIndex, clOffsetParameter);

            SetVisibilityOfSelectedFigure(m_eAktView);
        }

        /// <summary>
        /// setzt die Figur die wir selektiert haben, die als Bagger gezeichnet werden soll
        /// </summary>
        /// <param name="vdHndlSelectedFigure"></param>
        /// <param name="clPoint"></param>
        public void SetSelectedFigure(vdHandle vdHndlSelectedFigure, aldenor.GEO.Point3D clPoint)
        {
            ClearSelectedFigure();
            m_liSelectedFigures.Add(vdHndlSelectedFigure, clPoint);

            SetVisibilityOfSelectedFigure(m_eAktView);
        }

        /// <summary>
        /// setzt die Figur die wir selektiert haben, die als Bagger gezeichnet werden soll
        /// </summary>
        /// <param name="vdHndlSelectedFigure"></param>
        /// <param name="clPoint"></param>
        /// <param name="dRadius"></param>
        /// <param name="clOffsetParameter"></param>
        public void SetSelectedFigure(vdHandle vdHndlSelectedFigure, aldenor.GEO.Point3D clPoint, double dRadius, CL_aldenorPolyOffsetParameter clOffsetParameter)
        {
            ClearSelectedFigure();
            m_liSelectedFigures.Add(vdHndlSelectedFigure, clPoint, dRadius, clOffsetParameter);

            SetVisibilityOfSelectedFigure(m_eAktView);
        }

        /// <summary>
        /// fügt die Figur zu der momentanen Liste ohne die andere zu löschen
        /// </summary>
        /// <param name="vdHndlSelectedFigure"></param>
        /// <param name="dPenWidth"></param>
        /// <param name="nColorIndex"></param>
        /// <param name="clOffsetParameter"></param>
        public void AddSelectedFigure(vdHandle vdHndlSelectedFigure, double dPenWidth, int nColorIndex, CL_aldenorPolyOffsetParameter clOffsetParameter)
        {
            // Appends without clearing; each add ends with a full visibility refresh over all five
            // views, so adding many figures repeats that refresh once per figure.
            m_liSelectedFigures.Add(vdHndlSelectedFigure, dPenWidth, nColorIndex, clOffsetParameter);

            SetVisibilityOfSelectedFigure(m_eAktView);
        }

        /// <summary>
        /// fügt die Figur zu der momentanen Liste ohne die andere zu löschen
        /// </summary>
        /// <param name="vdHndlSelectedFigure"></param>
        /// <param name="clPoint"></param>
        public void AddSelectedFigure(vdHandle vdHndlSelectedFigure, aldenor.GEO.Point3D clPoint)
        {
            m_liSelectedFigures.Add(vdHndlSelectedFigure, clPoint);

            SetVisibilityOfSelectedFigure(m_eAktView);
        }

        /// <summary>
        /// fügt die Figur zu der momentanen Liste ohne die andere zu löschen
        /// </summary>
        /// <param name="vdHndlSelectedFigure"></param>
        /// <param name="clPoint"></param>
        /// <param name="dRadius"></param>
        /// <param name="clOffsetParameter"></param>
        public void AddSelectedFigure(vdHandle vdHndlSelectedFigure, aldenor.GEO.Point3D clPoint, double dRadius, CL_aldenorPolyOffsetParameter clOffsetParameter)
        {
            m_liSelectedFigures.Add(vdHndlSelectedFigure, clPoint, dRadius, clOffsetParameter);

            SetVisibilityOfSelectedFigure(m_eAktView);
        }


        /// <summary>
        /// zeichnet das Rubberband anhand des Aktuellen referenzpunktes (AktBasisPunkt)
        /// </summary>
        /// <param name="clRefPoint"></param>
        public void DrawRubberband(aldenor.GEO.Point3D clRefPoint)
        {
            // The last argument is DGMon, that is the current m_bDGM_On.
            m_liSelectedFigures.DrawRubberband(clRefPoint, m_bShowRubberband, DGMon);
        }

        public void DrawRubberband(aldenor.GEO.Point3D clRefPointLeft, aldenor.GEO.Point3D clRefPointRight, ref eEquipmentReference _eEquipmentAutoReference)
        {
            // The equipment reference is passed by ref, so the collection can change the caller's
            // value while drawing between the two reference points.
            m_liSelectedFigures.DrawRubberband(clRefPointLeft, clRefPointRight, m_bShowRubberband, ref _eEquipmentAutoReference, DGMon);
        }

        public vdPolyline GetDGMPoly(int WhichDGM)
        {
            // Only 1 and 2 are recognised and only crosswise cuts are returned: the offset cut
            // when its handle is set, otherwise the plain cut. Any other number yields null.
            switch (WhichDGM)
            {
                case 1:
                    if (m_vdHDL_PolyCutDgm1WithOffset_CW != null)
                        return (vdPolyline)m_vdDocument.FindFromHandle(m_vdHDL_PolyCutDgm1WithOffset_CW, typeof(vdPolyline));
                    else return (vdPolyline)m_vdDocument.FindFromHandle(m_vdHDL_PolyCutDgm1_CW, typeof(vdPolyline));
                case 2:
                    if (m_vdHDL_PolyCutDgm2WithOffset_CW != null)
                        return (vdPolyline)m_vdDocument.FindFromHandle(m_vdHDL_PolyCutDgm2WithOffset_CW, typeof(vdPolyline));
                    else return (vdPolyline)m_vdDocument.FindFromHandle(m_vdHDL_PolyCutDgm2_CW, typeof(vdPolyline));

            }
            return null;
        }

        /// <summary>
        /// Wechselt die Offset Seite von der selektierten Figure
        /// 
        /// Wird benutzt für das Wechseln der Offset Seite im Baggerparameter-Formular
        /// </summary>
        /// <param name="clOffsetParameter"></param>
        public void ChangeSideOfSelectedFigure(CL_aldenorPolyOffsetParameter clOffsetParameter)
        {
            // The given parameters go only to the collection; m_clOffsetParameter, which the cut
            // offset lines use, is left as it was.
            m_liSelectedFigures.ChangeSideOfSelectedFigure(clOffsetParameter, m_bDGM_On);

            SetVisibilityOfSelectedFigure(m_eAktView);
        }

        /// <summary>
        /// Wechselt den Horizontale und den vertikale Abstand der selektierten Figure
        /// 
        /// Wird benutzt für das Wechseln der Offset Abstände im Baggerparameter-Formular
        /// </summary>
        /// <param name="clOffsetParameter"></param>
        public void ChangeOffsetOfSelectedFigure(CL_aldenorPolyOffsetParameter clOffsetParameter)
        {
            // Here too m_clOffsetParameter is not updated, so cut offset lines keep the old
            // vertical distance until it is set through OffsetParameter.
            m_liSelectedFigures.ChangeOffsetOfSelectedFigure(clOffsetParameter, m_bDGM_On, m_eAktView);

            SetVisibilityOfSelectedFigure(m_eAktView);
        }

        /// <summary>
        /// Wechselt den Horizontalen des Offsets 
        /// </summary>
        internal void ChangeOffsetOfSelectedFigure(bool bOnlyHorizontalDisplacement)
        {
            // Uses the stored m_clOffsetParameter; the DGMon setter calls this overload with the
            // DGM flag as the argument.
            m_liSelectedFigures.ChangeOffsetOfSelectedFigure(m_clOffsetParameter, bOnlyHorizontalDisplacement, m_eAktView);

            SetVisibilityOfSelectedFigure(m_eAktView);
        }

        /// <summary>
        /// Funktion zum Ermitteln der Höhe der selektierten Figur (der Bagger) im Punkt clAktPoint.
        /// </summary>
        /// <param name="clAktPoint">die Position von der momentanen Höhe von der Minimas des Bagger Modells wird errechnet</param>
        /// <param name="dVerticalOffset">Delhöhe der Figur die überlagert wird</param>
        public double DeltaHeightToSelectedFigure(aldenor.GEO.Point3D clAktPoint, double dVerticalOffset)
        {
            return m_liSelectedFigures.DeltaHeightToSelectedFigure(clAktPoint, dVerticalOffset);
        }



        /// <summary>
        /// Lotfusspunkt eine 2D-Polyline herausfinden
        /// </summary>
        /// <param name="clAktPunkt">der Punkt zu dem wer den Lotfusspunkt ermittelen wollen</param>
        /// <param name="clPolyline">die PolyLine auf der wir den Lotfusspunkt herausfinden wollen</param>
        /// <returns>ggf. der Lotfusspunkt, falls es nihct glakt und der Propjectionspunkt der Polyline </returns>
        internal static aldenor.GEO.Point3D LotPunkt2D(aldenor.GEO.Point3D clAktPunkt, aldenor.GEO.PolyLine3D clPolyline)
        {
            // Scans each segment, including the closing one of a closed polyline, keeps the foot
            // point nearest to clAktPunkt in plan, then gives it a Z interpolated linearly along
            // that segment by plan distance. Returns null when no segment yields a foot point.
            Point3D pkt1 = null;
            Point3D pkt2 = null;
            Point3D pktLot = null;
            Point3D pktLotMin = null;

            double dDistance = double.MaxValue;
            // n points give n-1 segments, or n when closed, the last one running back to point 0;
            // for an open polyline with no points the count is -1 and the loop is skipped.
            int nCount = clPolyline.Closed ? clPolyline.Count : clPolyline.Count - 1;
            int nIndexMin = -1;

            for (int i = 0; i < nCount; i++)
            {
                pkt1 = clPolyline[i];

                // Wraps to the first point only for the closing segment of a closed polyline.
                if (i < clPolyline.Count - 1)
                    pkt2 = clPolyline[i + 1];
                else
                    pkt2 = clPolyline[0];


                pktLot = aldenorGeo.LotPntLine2D(clAktPunkt, pkt1, pkt2, true);
                if (pktLot != null)
                {
                    if (pktLot.Distance2D(clAktPunkt) < dDistance)
                    {
                        // Copied so the Z assignment below changes only the returned point.
                        pktLotMin = new Point3D(pktLot);
                        dDistance = pktLot.Distance2D(clAktPunkt);
                        nIndexMin = i;
                    }
                }
            }

            if (nIndexMin != -1)
            {
                // Wraps to index 0 when the nearest segment is the closing one.
                int nIndexNext = nIndexMin + 1;
                if (nIndexNext > clPolyline.Count - 1)
                    nIndexNext = 0;

                // Example: segment (0,0,10) to (4,0,14) and foot point (1,0): length 4, distance
                // 1, height change 4, so Z = 10 + (4/4)*1 = 11. A zero-length segment takes the
                // start Z, which keeps the division from being by zero.
                double dDeltaZ_1_2 = clPolyline[nIndexMin].Distance2D(clPolyline[nIndexNext]);
                double dDeltaZ_1_Lot = clPolyline[nIndexMin].Distance2D(pktLotMin);

                if (dDeltaZ_1_2 == 0)
                    pktLotMin.Z = clPolyline[nIndexMin].Z;
                else
                {

                    double dDeltaZ = clPolyline[nIndexNext].Z - clPolyline[nIndexMin].Z;
                    pktLotMin.Z = clPolyline[nIndexMin].Z + ((dDeltaZ / dDeltaZ_1_2) * dDeltaZ_1_Lot);
                }
            }

            return pktLotMin;
        }

        /// <summary>
        /// Lotfusspunkt eine 2D-Polyline herausfinden
        /// </summary>
        /// <param name="clAktPunkt">der Punkt zu dem wer den Lotfusspunkt ermittelen wollen</param>
        /// <param name="clPolyline">die PolyLine auf der wir den Lotfusspunkt herausfinden wollen</param>
        /// <returns>ggf. der Lotfusspunkt, falls es nihct glakt und der Propjectionspunkt der Polyline </returns>
        internal static aldenor.GEO.Point3D LotPunkt2D_EX(aldenor.GEO.Point3D clAktPunkt, aldenor.GEO.PolyLine3D clPolyline)
        {
            // Chooses between the segment foot point and the point from PunktImTotenWinkel,
            // whichever is nearer in plan; a tie goes to the foot point. Without a foot point the
            // other result is returned, which may itself be null.
            Point3D pktLotMin = LotPunkt2D(clAktPunkt, clPolyline);
            Point3D pktLiegt = clPolyline.PunktImTotenWinkel(clAktPunkt);

            if (pktLotMin != null)
            {
                if (pktLiegt != null && pktLiegt.Distance2D(clAktPunkt) < pktLotMin.Distance2D(clAktPunkt))
                    return pktLiegt;
                else return pktLotMin;
            }
            else return pktLiegt;
        }


        /// <summary>
        /// Lotfusspunkt eine 3D-Polyline herausfinden
        /// </summary>
        /// <param name="clAktPunkt">der Punkt zu dem wer den Lotfusspunkt ermittelen wollen</param>
        /// <param name="clPolyline">die PolyLine auf der wir den Lotfusspunkt herausfinden wollen</param>
        /// <returns>ggf. der Lotfusspunkt, falls es nihct glakt und der Propjectionspunkt der Polyline </returns>
        internal static aldenor.GEO.Point3D LotPunkt3D(aldenor.GEO.Point3D clAktPunkt, aldenor.GEO.PolyLine3D clPolyline)
        {
            // Same scan as LotPunkt2D but with LotPntLine, whose result keeps its own Z, so no
            // interpolation follows; candidates are still ranked by plan distance. If no segment
            // yields a foot point, LotPunkt2D is tried instead.
            Point3D pkt1 = null;
            Point3D pkt2 = null;
            Point3D pktLot = null;
            Point3D pktLotMin = null;

            double dDistance = double.MaxValue;
            int nCount = clPolyline.Closed ? clPolyline.Count : clPolyline.Count - 1;

            for (int i = 0; i < nCount; i++)
            {
                pkt1 = clPolyline[i];

                if (i < clPolyline.Count - 1)
                    pkt2 = clPolyline[i + 1];
                else
                    pkt2 = clPolyline[0];


                pktLot = aldenorGeo.LotPntLine(clAktPunkt, pkt1, pkt2, true);
                if (pktLot != null)
                {
                    if (pktLot.Distance2D(clAktPunkt) < dDistance)
                    {
                        pktLotMin = new Point3D(pktLot);
                        dDistance = pktLot.Distance2D(clAktPunkt);
                    }
                }
            }

            if (pktLotMin != null)
                return pktLotMin;

            pktLotMin = LotPunkt2D(clAktPunkt, clPolyline);

            return pktLotMin;
        }

        /// <summary>
        /// der Lotfusspunkt auf einer 3D-Polyline herausfinden, wenn kein Lotfußpunkt existiert den Transformationspunkt dieser Line
        /// </summary>
        /// <param name="clAktPunkt">der Punkt zu dem wer den Lotfusspunkt ermittelen wollen</param>
        /// <param name="clPolyline">die PolyLine auf der wir den Lotfusspunkt herausfinden wollen</param>
        /// <returns>ggf. der Lotfusspunkt, falls es nihct glakt und der Propjectionspunkt der Polyline </returns>
        internal static aldenor.GEO.Point3D LotPunkt3D_EX(aldenor.GEO.Point3D clAktPunkt, aldenor.GEO.PolyLine3D clPolyline)
        {
            // Same choice as in LotPunkt2D_EX, with the 3D foot point as the first candidate.
            Point3D pktLotMin = LotPunkt3D(clAktPunkt, clPolyline);
            Point3D pktLiegt = clPolyline.PunktImTotenWinkel(clAktPunkt);

            if (pktLotMin != null)
            {
                if (pktLiegt != null && pktLiegt.Distance2D(clAktPunkt) < pktLotMin.Distance2D(clAktPunkt))
                    return pktLiegt;
                else return pktLotMin;
            }
            else return pktLiegt;
        }

        // löscht das Pattern aus dem User Dokument (hat keine organsatorische Zugehörigkeit zu dem Baggermodell)
        internal void DeleteAllHatches(vdDocument vdDoc)
        {
            // The selection is attached with SetUnRegisterDocument instead of being added to
            // vdDoc.Selections, unlike the rotation helpers, which add theirs and remove it
            // afterwards. The filter names every layer so hatches on all layers match, and only
            // type vdPolyhatch.
            vdSelection vdSel = new vdSelection("DelHatches");
            vdSel.SetUnRegisterDocument(vdDoc);
            vdFilterObject vdFilter = new vdFilterObject();

            foreach (vdLayer ll in vdDoc.Layers)
            {
                vdFilter.Layers.AddItem(ll.Name);
            }

            vdFilter.Types.AddItem("vdPolyhatch");

            vdSel.FilterSelect(vdFilter);

            // Each matched hatch is deleted through its handle; the whole document is affected,
            // not only entities of this model.
            foreach (vdFigure fig in vdSel)
            {
                CL_aldenorVDRAW.DeleteEntity(vdDoc, fig.Handle);
            }
        }

 

        /// <summary>
        /// Rotation einer Entitie bezüglich einer x-Achse
        /// </summary>
        /// <param name="dRotation"></param>
        /// <param name="clRotationPoint"></param>
        /// <param name="Entities"></param>
        internal void RotateElements_X(double dRotation, Point3D clRotationPoint, vdEntities Entities)
        {
            // Null or empty entity collections return before any selection is created.
            if (Entities == null || Entities.Count == 0)
                return;

            // The temporary selection is added under the name "Rotation" and removed in the
            // clean-up at the end, so on return no selection is left behind.
            vdSelection Sel = m_vdDocument.Selections.Add("Rotation");
            gPoints RotPoints = new gPoints(4);

            // Axis points are computed in world coordinates and converted with the active layout's
            // World2UserMatrix before the rotate command gets them.
            Matrix matrix = m_vdDocument.ActiveLayOut.World2UserMatrix;

            Sel.RemoveAll();
            foreach (vdFigure ent in Entities)
            {
                // Each entity is updated and invalidated as it is added to the selection.
                Sel.AddItem(ent, false, vdSelection.AddItemCheck.Nochecking);
                ent.Update();
                ent.Invalidate();
            }

            RotPoints.RemoveAll();
            // The axis is the line through the rotation point parallel to X, given by points 10
            // units to either side, from +10 to -10; the "2P" mode of CmdRotate3d takes these two
            // points.
            RotPoints.Add(matrix.Transform(clRotationPoint.X + 10, clRotationPoint.Y, clRotationPoint.Z));
            RotPoints.Add(matrix.Transform(clRotationPoint.X - 10, clRotationPoint.Y, clRotationPoint.Z));

            m_vdDocument.CommandAction.CmdRotate3d("2P", Sel, RotPoints, dRotation);

            RotPoints.RemoveAll();
            Sel.RemoveAll();
            m_vdDocument.Selections.RemoveItem(Sel);
            RotPoints = null;
            matrix = null;
        }

        /// <summary>
        /// Rotation einer Entitie bezüglich einer y-Achse
        /// </summary>
        /// <param name="dRotation"></param>
        /// <param name="clRotationPoint"></param>
        /// <param name="Entities"></param>
        internal void RotateElements_Y(double dRotation, Point3D clRotationPoint, vdEntities Entities)
        {
            if (Entities == null || Entities.Count == 0)
                return;

            vdSelection Sel = m_vdDocument.Selections.Add("Rotation");
            gPoints RotPoints = new gPoints(4);

            Matrix matrix = m_vdDocument.ActiveLayOut.World2UserMatrix;

            Sel.RemoveAll();
            foreach (vdFigure ent in Entities)
            {
                Sel.AddItem(ent, false, vdSelection.AddItemCheck.Nochecking);
                ent.Update();
                ent.Invalidate();
            }

            RotPoints.RemoveAll();
            // As in RotateElements_X, but the axis is parallel to Y, running from +10 to -10 in Y.
            RotPoints.Add(matrix.Transform(clRotationPoint.X, clRotationPoint.Y + 10, clRotationPoint.Z));
            RotPoints.Add(matrix.Transform(clRotationPoint.X, clRotationPoint.Y - 10, clRotationPoint.Z));

            m_vdDocument.CommandAction.CmdRotate3d("2P", Sel, RotPoints, dRotation);

            RotPoints.RemoveAll();
            Sel.RemoveAll();
            m_vdDocument.Selections.RemoveItem(Sel);
            RotPoints = null;
            matrix = null;
        }

        /// <summary>
        /// Rotation einer Entitie bezüglich einer z-Achse
        /// </summary>
        /// <param name="dRotation">der Rotationwinkel um den die Entities gedreht werden sollen</param>
        /// <param name="clRotationPoint">der Rotationspunkt; also der Punkt wo die Drehachse im 3d Raumm ist</param>
        /// <param name="Entities">die Entities die Verschoben werden sollen</param>
        internal void RotateElements_Z(double dRotation, Point3D clRotationPoint, vdEntities Entities)
        {
            if (Entities == null || Entities.Count == 0)
                return;

            vdSelection Sel = m_vdDocument.Selections.Add("Rotation");
            gPoints RotPoints = new gPoints(4);

            Matrix matrix = m_vdDocument.ActiveLayOut.World2UserMatrix;

            Sel.RemoveAll();
            foreach (vdFigure ent in Entities)
            {
                Sel.AddItem(ent, false, vdSelection.AddItemCheck.Nochecking);
                ent.Update();
                ent.Invalidate();
            }

            RotPoints.RemoveAll();
            // Axis parallel to Z, from 10 below to 10 above the rotation point, the reverse order
            // of the X and Y helpers.
            RotPoints.Add(matrix.Transform(clRotationPoint.X, clRotationPoint.Y, clRotationPoint.Z - 10));
            RotPoints.Add(matrix.Transform(clRotationPoint.X, clRotationPoint.Y, clRotationPoint.Z + 10));

            m_vdDocument.CommandAction.CmdRotate3d("2P", Sel, RotPoints, dRotation);

            RotPoints.RemoveAll();
            Sel.RemoveAll();
            m_vdDocument.Selections.RemoveItem(Sel);
            RotPoints = null;
            matrix = null;
        }

        /// <summary>
        /// Rotation einer Entitie bezuglich y-Achse zum Einstellen der Längsneigung
        /// </summary>
        /// <param name="dRotation">der Rotationswinkelum den die Entities gedreht werden sollen</param>
        /// <param name="dRotationUmZ"></param>
        /// <param name="clRotationPoint"></param>
        /// <param name="Entities"></param>
        internal void RotateElements_XY(double dRotation, double dRotationUmZ, Point3D clRotationPoint, vdEntities Entities)
        {
            if (Entities == null || Entities.Count == 0)
                return;

            vdSelection Sel = m_vdDocument.Selections.Add("Rotation");
            gPoints RotPoints = new gPoints(4);

            Matrix matrix = m_vdDocument.ActiveLayOut.World2UserMatrix;

            Sel.RemoveAll();
            foreach (vdFigure ent in Entities)
            {
                Sel.AddItem(ent, false, vdSelection.AddItemCheck.Nochecking);
                ent.Update();
                ent.Invalidate();
            }

            // Ermitteln der x und y Komponente der Punkte, die unsere z-Fahrtrichtungsachse um den Winkel dRotation nach UntenOben verlängern
            double dAngle = aldenorGeo.Angle2Rad(dRotationUmZ, eAldenorUnitAngle.Radian);
            // The axis is horizontal, from the rotation point 10 units along the angle
            // dRotationUmZ: with 0 it points along +X, with π/2 along +Y; the entities then turn
            // about it by dRotation.
            double dAngle_x = 10 * Math.Cos(dAngle);
            double dAngle_y = 10 * Math.Sin(dAngle);

            // Transformation unserer für den Schwenk benutzter Punkt
            gPoint PktRot_Orig = matrix.Transform(clRotationPoint.X, clRotationPoint.Y, clRotationPoint.Z);
            gPoint PktRot_New = matrix.Transform(clRotationPoint.X + dAngle_x, clRotationPoint.Y + dAngle_y, clRotationPoint.Z);

            // Verlängern unserer z-Fahrtrichtungsachse um den Winkel dRotation nach UntenOben
            RotPoints.RemoveAll();
            RotPoints.Add(PktRot_Orig);
            RotPoints.Add(PktRot_New);

            m_vdDocument.CommandAction.CmdRotate3d("2P", Sel, RotPoints, dRotation);

            RotPoints.RemoveAll();
            Sel.RemoveAll();
            m_vdDocument.Selections.RemoveItem(Sel);
            RotPoints = null;
            matrix = null;
        }

        /// <summary>
        /// Rotation einer Entitie bzgl. z-Achse zum Einstellen der Querneigung
        /// </summary>
        /// <param name="dRotation">der Rotationswinkelum den die Entities gedreht werden sollen</param>
        /// <param name="dNeigung">der Rotationswinkel, um wie viel die Entity nach oben/untgen geneigt wird</param>
        /// <param name="clRotationPoint">der Rotationspunkt; also der Punkt wo die Drehachse im 3d Raumm ist</param>
        /// <param name="Entities">die Entities die Verschoben werden sollen</param>
        internal void RotateElements_XZ(double dRotation, double dNeigung, Point3D clRotationPoint, vdEntities Entities)
        {
            if (Entities == null || Entities.Count == 0)
                return;

            vdSelection Sel = m_vdDocument.Selections.Add("Rotation");
            gPoints RotPoints = new gPoints(4);

            Matrix matrix = m_vdDocument.ActiveLayOut.World2UserMatrix;

            Sel.RemoveAll();
            foreach (vdFigure ent in Entities)
            {
                Sel.AddItem(ent, false, vdSelection.AddItemCheck.Nochecking);
                ent.Update();
                ent.Invalidate();
            }

            RotPoints.RemoveAll();
            // The axis lies in the XZ plane through the rotation point, 10 units long, at the
            // angle Angle2Rad returns for 90 + dNeigung; dRotation only sets how far the entities
            // turn about it.
            double dAngle_plus90 = aldenorGeo.Angle2Rad(90 + dNeigung, eAldenorUnitAngle.Radian);
            double dAngle = aldenorGeo.Angle2Rad(dRotation, eAldenorUnitAngle.Radian);
            double dAngle_x = 10 * Math.Cos(dAngle_plus90);
            double dAngle_z = 10 * Math.Sin(dAngle_plus90);

            double dx1 = dAngle_x * Math.Sin(dAngle);
            dAngle_x = dAngle_x * Math.Cos(dAngle);

            gPoint p1 = matrix.Transform(clRotationPoint.X, clRotationPoint.Y, clRotationPoint.Z);
            gPoint p2 = matrix.Transform(clRotationPoint.X + 10 * Math.Cos(dAngle_plus90),
                                         clRotationPoint.Y,
                                         clRotationPoint.Z + 10 * Math.Sin(dAngle_plus90));

            // The red helper line is drawn along the same axis; because clVdLine is static it is
            // created once, in the document of the first instance that gets here, and afterwards
            // only moved.
            if (clVdLine == null)
            {
                clVdLine = new vdLine(m_vdDocument);
                clVdLine.StartPoint = new gPoint(p1.x, p1.y, p1.z);
                clVdLine.EndPoint = new gPoint(p2.x, p2.y, p2.z);
                clVdLine.PenColor.SystemColor = Color.Red;
                CL_aldenorVDRAW.AddToActiveLayoutEntities(m_vdDocument, clVdLine);
            }
            else
            {
                clVdLine.StartPoint.SetValue(p1.x, p1.y, p1.z);
                clVdLine.EndPoint.SetValue(p2.x, p2.y, p2.z);
                clVdLine.Update();
            }

            RotPoints.Add(p1);
            RotPoints.Add(p2);

            m_vdDocument.CommandAction.CmdRotate3d("2P", Sel, RotPoints, dRotation);

            RotPoints.RemoveAll();
            Sel.RemoveAll();
            m_vdDocument.Selections.RemoveItem(Sel);
            RotPoints = null;
            matrix = null;
        }


        /// <summary>
        /// Keeps a square subset of each terrain model around clPktCenter with half-width dWidth,
        /// rebuilt when the centre comes within a quarter of dWidth of any box edge. Example:
        /// dWidth 30 and centre (100,200) give X 70..130 and Y 170..230, kept until X falls below
        /// 77.5 or rises above 122.5, or Y does likewise.
        /// </summary>
        private void CheckDGMsubset(aldenor.GEO.Point3D clPktCenter, double dWidth)
        {

            // With subsets disabled only the first model's subset is dropped; the second subset
            // and the box flag keep their values.
            if (!m_bUseDGMsubset)
            {
                m_clAldenorDGM_VD_AktSubNet = null;
                return;
            }

            // Each coordinate is compared with both box edges on its own, so nearing any one of
            // the four sides is enough to invalidate the box.
            if (m_bDGMsubsetBoxDefined)
            {
                // PunktCenter gemessen zu UL und OR
                if (Math.Abs(clPktCenter.X - m_clPktUL_DGM.X) < dWidth * 0.25 ||
                    Math.Abs(clPktCenter.X - m_clPktOR_DGM.X) < dWidth * 0.25 ||
                    Math.Abs(clPktCenter.Y - m_clPktUL_DGM.Y) < dWidth * 0.25 ||
                    Math.Abs(clPktCenter.Y - m_clPktOR_DGM.Y) < dWidth * 0.25)
                {
                    // Das aktuelle DGM muß neu berechnet werden
                    m_bDGMsubsetBoxDefined = false;
                }
            }

            if (!m_bDGMsubsetBoxDefined)
            {
                // Both subsets are rebuilt together from the full models for the same box; a model
                // that is null leaves its subset null.
                m_clPktUL_DGM.Set(clPktCenter.X - dWidth, clPktCenter.Y - dWidth, 0);
                m_clPktOR_DGM.Set(clPktCenter.X + dWidth, clPktCenter.Y + dWidth, 0);
                m_bDGMsubsetBoxDefined = true;

                m_clAldenorDGM_VD_AktSubNet = null;
                m_clAldenorDGM_VD_2SubNet = null;

                if (m_clAldenorDGM_VD_Akt != null)
                    m_clAldenorDGM_VD_AktSubNet = m_clAldenorDGM_VD_Akt.CreateSubNet(m_clPktUL_DGM, m_clPktOR_DGM);

                if (m_clAldenorDGM_VD_2 != null)
                    m_clAldenorDGM_VD_2SubNet = m_clAldenorDGM_VD_2.CreateSubNet(m_clPktUL_DGM, m_clPktOR_DGM);
            }
        }

        /// <summary>
        /// Marks the figure behind the handle as deleted and returns null, so callers write the
        /// result back into the handle field in one step; a null handle is left alone.
        /// </summary>
        internal vdHandle iClearSchnittItem(vdHandle clVdHandle)
        {
            if (clVdHandle != null)
            {
                vdFigure l_clVdFigureToFree = (vdFigure)m_vdDocument.FindFromHandle(clVdHandle, typeof(vdFigure));
                l_clVdFigureToFree.Deleted = true;
            }
            return null;
        }

        /// <summary>
        /// löscht die beiden Schnittpunkte wieder raus
        /// </summary>
        public virtual void ClearSchnitt()
        {
            // Clears both models' cuts for both views, the debug spur lines and, below, the whole
            // _New group.
            m_vdHDL_PolyCutSpur1_LW = iClearSchnittItem(m_vdHDL_PolyCutSpur1_LW);
            m_vdHDL_PolyCutSpur1_CW = iClearSchnittItem(m_vdHDL_PolyCutSpur1_CW);

            m_vdHDL_PolyCutDgm1_LW = iClearSchnittItem(m_vdHDL_PolyCutDgm1_LW);
            m_vdHDL_PolyCutDgm1WithOffset_LW = iClearSchnittItem(m_vdHDL_PolyCutDgm1WithOffset_LW);

            m_vdHDL_PolyCutDgm2_LW = iClearSchnittItem(m_vdHDL_PolyCutDgm2_LW);
            m_vdHDL_PolyCutDgm2WithOffset_LW = iClearSchnittItem(m_vdHDL_PolyCutDgm2WithOffset_LW);

            m_vdHDL_PolyCutDgm1_CW = iClearSchnittItem(m_vdHDL_PolyCutDgm1_CW);
            m_vdHDL_PolyCutDgm1WithOffset_CW = iClearSchnittItem(m_vdHDL_PolyCutDgm1WithOffset_CW);

            m_vdHDL_PolyCutDgm2_CW = iClearSchnittItem(m_vdHDL_PolyCutDgm2_CW);
            m_vdHDL_PolyCutDgm2WithOffset_CW = iClearSchnittItem(m_vdHDL_PolyCutDgm2WithOffset_CW);

            // the cuts of iDrawSchnitt's second branch (lengthwise view) are kept in the _New handles
            m_vdHDL_PolyCutSpur1_LW_New = iClearSchnittItem(m_vdHDL_PolyCutSpur1_LW_New);
            m_vdHDL_PolyCutSpur1_CW_New = iClearSchnittItem(m_vdHDL_PolyCutSpur1_CW_New);
            m_vdHDL_PolyCutDgm1_LW_New = iClearSchnittItem(m_vdHDL_PolyCutDgm1_LW_New);
            m_vdHDL_PolyCutDgm1WithOffset_LW_New = iClearSchnittItem(m_vdHDL_PolyCutDgm1WithOffset_LW_New);
            m_vdHDL_PolyCutDgm1_CW_New = iClearSchnittItem(m_vdHDL_PolyCutDgm1_CW_New);
            m_vdHDL_PolyCutDgm1WithOffset_CW_New = iClearSchnittItem(m_vdHDL_PolyCutDgm1WithOffset_CW_New);
            m_vdHDL_PolyCutDgm2_LW_New = iClearSchnittItem(m_vdHDL_PolyCutDgm2_LW_New);
            m_vdHDL_PolyCutDgm2WithOffset_LW_New = iClearSchnittItem(m_vdHDL_PolyCutDgm2WithOffset_LW_New);
            m_vdHDL_PolyCutDgm2_CW_New = iClearSchnittItem(m_vdHDL_PolyCutDgm2_CW_New);
            m_vdHDL_PolyCutDgm2WithOffset_CW_New = iClearSchnittItem(m_vdHDL_PolyCutDgm2WithOffset_CW_New);

        }

        /// <summary>
        /// Zeichnet den Schnitt nach zwei gegebenen Punkten ein
        /// </summary>
        /// <param name="clAldenorDGM_VD_Akt"></param>
        /// <param name="clPoint1"></param>
        /// <param name="clPoint2"></param>
        public virtual void DrawSchnitt(CL_aldenorDGM_VDRAW clAldenorDGM_VD_Akt, aldenor.GEO.Point3D clPoint1, aldenor.GEO.Point3D clPoint2)
        {

            // Only the first model's crosswise handles are replaced here; lengthwise and
            // second-model cuts are left as they are.
            m_vdHDL_PolyCutSpur1_CW = iClearSchnittItem(m_vdHDL_PolyCutSpur1_CW);
            m_vdHDL_PolyCutDgm1_CW = iClearSchnittItem(m_vdHDL_PolyCutDgm1_CW);
            m_vdHDL_PolyCutDgm1WithOffset_CW = iClearSchnittItem(m_vdHDL_PolyCutDgm1WithOffset_CW);
            if (clAldenorDGM_VD_Akt == null) return;


            // The rectangle is the model's plan extent from R_min/H_min to R_max/H_max. When the
            // extended line crosses it exactly twice, those crossings become the ends so the cut
            // spans the whole model; otherwise the given points are used.
            vdRect vdRect = new vdRect(m_vdDocument, new gPoint(clAldenorDGM_VD_Akt.R_min, clAldenorDGM_VD_Akt.H_min, 0d),
                                                 clAldenorDGM_VD_Akt.R_max - clAldenorDGM_VD_Akt.R_min, clAldenorDGM_VD_Akt.H_max - clAldenorDGM_VD_Akt.H_min, 0d);
            vdLine vdLine = new vdLine(m_vdDocument, CL_aldenorVDRAW.New_gPoint(clPoint1), CL_aldenorVDRAW.New_gPoint(clPoint2));

            gPoints ptsIntersections = new gPoints();

            vdLine.IntersectWith(vdRect, VdConstInters.VdIntExtendThis, ptsIntersections);

            Point3D clPoint_1 = null;
            Point3D clPoint_2 = null;

            if (ptsIntersections.Count == 2)
            {
                clPoint_1 = CL_aldenorVDRAW.New_Point3D(ptsIntersections[0]);
                clPoint_2 = CL_aldenorVDRAW.New_Point3D(ptsIntersections[1]);
            }
            else
            {
                clPoint_1 = new Point3D(clPoint1);
                clPoint_2 = new Point3D(clPoint2);
            }

            PolyLine3D pl3D = new PolyLine3D();
            pl3D.Add(clPoint_1);
            pl3D.Add(clPoint_2);

            if (m_bDebugDrawSpur)
                m_vdHDL_PolyCutSpur1_CW = CL_aldenorVDRAW.CreatePolyline3D(m_vdDocument, pl3D, m_csLayerOfCut_CW_DGM1, 1, null);


            // 99999.999 marks profile points without a model height; it goes to the interpolation,
            // Extrema and polyline creation, and the offset loop leaves such points untouched.
            // Extrema overwrites the Z range set here.
            double dZ_min;
            double dZ_max = clAldenorDGM_VD_Akt.Punkte.m_dZ_max + 10.0;
            double dZ_Default = 99999.999;

            CL_aldenorProfilePoly clProfile = new CL_aldenorProfilePoly(pl3D);

            // Both ends are flagged as original points with no height yet; this indexing needs an
            // input line of at least two points.
            clProfile[0].m_bOrgPkt = true;
            clProfile[0].m_dZinterpoliert = dZ_Default;
            clProfile[1].m_bOrgPkt = true;
            clProfile[1].m_dZinterpoliert = dZ_Default;

            // Dynamic models using the Overlay algorithm get their own extend and interpolate
            // pair, all others the standard pair; in both cases extension runs before
            // interpolation.
            if (clAldenorDGM_VD_Akt.IsDynDGM && clAldenorDGM_VD_Akt.DynDGM_Algorithmus == eDynDGM_Algorithmus.Overlay)
            {
                clAldenorDGM_VD_Akt.DynDGM_SchnittspurErweitern(clProfile, dZ_Default);
                clAldenorDGM_VD_Akt.DynDGM_SchnittspurInterpolieren(clProfile, dZ_Default);
            }
            else
            {
                clAldenorDGM_VD_Akt.SchnittspurErweitern(clProfile, false);
                clAldenorDGM_VD_Akt.SchnittspurInterpolieren(clProfile, dZ_Default);
            }

            clProfile.Extrema(out dZ_min, out dZ_max, dZ_Default);

            m_vdHDL_PolyCutDgm1_CW = CL_aldenorVDRAW.CreatePolyline3D(m_vdDocument, clProfile, false, dZ_Default, m_dWidthSpurInterpoliert1, m_csLayerOfCut_CW_DGM1, m_clColorSpurInterpoliert1.SysColor, null);
            CL_aldenorVDRAW.ChangeDrawOrderOfLastEntity(m_vdDocument, false);

            // The offset line comes from shifting the same profile in place, so it has to be drawn
            // after the plain line; only points with a real height move. Example: m_dVertDist 0.3
            // turns a height of 12.0 into 12.3 while marked points stay 99999.999.
            if (m_clOffsetParameter != null && m_clOffsetParameter.m_dVertDist != 0)
            {
                for (int i = 0; i < clProfile.Count; i++)
                {
                    if (clProfile[i].m_dZinterpoliert != dZ_Default)
                        clProfile[i].m_dZinterpoliert += m_clOffsetParameter.m_dVertDist;
                }

                Color clColor = CL_aldenorVDRAW.ColorIndexToSysColor(m_vdDocument, m_clOffsetParameter.m_nColorIndex);
                m_vdHDL_PolyCutDgm1WithOffset_CW = CL_aldenorVDRAW.CreatePolyline3D(m_vdDocument, clProfile, false, dZ_Default, m_dWidthSpurInterpoliert1, m_csLayerOfCutOffset_CW_DGM1, clColor, null);
                CL_aldenorVDRAW.ChangeDrawOrderOfLastEntity(m_vdDocument, false);
            }
        }

        /// <summary>
        /// takes an arbitrary 3D polyline and calculates the cutting line with the DGM; if bWithOffset is true and the vertical displacement
        /// of the offset parameter is not 0, the cutting line is shifted by that displacement.
        /// </summary>
        /// <param name="clAldenorDGM_VD"></param>
        /// <param name="clPolySpur"></param>
        /// <param name="bWithOffset"></param>
        /// <param name="dWidthSpurInterpoliert"></param>
        /// <returns></returns>
        public PolyLine3D DGMCutLine(CL_aldenorDGM_VDRAW clAldenorDGM_VD, aldenor.GEO.PolyLine3D clPolySpur, bool bWithOffset, double dWidthSpurInterpoliert)
        {

            // Reads m_clAldenorDGM_VD_Akt even when another model is passed, so the first model
            // has to be set; the profile again needs at least two points.
            double dZ_min;
            double dZ_max = m_clAldenorDGM_VD_Akt.Punkte.m_dZ_max + 10.0;
            double dZ_Default = 99999.999;

            aldenor.GEO.CL_aldenorProfilePoly clProfile = new aldenor.GEO.CL_aldenorProfilePoly(clPolySpur);

            clProfile[0].m_bOrgPkt = true;
            clProfile[0].m_dZinterpoliert = dZ_Default;
            clProfile[1].m_bOrgPkt = true;
            clProfile[1].m_dZinterpoliert = dZ_Default;

            if (clAldenorDGM_VD.IsDynDGM && clAldenorDGM_VD.DynDGM_Algorithmus == eDynDGM_Algorithmus.Overlay)
            {
                clAldenorDGM_VD.DynDGM_SchnittspurErweitern(clProfile, dZ_Default);
                clAldenorDGM_VD.DynDGM_SchnittspurInterpolieren(clProfile, dZ_Default);
            }
            else
            {
                clAldenorDGM_VD.SchnittspurErweitern(clProfile, false);
                clAldenorDGM_VD.SchnittspurInterpolieren(clProfile, dZ_Default);
            }

            clProfile.Extrema(out dZ_min, out dZ_max, dZ_Default);

            // Unlike the drawing paths, the vertical offset is applied only when bWithOffset is
            // true, and nothing is drawn; the result lists the profile points in order.
            if (bWithOffset && m_clOffsetParameter != null && m_clOffsetParameter.m_dVertDist != 0)
            {
                for (int i = 0; i < clProfile.Count; i++)
                {
                    if (clProfile[i].m_dZinterpoliert != dZ_Default)
                        clProfile[i].m_dZinterpoliert += m_clOffsetParameter.m_dVertDist;
                }
            }

            PolyLine3D clPolyLineDGM = new aldenor.GEO.PolyLine3D();
            for (int i = 0; i < clProfile.Count; i++)
            {
                clPolyLineDGM.Add(clProfile[i].m_clPoint);
            }

            return clPolyLineDGM;
        }

        internal virtual void iCreateDgmSchnitt(eView eAktView, CL_aldenorDGM_VDRAW clAldenorDGM_VD, aldenor.GEO.PolyLine3D clPolySpur, bool bWithOffset, string csLayer, string csLayerOffset,
                                                CL_aldenorColor clColorSpurInterpoliert, double dWidthSpurInterpoliert,
                                                ref vdHandle vdHDL_PolyCutDgm, ref vdHandle vdHDL_PolyCutDgmWithOffset)
        {
            // Old figures behind both ref handles are deleted first and the handles nulled, so the
            // caller's fields are reset even when nothing new is drawn.
            if (vdHDL_PolyCutDgm!=null)
            {
                vdFigure l_clVdFigureToFree = (vdFigure)m_vdDocument.FindFromHandle(vdHDL_PolyCutDgm, typeof(vdFigure));
                l_clVdFigureToFree.Deleted = true;
                vdHDL_PolyCutDgm = null;
            }
            if (vdHDL_PolyCutDgmWithOffset != null)
            {
                vdFigure l_clVdFigureToFree = (vdFigure)m_vdDocument.FindFromHandle(vdHDL_PolyCutDgmWithOffset, typeof(vdFigure));
                l_clVdFigureToFree.Deleted = true;
                vdHDL_PolyCutDgmWithOffset = null;
            }

            // In plan view the method stops after the deletion, which removes any cut shown
            // before.
            if (eAktView == eView.Top)    // Grundriss
                return;

            // DGM-Schnitt-Linie im Längs- / Querriss
            if (m_bDrawSpurInterpoliert && clAldenorDGM_VD != null)
            {
                // The first model must be set, because its Punkte is read here even when
                // clAldenorDGM_VD is the second model.
                double dZ_min;
                double dZ_max = m_clAldenorDGM_VD_Akt.Punkte.m_dZ_max + 10.0;
                double dZ_Default = 99999.999;

                aldenor.GEO.CL_aldenorProfilePoly clProfile = new aldenor.GEO.CL_aldenorProfilePoly(clPolySpur);

                clProfile[0].m_bOrgPkt = true;
                clProfile[0].m_dZinterpoliert = dZ_Default;
                clProfile[1].m_bOrgPkt = true;
                clProfile[1].m_dZinterpoliert = dZ_Default;

                if (clAldenorDGM_VD.IsDynDGM && clAldenorDGM_VD.DynDGM_Algorithmus == eDynDGM_Algorithmus.Overlay)
                {
                    clAldenorDGM_VD.DynDGM_SchnittspurErweitern(clProfile, dZ_Default);
                    clAldenorDGM_VD.DynDGM_SchnittspurInterpolieren(clProfile, dZ_Default);
                }
                else
                {
                    clAldenorDGM_VD.SchnittspurErweitern(clProfile, false);
                    clAldenorDGM_VD.SchnittspurInterpolieren(clProfile, dZ_Default);
                }

                clProfile.Extrema(out dZ_min, out dZ_max, dZ_Default);

                // The new handle is written through ref into the field the caller passed, so each
                // model and view pair keeps its own figures.
                vdHDL_PolyCutDgm = CL_aldenorVDRAW.CreatePolyline3D(m_vdDocument, clProfile, false, dZ_Default, dWidthSpurInterpoliert, csLayer, clColorSpurInterpoliert.SysColor, null);
                CL_aldenorVDRAW.ChangeDrawOrderOfLastEntity(m_vdDocument, false);

                // The offset line is made only on request; iDrawSchnitt asks for it for the first
                // model only.
                if (bWithOffset && m_clOffsetParameter != null && m_clOffsetParameter.m_dVertDist != 0)
                {
                    for (int i = 0; i < clProfile.Count; i++)
                    {
                        if (clProfile[i].m_dZinterpoliert != dZ_Default)
                            clProfile[i].m_dZinterpoliert += m_clOffsetParameter.m_dVertDist;
                    }

                    Color clColor = CL_aldenorVDRAW.ColorIndexToSysColor(m_vdDocument, m_clOffsetParameter.m_nColorIndex);
                    vdHDL_PolyCutDgmWithOffset = CL_aldenorVDRAW.CreatePolyline3D(m_vdDocument, clProfile, false, dZ_Default, dWidthSpurInterpoliert, csLayerOffset, clColor, null);
                    CL_aldenorVDRAW.ChangeDrawOrderOfLastEntity(m_vdDocument, false);
                }
            }
        }

        internal void iDrawSchnitt(double dParRotation, eView eAktView, Point3D clActualReferencePoint, Point3D clReferencePointRigth)
        {
            // Only Crosswise selects the first branch; every other view, Lengthwise included, runs
            // the second branch and uses the _New handles, colours and widths.
            bool bQuerLaengsriss = false;

            switch (eAktView)
            {
                case eView.Lengthwise:         // Längsriss
                    bQuerLaengsriss = false;
                    break;
                case eView.Crosswise:           // Querriss
                    bQuerLaengsriss = true;
                    break;

            }


            // Without a first model nothing is drawn, not even the debug line.
            if (m_clAldenorDGM_VD_Akt == null) return;

            if (bQuerLaengsriss)
            {
                #region Linie (Querriss / Längsriss), die dann ins Dgm geschnitten wird

                // Crosswise branch: the cut direction is the machine rotation converted with
                // UnitAngles, and the line runs through the actual reference point from
                // CutLengthFront to CutLengthBack along it. Example: rotation 0 at (0,0) with the
                // defaults gives (10,0) and (-5,0).
                double dRichtung = aldenorGeo.Angle2Rad(dParRotation, UnitAngles);

                // bestimmen des Zentrums
                if (eAktView == eView.Lengthwise)       // auf SWP zentrieren
                    dRichtung += Math.PI / 2;

                aldenor.GEO.Point3D clActualReferencePoint_Temp = new Point3D(clActualReferencePoint);
                if (eAktView == eView.Lengthwise)
                {
                    clActualReferencePoint_Temp.Set(clReferencePointRigth);
                }

                double dShiftFront = CutLengthFront;
                double dShiftBack = CutLengthBack;

                if (eAktView == eView.Lengthwise)
                {
                    dShiftFront = CutLengthLeft;
                    dShiftBack = CutLengthRight;
                }


                // Each end is the reference point plus its signed length times (cos, sin) of the
                // direction; both keep the reference point's Z.
                Point3D pkt1 = new Point3D(clActualReferencePoint_Temp.X + dShiftFront * Math.Cos(dRichtung), clActualReferencePoint_Temp.Y + dShiftFront * Math.Sin(dRichtung), clActualReferencePoint_Temp.Z);
                Point3D pkt2 = new Point3D(clActualReferencePoint_Temp.X + dShiftBack * Math.Cos(dRichtung), clActualReferencePoint_Temp.Y + dShiftBack * Math.Sin(dRichtung), clActualReferencePoint_Temp.Z);

                PolyLine3D pl3D = new PolyLine3D();
                pl3D.Add(new Point3D(pkt1));
                pl3D.Add(new Point3D(pkt2));

                if (m_bDebugDrawSpur)
                {
                    if (eAktView == eView.Lengthwise)
                        m_vdHDL_PolyCutSpur1_LW = CL_aldenorVDRAW.CreatePolyline3D(m_vdDocument, pl3D, m_csLayerOfCut_LW_DGM1, 1, null);
                    else
                        m_vdHDL_PolyCutSpur1_CW = CL_aldenorVDRAW.CreatePolyline3D(m_vdDocument, pl3D, m_csLayerOfCut_CW_DGM1, 1, null);


                }
                if (eAktView == eView.Top_Forward ||
                    eAktView == eView.Top ||
                    eAktView == eView.Start_3D)
                    return;

                if (!(m_bDrawSpurInterpoliert && m_clAldenorDGM_VD_Akt != null))
                    return;

                // Uses the first model or, when subsets are on and one exists, its subset;
                // CheckDGMsubset runs here and so also refreshes the second model's subset used
                // below.
                CL_aldenorDGM_VDRAW aldenorDGM_VD_Akt_temp = m_clAldenorDGM_VD_Akt;

                if (m_bUseDGMsubset)
                {
                    CheckDGMsubset(AktBasisPkt, m_dSubNetRange);
                    if (m_clAldenorDGM_VD_AktSubNet != null)
                        aldenorDGM_VD_Akt_temp = m_clAldenorDGM_VD_AktSubNet;
                }

                if (eAktView == eView.Lengthwise)
                    iCreateDgmSchnitt(eAktView, aldenorDGM_VD_Akt_temp, pl3D, true, m_csLayerOfCut_LW_DGM1, m_csLayerOfCutOffset_LW_DGM1, m_clColorSpurInterpoliert1, m_dWidthSpurInterpoliert1, ref m_vdHDL_PolyCutDgm1_LW, ref m_vdHDL_PolyCutDgm1WithOffset_LW);
                else
                    iCreateDgmSchnitt(eAktView, aldenorDGM_VD_Akt_temp, pl3D, true, m_csLayerOfCut_CW_DGM1, m_csLayerOfCutOffset_CW_DGM1, m_clColorSpurInterpoliert1, m_dWidthSpurInterpoliert1, ref m_vdHDL_PolyCutDgm1_CW, ref m_vdHDL_PolyCutDgm1WithOffset_CW);

                // The second model is cut only when drawing is enabled, the model exists and
                // DGM2on is set, and it gets no offset line.
                if (!(m_bDrawSpurInterpoliert && m_clAldenorDGM_VD_2 != null) || !m_bDGM2_On)
                    return;

                aldenorDGM_VD_Akt_temp = m_clAldenorDGM_VD_2;
                if (m_bUseDGMsubset)
                {
                    if (m_clAldenorDGM_VD_2SubNet != null)
                        aldenorDGM_VD_Akt_temp = m_clAldenorDGM_VD_2SubNet;
                }
                if (eAktView == eView.Lengthwise)
                    iCreateDgmSchnitt(eAktView, aldenorDGM_VD_Akt_temp, pl3D, false, m_csLayerOfCut_LW_DGM2, m_csLayerOfCutOffset_LW_DGM2, m_clColorSpurInterpoliert2, m_dWidthSpurInterpoliert2, ref m_vdHDL_PolyCutDgm2_LW, ref m_vdHDL_PolyCutDgm2WithOffset_LW);
                else
                    iCreateDgmSchnitt(eAktView, aldenorDGM_VD_Akt_temp, pl3D, false, m_csLayerOfCut_CW_DGM2, m_csLayerOfCutOffset_CW_DGM2, m_clColorSpurInterpoliert2, m_dWidthSpurInterpoliert2, ref m_vdHDL_PolyCutDgm2_CW, ref m_vdHDL_PolyCutDgm2WithOffset_CW);

                #endregion Linie (Querriss / Längsriss), die dann ins Dgm geschnitten wird
            }
            else
            {
                #region Linie (Querriss / Längsriss), die dann ins Dgm geschnitten wird

                // Second branch: the direction is the bearing from the right to the actual
                // reference point, reduced by 100 before RichtWklGon2MathCCRad converts it; for
                // Lengthwise π/2 is added on top.
                double dRichtungClickPunkt_LeistungsSchild = aldenorGeo.RichtWklGon2MathCCRad(aldenorGeo.Richtungswinkel(clReferencePointRigth, clActualReferencePoint) - 100);

                // bestimmen des Zentrums
                if (eAktView == eView.Lengthwise)       // auf SWP zentrieren
                    dRichtungClickPunkt_LeistungsSchild += Math.PI / 2;

                // For Lengthwise the line is centred on the right reference point and uses
                // CutLengthLeft and CutLengthRight; the defaults 5 and -5 give a 10-unit line with
                // that point in its middle.
                aldenor.GEO.Point3D clActualReferencePoint_Temp = new Point3D(clActualReferencePoint);
                if (eAktView == eView.Lengthwise)
                    clActualReferencePoint_Temp.Set(clReferencePointRigth);

                double dShiftFront = CutLengthFront;
                double dShiftBack = CutLengthBack;

                if (eAktView == eView.Lengthwise)
                {
                    dShiftFront = CutLengthLeft;
                    dShiftBack = CutLengthRight;
                }


                Point3D pkt1 = new Point3D(clActualReferencePoint_Temp.X + dShiftFront * Math.Cos(dRichtungClickPunkt_LeistungsSchild),
                                           clActualReferencePoint_Temp.Y + dShiftFront * Math.Sin(dRichtungClickPunkt_LeistungsSchild),
                                           clActualReferencePoint_Temp.Z);
                Point3D pkt2 = new Point3D(clActualReferencePoint_Temp.X + dShiftBack * Math.Cos(dRichtungClickPunkt_LeistungsSchild),
                                           clActualReferencePoint_Temp.Y + dShiftBack * Math.Sin(dRichtungClickPunkt_LeistungsSchild),
                                           clActualReferencePoint_Temp.Z);

                PolyLine3D pl3D = new PolyLine3D();
                pl3D.Add(new Point3D(pkt1));
                pl3D.Add(new Point3D(pkt2));

                // Debug lines in this branch are drawn with width 0.25 into the _New spur handles.
                if (m_bDebugDrawSpur)
                {
                    if (eAktView == eView.Lengthwise)
                        m_vdHDL_PolyCutSpur1_LW_New = CL_aldenorVDRAW.CreatePolyline3D(m_vdDocument, pl3D, 0.25, m_csLayerOfCut_LW_DGM1, 1, null);
                    else
                        m_vdHDL_PolyCutSpur1_CW_New = CL_aldenorVDRAW.CreatePolyline3D(m_vdDocument, pl3D, 0.25, m_csLayerOfCut_CW_DGM1, 1, null);
                }

                // Plan and 3D views stop here, after the optional debug line, without touching the
                // model cut handles.
                if (eAktView == eView.Top_Forward ||
                    eAktView == eView.Top ||
                    eAktView == eView.Start_3D)
                    return;

                if (!(m_bDrawSpurInterpoliert && m_clAldenorDGM_VD_Akt != null))
                    return;

                CL_aldenorDGM_VDRAW aldenorDGM_VD_Akt_temp = m_clAldenorDGM_VD_Akt;

                if (m_bUseDGMsubset)
                {
                    CheckDGMsubset(AktBasisPkt, m_dSubNetRange);
                    if (m_clAldenorDGM_VD_AktSubNet != null)
                        aldenorDGM_VD_Akt_temp = m_clAldenorDGM_VD_AktSubNet;
                }

                // First model's cut goes to the LW or CW layers by view, with offset, using the
                // _New colour and width.
                if (eAktView == eView.Lengthwise)
                {
                    iCreateDgmSchnitt(eAktView, aldenorDGM_VD_Akt_temp, pl3D, true, m_csLayerOfCut_LW_DGM1, m_csLayerOfCutOffset_LW_DGM1,
                                                                                m_clColorSpurInterpoliert1_New, m_dWidthSpurInterpoliert1_New,
                                                                                ref m_vdHDL_PolyCutDgm1_LW_New, ref m_vdHDL_PolyCutDgm1WithOffset_LW_New);
                }
                else
                {
                    iCreateDgmSchnitt(eAktView, aldenorDGM_VD_Akt_temp, pl3D, true, m_csLayerOfCut_CW_DGM1, m_csLayerOfCutOffset_CW_DGM1,
                                                                                m_clColorSpurInterpoliert1_New, m_dWidthSpurInterpoliert1_New,
                                                                                ref m_vdHDL_PolyCutDgm1_CW_New, ref m_vdHDL_PolyCutDgm1WithOffset_CW_New);
                }

                // Same gate as in the first branch: the second model only with DGM2on, and without
                // offset.
                if (!(m_bDrawSpurInterpoliert && m_clAldenorDGM_VD_2 != null) || !m_bDGM2_On)
                    return;

                aldenorDGM_VD_Akt_temp = m_clAldenorDGM_VD_2;
                if (m_bUseDGMsubset)
                {
                    if (m_clAldenorDGM_VD_2SubNet != null)
                        aldenorDGM_VD_Akt_temp = m_clAldenorDGM_VD_2SubNet;
                }
                if (eAktView == eView.Lengthwise)
                {
                    iCreateDgmSchnitt(eAktView, aldenorDGM_VD_Akt_temp, pl3D, false, m_csLayerOfCut_LW_DGM2, m_csLayerOfCutOffset_LW_DGM2,
                                                                                 m_clColorSpurInterpoliert2_New, m_dWidthSpurInterpoliert2_New,
                                                                                 ref m_vdHDL_PolyCutDgm2_LW_New, ref m_vdHDL_PolyCutDgm2WithOffset_LW_New);
                }
                else
                {
                    iCreateDgmSchnitt(eAktView, aldenorDGM_VD_Akt_temp, pl3D, false, m_csLayerOfCut_CW_DGM2, m_csLayerOfCutOffset_CW_DGM2,
                                                                                 m_clColorSpurInterpoliert2_New, m_dWidthSpurInterpoliert2_New,
                                                                                 ref m_vdHDL_PolyCutDgm2_CW_New, ref m_vdHDL_PolyCutDgm2WithOffset_CW_New);
                }
                #endregion Linie (Querriss / Längsriss), die dann ins Dgm geschnitten wird
            }

            return;
        }

        /// <summary>
        /// Funktion zum Erzeugen des Querrisses/Längsrisses im DGM und zum Zeichnen des Schnittflächenlinien.
        /// 
        /// Benötigt wird<br></br>
        /// - der Fahrwinkel durch m_dParRotation<br></br>
        /// - die Position unseres ClickPunktes: clClickPoint<br></br>
        /// - die aktuelle Sicht: eAktView<br></br>
        /// 
        /// </summary>
        /// <param name="dParRotation"></param>
        /// <param name="eAktView"></param>
        /// <param name="clActualReferencePoint"></param>
        /// <param name="clReferencePointRigth"></param>
        public virtual void DrawSchnitt(double dParRotation, eView eAktView, Point3D clActualReferencePoint, Point3D clReferencePointRigth)
        {
            // Every cut handle is cleared first, so when the model is null or DGM display is off
            // no cut figure is left behind.
            ClearSchnitt();

            if (m_clAldenorDGM_VD_Akt == null)
                return;

            bool bPoduceShow = m_bDGM_On;
            if (!bPoduceShow)
                return;

            // With several viewports each shown section view gets its cut; the passed view is used
            // only for the visibility refresh, and m_eAktView is not changed.
            if (m_clViewStatus.MultiViewIsOn)
            {
                if (m_clViewStatus.ViewIsOn(eView.Crosswise))
                    iDrawSchnitt(dParRotation, eView.Crosswise, clActualReferencePoint, clReferencePointRigth);

                if (m_clViewStatus.ViewIsOn(eView.Lengthwise))
                    iDrawSchnitt(dParRotation, eView.Lengthwise, clActualReferencePoint, clReferencePointRigth);

                SetVisibilityOfDgmCutSpur(eAktView);
            }
            else
            {
                // Single view: the view is stored as current and cut only when it is not Top,
                // Top_Forward or Start_3D.
                m_eAktView = eAktView;
                bPoduceShow = (m_eAktView != eView.Top && m_eAktView != eView.Top_Forward && m_eAktView != eView.Start_3D);
                if (bPoduceShow)
                    iDrawSchnitt(dParRotation, eAktView, clActualReferencePoint, clReferencePointRigth);

                SetVisibilityOfDgmCutSpur(eAktView);
            }
        }

        // muß hier überschrieben werden von den Klassen die von hier erben ! in dem der das aktuell 3DDgm nimmt
        public virtual void SetVisibilityOfDynamicDGM(eView eAktView, CL_aldenorDGM_VDRAW clAldenorDGM_VD)
        {
            // Only dynamic models using the Overlay algorithm are affected: section views switch
            // them to the reduced alpha blending, any other view back to the default, each
            // followed by DynDGM_Draw(true).
            if (clAldenorDGM_VD == null) return;

            bool bShow = (eAktView == eView.Crosswise || eAktView == eView.Lengthwise);

            if (bShow)
            {
                if (clAldenorDGM_VD.IsDynDGM && clAldenorDGM_VD.DynDGM_Algorithmus == eDynDGM_Algorithmus.Overlay)
                {
                    clAldenorDGM_VD.DynDGM_CurrentAlphaBlending = clAldenorDGM_VD.DynDGM_ReducedAlphaBlending;
                    clAldenorDGM_VD.DynDGM_Draw(true);
                }
            }
            else
            {
                if (clAldenorDGM_VD.IsDynDGM && clAldenorDGM_VD.DynDGM_Algorithmus == eDynDGM_Algorithmus.Overlay)
                {
                    clAldenorDGM_VD.DynDGM_CurrentAlphaBlending = clAldenorDGM_VD.DynDGM_DefaultAlphaBlending;
                    clAldenorDGM_VD.DynDGM_Draw(true);
                }
            }
        }

        /// <summary>
        ///  Virtuelle Funktion zum Zeichnen der im BaggerModell enthaltenen Figuren.
        /// </summary>
        /// <param name="bRegenView">Regen of the View which can be either the whole document or the ActiveViewport (of a Split window).</param>
        /// <param name="eAktView">Aktuelle Ansicht/Blickrichtung des Baggers.</param>
        /// <param name="dRichtung">Aktuelle Fahrtrichtung des Baggers im Grundriss (GON).</param>
        /// <param name="_bDrawSchnitt">flag drawing the cut face (cut line) or not</param>
        public virtual void Draw(bool bRegenView, eView eAktView, double dRichtung, bool _bDrawSchnitt)
        {

        }

        internal void Delete_BlockEntity(string csBlockNameOrPath)
        {
            // Null or empty names are ignored. The block is looked up by the file name without
            // folder and extension, so "symbols/Cab.dwg" and "Cab" find the same block; if none
            // has that name nothing happens.
            if (string.IsNullOrEmpty(csBlockNameOrPath)) return;

            string csBlockName = System.IO.Path.GetFileNameWithoutExtension(csBlockNameOrPath);
            vdBlock clBlock = VDraw_Document.Blocks.FindName(csBlockName);
            if (clBlock != null)
            {
                clBlock.Deleted = true;
                clBlock.Update();
            }
        }

        /// <summary>
        /// Virtuelle Funktion zum Löschen der BaggerFiguren
        /// </summary>
        public virtual void DeleteMe()
        {

        }

        /// <summary>
        /// fügt an der Stelle des clNewPoint ein vorhandenes Symbol ein
        /// </summary>
        /// <param name="csFilename">der Titel der *.dwg-Datei des Symboles</param>
        /// <param name="clNewPoint">wird in den Rastpunkt gesetzt und zurückgeliefert</param>
        /// <param name="dScale">die Skalierung in dem alle 3 Ansichten geskalatet werden</param>
        /// <param name="csLayer">der Layer zu dem das Symbol dazugehört</param>
        /// <returns>eine Kopie des Rastpunktes</returns>
        public aldenor.GEO.Point3D InsertPoint(string csFilename, aldenor.GEO.Point3D clNewPoint, double dScale, string csLayer)
        {
            // The copy is taken before BlockInsert_HDL receives clNewPoint, so the returned point
            // holds the caller's input even if the insert changes the passed object; rotation is
            // always 0.
            aldenor.GEO.Point3D clRefPoint = new Point3D(clNewPoint);

            // nun setzen wir das anzuzeigenden Bild
            CL_aldenorVDRAW.BlockInsert_HDL(m_vdDocument, csFilename, clNewPoint, dScale, 0, csLayer, null);

            return clRefPoint;
        }

        /// <summary>
        /// startet das Messen einer neuen Linie - ist mit DeleteLine verkoppelt
        /// </summary>
        public void StartLine()
        {
            // Resets the point list and forgets the handle without deleting the figure, so a line
            // drawn earlier stays in the document.
            m_clDigiPolyLine.Clear();
            m_clDigiPolyLine.Closed = false;

            m_vdHndlDigiPolyLine = null;
        }

        /// <summary>
        /// startet das Messen einer neuen Linie - ist mit DeleteLine verkoppelt
        /// 
        /// verwendet wird sie für das aufzeichnen für die SOD-Linie
        /// </summary>
        /// <param name="dWidth"></param>
        /// <param name="nColor"></param>
        /// <param name="csLayer"></param>
        /// <param name="bAddActualPoint"></param>
        public void StartLine(double dWidth, int nColor, string csLayer, bool bAddActualPoint)
        {
            // Style is stored before StartLine so that, if asked for, the first AddPointToLine
            // draws with the new width, colour and layer; the colour index is resolved against the
            // document.
            m_dDigiPolyLine_Width = dWidth;
            m_clDigiPolyLine_Color = new CL_aldenorColor(CL_aldenorVDRAW.ColorIndexToSysColor(m_vdDocument, nColor));
            m_csDigiPolyLine_Layer = csLayer;

            StartLine();

            if (bAddActualPoint)
                AddPointToLine();
        }

        /// <summary>
        /// startet das Messen einer neuen Linie - ist mit DeleteLine verkoppelt
        /// 
        /// verwendet wird sie für das aufzeichnen für die SOD-Linie
        /// </summary>
        /// <param name="dWidth"></param>
        /// <param name="clColor"></param>
        /// <param name="csLayer"></param>
        /// <param name="bAddActualPoint"></param>
        public void StartLine(double dWidth, Color clColor, string csLayer, bool bAddActualPoint)
        {
            m_dDigiPolyLine_Width = dWidth;
            m_clDigiPolyLine_Color = new CL_aldenorColor(clColor);
            m_csDigiPolyLine_Layer = csLayer;

            StartLine();

            if (bAddActualPoint)
                AddPointToLine();
        }

        /// <summary>
        /// endet das Messen einer neuen Linie - ist mit DeleteLine und AddPointToLine, StartLine verkoppelt
        /// </summary>
        /// <param name="clXData">ist erlaubt und wird appended</param>
        /// <returns></returns>
        public PolyLine3D_X EndLine(CL_aldenorXData clXData)
        {
            // The returned polyline is built from the current points and stored style; afterwards
            // the point list and handle are reset as in StartLine while the drawn figure stays in
            // the document.
            PolyLine3D_X clAldenorPolylineZ = new PolyLine3D_X(m_clDigiPolyLine);

            clAldenorPolylineZ.Width = m_dDigiPolyLine_Width;
            clAldenorPolylineZ.Layer = m_csDigiPolyLine_Layer;
            clAldenorPolylineZ.aldenorColor.SysColor = m_clDigiPolyLine_Color.SysColor;

            if (clXData != null)
            {
                // XData is attached only when the handle resolves to a polyline, and only to that
                // drawn figure, not to the returned object.
                vdPolyline l_clVdPolyline = (vdPolyline)m_vdDocument.FindFromHandle(m_vdHndlDigiPolyLine, typeof(vdPolyline));
                if (l_clVdPolyline != null)
                {
                    clXData.AppendList_Or_DefaultsThemeAndKey(l_clVdPolyline);
                    l_clVdPolyline.Update();
                    l_clVdPolyline.Invalidate();
                }
            }

            m_clDigiPolyLine.Clear();
            m_clDigiPolyLine.Closed = false;

            m_vdHndlDigiPolyLine = null;

            return clAldenorPolylineZ;
        }

        /// <summary>
        /// endet das Messen einer neuen Linie - ist mit DeleteLine und AddPointToLine, StartLine verkoppelt
        /// </summary>
        /// <returns></returns>
        public PolyLine3D_X EndLine()
        {
            return EndLine(null);
        }

        /// <summary>
        /// fügt an der Position des Baggers der Linie einen neuen Punkt hinzu
        /// </summary>
        /// <returns></returns>
        public virtual aldenor.GEO.Point3D AddPointToLine()
        {
            // This version adds nothing and returns a point from Point3D's default constructor;
            // the parameterless and layer overloads need an override to record a position.
            return new Point3D();
        }


        /// <summary>
        /// fügt der Linie einen Punkt hinzu als Koordinatenwert
        /// </summary>
        /// <param name="clAktNewPoint"></param>
        /// <returns></returns>
        public aldenor.GEO.Point3D AddPointToLine(Point3D clAktNewPoint)
        {
            Point3D clAktPoint = new Point3D(clAktNewPoint);

            // The flag is true only while the point is appended; the list receives a further copy
            // of the point that is returned.
            m_DoNotChangePoint = true;
            m_clDigiPolyLine.Add(new Point3D(clAktPoint));
            m_DoNotChangePoint = false;

            // eine dickere Linie und auch anfügen
            // irgendwann brauch mann die letzte Linie nicht mehr dann muß sie freigemacht werden
            if (m_vdHndlDigiPolyLine != null)
            {
                CL_aldenorVDRAW.DeleteEntitiy(m_vdDocument, m_vdHndlDigiPolyLine);
            }

            // The whole polyline is redrawn for each added point, so the cost grows with the point
            // count; the new handle replaces the deleted one.
            m_vdHndlDigiPolyLine = CL_aldenorVDRAW.CreatePolyline3D(m_vdDocument, m_clDigiPolyLine, m_dDigiPolyLine_Width, m_csDigiPolyLine_Layer, m_clDigiPolyLine_Color.SysColor, null);

            return clAktPoint;
        }

        public aldenor.GEO.Point3D AddPointToLine(string csLayer)
        {
            // The layer is stored before the virtual AddPointToLine runs, so it applies to the
            // figure that call draws and to later ones.
            m_csDigiPolyLine_Layer = csLayer;
            return AddPointToLine();
        }

        /// <summary>
        /// schließt eine Linie zu einem Polygon (erstellt ëbe eien neue Linie) - stellt aber nicht die Konsistenz der der Linie in Bezug zum aktuellen Layer und das clXData her
        /// </summary>
        public void CloseLine()
        {
            // Closing deletes the drawn figure and draws the same points again with Closed set,
            // using the stored width, layer and colour.
            if (m_vdHndlDigiPolyLine != null)
            {
                CL_aldenorVDRAW.DeleteEntitiy(m_vdDocument, m_vdHndlDigiPolyLine);
            }

            m_clDigiPolyLine.Closed = true;

            m_vdHndlDigiPolyLine = CL_aldenorVDRAW.CreatePolyline3D(m_vdDocument, m_clDigiPolyLine, m_dDigiPolyLine_Width, m_csDigiPolyLine_Layer, m_clDigiPolyLine_Color.SysColor, null);
        }


        /// <summary>schließt eine Linie zu einem Polygon (erstellt ëbe eien neue Linie) </summary>
        /// <param name="dWidth"></param>
        /// <param name="csLayer"></param>
        /// <param name="nColorIndex"></param>
        /// <param name="clXData"></param>
        public void CloseLine(double dWidth, string csLayer, int nColorIndex, CL_aldenorXData clXData)
        {
            // This overload draws with the given width, layer, colour index and XData without
            // storing them, so a later OpenLine or AddPointToLine redraws with the stored style.
            if (m_vdHndlDigiPolyLine != null)
            {
                CL_aldenorVDRAW.DeleteEntitiy(m_vdDocument, m_vdHndlDigiPolyLine);
            }

            m_clDigiPolyLine.Closed = true;
            m_vdHndlDigiPolyLine = CL_aldenorVDRAW.CreatePolyline3D(m_vdDocument, m_clDigiPolyLine, dWidth, csLayer, nColorIndex, clXData);
        }

        /// <summary>schließt eine Linie zu einem Polygon (erstellt ëbe eien neue Linie) </summary>
        /// <param name="dWidth"></param>
        /// <param name="csLayer"></param>
        /// <param name="nColorIndex"></param>
        public void CloseLine(double dWidth, string csLayer, int nColorIndex)
        {
            CloseLine(dWidth, csLayer, nColorIndex, null);
        }

        public void CloseLineAsArea(double dWidth, string csLayer, int nColorIndex, CL_aldenorXData clXData)
        {
            if (m_vdHndlDigiPolyLine != null)
            {
                CL_aldenorVDRAW.DeleteEntitiy(m_vdDocument, m_vdHndlDigiPolyLine);
            }

            m_clDigiPolyLine.Closed = true;
            // Same as CloseLine with XData, except that the polyline is created with solid fill.
            m_vdHndlDigiPolyLine = CL_aldenorVDRAW.CreatePolyline3D(m_vdDocument, m_clDigiPolyLine, VdConstFill.VdFillModeSolid, dWidth, csLayer, nColorIndex, clXData);
        }

        public void CloseLineAsArea(double dWidth, string csLayer, int nColorIndex)
        {
            CloseLineAsArea(dWidth, csLayer, nColorIndex, null);
        }

        /// <summary>schließt eine Linie zu einem Polygon (erstellt ëbe eien neue Linie) und setzt den Layernamen - stellt aber nicht zXData</summary>
        /// <param name="csLayer"></param>
        public void CloseLine(string csLayer)
        {
            m_csDigiPolyLine_Layer = csLayer;
            CloseLine();
        }

        /// <summary>
        /// öffnet eine Linie wieder (erstellt ëbe eien neue Linie)
        /// </summary>
        public void OpenLine()
        {
            if (m_vdHndlDigiPolyLine != null)
            {
                CL_aldenorVDRAW.DeleteEntitiy(m_vdDocument, m_vdHndlDigiPolyLine);
            }

            // Reopening redraws from the stored style too, so a style passed to a CloseLine
            // overload is lost here.
            m_clDigiPolyLine.Closed = false;

            m_vdHndlDigiPolyLine = CL_aldenorVDRAW.CreatePolyline3D(m_vdDocument, m_clDigiPolyLine, m_dDigiPolyLine_Width, m_csDigiPolyLine_Layer, m_clDigiPolyLine_Color.SysColor, null);

        }

        /// <summary>
        /// öffnet eine Linie wieder (erstellt ëbe eien neue Linie) und setzt den Layernamen
        /// </summary>
        /// <param name="csLayer"></param>
        public void OpenLine(string csLayer)
        {
            m_csDigiPolyLine_Layer = csLayer;
            OpenLine();
        }

        /// <summary>
        /// Funktion zum Erstellen von einem DGM mit 4 Punkten als Plane / Sand
        /// </summary>
        /// <param name="clAktPosition"></param>
        /// <param name="dWidth"></param>
        /// <param name="dHeight"></param>
        /// <param name="clDgmApp"></param>
        /// <returns></returns>
        public CL_aldenorDGM_VDRAW CreatePlane(aldenor.GEO.Point3D clAktPosition, double dWidth, double dHeight, CL_aldenorDGM_App clDgmApp)
        {
            CL_aldenorDGM_VDRAW l_aldenorDGM_VD_1;

            // Builds a new model from a square of half-side dWidth centred on clAktPosition in
            // plan, all four corners at the absolute height dHeight. Example: position (100,50),
            // dWidth 5, dHeight 12 gives corners (95,45), (95,55), (105,55), (105,45) at Z 12.
            // Returns null if triangulation fails.
            l_aldenorDGM_VD_1 = new CL_aldenorDGM_VDRAW(clDgmApp, m_vdDocument);

            int l_nIndex = -1;
            Point3D l_pnt_1 = new Point3D(clAktPosition.X - dWidth, clAktPosition.Y - dWidth, dHeight);
            Point3D l_pnt_2 = new Point3D(clAktPosition.X - dWidth, clAktPosition.Y + dWidth, dHeight);
            Point3D l_pnt_3 = new Point3D(clAktPosition.X + dWidth, clAktPosition.Y + dWidth, dHeight);
            Point3D l_pnt_4 = new Point3D(clAktPosition.X + dWidth, clAktPosition.Y - dWidth, dHeight);

            // The index written to l_nIndex is not read; the points are named "1" to "4" in order
            // around the square.
            l_aldenorDGM_VD_1.Punkte.AddNewPunkt(l_pnt_1, "1", out l_nIndex);
            l_aldenorDGM_VD_1.Punkte.AddNewPunkt(l_pnt_2, "2", out l_nIndex);
            l_aldenorDGM_VD_1.Punkte.AddNewPunkt(l_pnt_3, "3", out l_nIndex);
            l_aldenorDGM_VD_1.Punkte.AddNewPunkt(l_pnt_4, "4", out l_nIndex);

            if (!l_aldenorDGM_VD_1.DoTriangulation(false))
                return null;

            return l_aldenorDGM_VD_1;
        }

        internal void ClipViewOff(int nViewPortID)
        {
            // In a split layout with a non-negative viewport id, that viewport's FRONT and BACK
            // clip sections are disabled, otherwise those of the active layout. They are only
            // disabled, not removed, so ClipView finds and re-enables them by name.
            if (m_vdDocument.ActiveLayOut is vdLayoutSplit && nViewPortID >= 0)
            {
                // wir sind im geteilten Bildschirm
                vdLayoutSplit clSplit = m_clViewStatus.GetMultiViewLayout(m_vdDocument);

                vdViewport clView = (vdViewport)clSplit.Entities[nViewPortID];

                vdSectionClip l_FRONT = clView.Sections.FindName("FRONT");
                if (l_FRONT != null) l_FRONT.Enable = false;
                vdSectionClip l_BACK = clView.Sections.FindName("BACK");
                if (l_BACK != null) l_BACK.Enable = false;
            }
            else
            {
                // wir sind im ganzen Bildschirm
                vdLayout clLayout = m_vdDocument.ActiveLayOut;

                vdSectionClip l_FRONT = clLayout.Sections.FindName("FRONT");
                if (l_FRONT != null) l_FRONT.Enable = false;
                vdSectionClip l_BACK = clLayout.Sections.FindName("BACK");
                if (l_BACK != null) l_BACK.Enable = false;
            }
        }

        internal void ClipView(aldenor.GEO.Point3D clBasepoint, double dRotation, double dDistanceFront, double dDistanceBack, int nViewPortID)
        {
            // Sets two section clips named FRONT and BACK on the viewport or active layout, with
            // the same split test as ClipViewOff; dRotation goes straight into Cos and Sin, so it
            // is in radians.
            gPoint l_Basepoint = new gPoint();
            gPoint l_Point = new gPoint();
            gPoint l_gPntBack = new gPoint();
            Vector l_Vector = new Vector();
            Vector l_VectorBack = new Vector();

            vdSectionClip l_FRONT;
            vdSectionClip l_BACK;
            vdViewport cl = null;
            vdLayout clLay = m_vdDocument.ActiveLayOut;
            bool bSplit = (m_vdDocument.ActiveLayOut is vdLayoutSplit && nViewPortID >= 0);

            if (bSplit)
                cl = (vdViewport)((vdLayoutSplit)m_vdDocument.ActiveLayOut).Entities[nViewPortID];

            l_Basepoint = new gPoint(clBasepoint.X,
                                     clBasepoint.Y,
                                     clBasepoint.Z);

            // FRONT sits dDistanceFront along the direction from the base point, and its direction
            // vector is built from that point and the base point.
            l_Point = new gPoint(clBasepoint.X + dDistanceFront * Math.Cos(dRotation),
                                 clBasepoint.Y + dDistanceFront * Math.Sin(dRotation),
                                 clBasepoint.Z);

            l_Vector.CalculateFrom2Points(l_Point, l_Basepoint);

            // Sections are reused by name and created only when not found, so repeated calls move
            // the same two clips.
            if (bSplit)
            {
                l_FRONT = cl.Sections.FindName("FRONT");
                if (l_FRONT == null)
                    l_FRONT = cl.Sections.Add("FRONT");
            }
            else
            {
                l_FRONT = clLay.Sections.FindName("FRONT");
                if (l_FRONT == null)
                    l_FRONT = clLay.Sections.Add("FRONT");
            }

            l_FRONT.OriginPoint = l_Point;
            l_FRONT.Direction = l_Vector;
            l_FRONT.Enable = true;


            // BACK sits dDistanceBack against the direction. Example: rotation 0, base (0,0,0),
            // front 10, back 5 put FRONT at (10,0,0) and BACK at (-5,0,0).
            l_gPntBack = new gPoint(clBasepoint.X - dDistanceBack * Math.Cos(dRotation),
                                     clBasepoint.Y - dDistanceBack * Math.Sin(dRotation),
                                     clBasepoint.Z);

            // A negative back distance moves BACK to the front side of the base point, and the
            // vector is then built from the two points in swapped order; back -5 gives the origin
            // (5,0,0).
            if (dDistanceBack > 0)
                l_VectorBack.CalculateFrom2Points(l_gPntBack, l_Basepoint);
            else
                l_VectorBack.CalculateFrom2Points(l_Basepoint, l_gPntBack);

            if (bSplit)
            {
                l_BACK = cl.Sections.FindName("BACK");
                if (l_BACK == null)
                    l_BACK = cl.Sections.Add("BACK");
            }
            else
            {
                l_BACK = clLay.Sections.FindName("BACK");
                if (l_BACK == null)
                    l_BACK = clLay.Sections.Add("BACK");
            }

            l_BACK.OriginPoint = l_gPntBack;
            l_BACK.Direction = l_VectorBack;
            l_BACK.Enable = true;
        }


        /// <summary>
        /// Empty here; the view helpers call it with the rotation and the new view.
        /// </summary>
        public virtual void SetView(double dParRotation, eView eAktView)
        {
        }

        /// <summary>
        ///<para>setzt die Flags, damit beim Zeichnen die Figuren für die jwg Ansicht: 
        ///<para>           Dynamisches-DGM, Wurfrichtungslinie, DGM-Schnitt und Dynamische-BaggerFiguren</para></para>
        ///<para>           originalwerte geistert und sichtbar/unsichtbar macht</para>
        /// </summary>
        public virtual void InitializeInternalLayerStatusToViews()
        {
            // ist der Start-View
            FreezeLayer(m_vdDocument, eView.Start_3D, ePilotLayer.GalvoNix_OrientationLine_LW, true);
            // True freezes the layer in that view's status; the 3D start view, plan view and
            // forward plan view hide every orientation and cut layer, so cut figures appear only
            // in the section views.
            FreezeLayer(m_vdDocument, eView.Start_3D, ePilotLayer.GalvoNix_OrientationLine_CW, true);
            FreezeLayer(m_vdDocument, eView.Start_3D, ePilotLayer.GalvoNix_Cut_LW_DGM1, true);
            FreezeLayer(m_vdDocument, eView.Start_3D, ePilotLayer.GalvoNix_CutOffset_LW_DGM1, true);
            FreezeLayer(m_vdDocument, eView.Start_3D, ePilotLayer.GalvoNix_Cut_LW_DGM2, true);
            FreezeLayer(m_vdDocument, eView.Start_3D, ePilotLayer.GalvoNix_CutOffset_LW_DGM2, true);
            FreezeLayer(m_vdDocument, eView.Start_3D, ePilotLayer.GalvoNix_Cut_CW_DGM1, true);
            FreezeLayer(m_vdDocument, eView.Start_3D, ePilotLayer.GalvoNix_CutOffset_CW_DGM1, true);
            FreezeLayer(m_vdDocument, eView.Start_3D, ePilotLayer.GalvoNix_Cut_CW_DGM2, true);
            FreezeLayer(m_vdDocument, eView.Start_3D, ePilotLayer.GalvoNix_CutOffset_CW_DGM2, true);

            // ist der Grundriss
            FreezeLayer(m_vdDocument, eView.Top, ePilotLayer.GalvoNix_OrientationLine_LW, true);
            FreezeLayer(m_vdDocument, eView.Top, ePilotLayer.GalvoNix_OrientationLine_CW, true);
            FreezeLayer(m_vdDocument, eView.Top, ePilotLayer.GalvoNix_Cut_LW_DGM1, true);
            FreezeLayer(m_vdDocument, eView.Top, ePilotLayer.GalvoNix_CutOffset_LW_DGM1, true);
            FreezeLayer(m_vdDocument, eView.Top, ePilotLayer.GalvoNix_Cut_LW_DGM2, true);
            FreezeLayer(m_vdDocument, eView.Top, ePilotLayer.GalvoNix_CutOffset_LW_DGM2, true);
            FreezeLayer(m_vdDocument, eView.Top, ePilotLayer.GalvoNix_Cut_CW_DGM1, true);
            FreezeLayer(m_vdDocument, eView.Top, ePilotLayer.GalvoNix_CutOffset_CW_DGM1, true);
            FreezeLayer(m_vdDocument, eView.Top, ePilotLayer.GalvoNix_Cut_CW_DGM2, true);
            FreezeLayer(m_vdDocument, eView.Top, ePilotLayer.GalvoNix_CutOffset_CW_DGM2, true);

            // ist der Grundriss vom Vorwärts
            FreezeLayer(m_vdDocument, eView.Top_Forward, ePilotLayer.GalvoNix_OrientationLine_LW, true);
            FreezeLayer(m_vdDocument, eView.Top_Forward, ePilotLayer.GalvoNix_OrientationLine_CW, true);
            FreezeLayer(m_vdDocument, eView.Top_Forward, ePilotLayer.GalvoNix_Cut_LW_DGM1, true);
            FreezeLayer(m_vdDocument, eView.Top_Forward, ePilotLayer.GalvoNix_CutOffset_LW_DGM1, true);
            FreezeLayer(m_vdDocument, eView.Top_Forward, ePilotLayer.GalvoNix_Cut_LW_DGM2, true);
            FreezeLayer(m_vdDocument, eView.Top_Forward, ePilotLayer.GalvoNix_CutOffset_LW_DGM2, true);
            FreezeLayer(m_vdDocument, eView.Top_Forward, ePilotLayer.GalvoNix_Cut_CW_DGM1, true);
            FreezeLayer(m_vdDocument, eView.Top_Forward, ePilotLayer.GalvoNix_CutOffset_CW_DGM1, true);
            FreezeLayer(m_vdDocument, eView.Top_Forward, ePilotLayer.GalvoNix_Cut_CW_DGM2, true);
            FreezeLayer(m_vdDocument, eView.Top_Forward, ePilotLayer.GalvoNix_CutOffset_CW_DGM2, true);

            // ist der Querschnitt
            FreezeLayer(m_vdDocument, eView.Crosswise, ePilotLayer.GalvoNix_OrientationLine_LW, true);
            // Crosswise shows only the CW orientation line and the CW cut layers of both models,
            // plain and offset; all LW layers stay frozen.
            FreezeLayer(m_vdDocument, eView.Crosswise, ePilotLayer.GalvoNix_OrientationLine_CW, false);
            FreezeLayer(m_vdDocument, eView.Crosswise, ePilotLayer.GalvoNix_Cut_LW_DGM1, true);
            FreezeLayer(m_vdDocument, eView.Crosswise, ePilotLayer.GalvoNix_CutOffset_LW_DGM1, true);
            FreezeLayer(m_vdDocument, eView.Crosswise, ePilotLayer.GalvoNix_Cut_LW_DGM2, true);
            FreezeLayer(m_vdDocument, eView.Crosswise, ePilotLayer.GalvoNix_CutOffset_LW_DGM2, true);
            FreezeLayer(m_vdDocument, eView.Crosswise, ePilotLayer.GalvoNix_Cut_CW_DGM1, false);
            FreezeLayer(m_vdDocument, eView.Crosswise, ePilotLayer.GalvoNix_CutOffset_CW_DGM1, false);
            FreezeLayer(m_vdDocument, eView.Crosswise, ePilotLayer.GalvoNix_Cut_CW_DGM2, false);
            FreezeLayer(m_vdDocument, eView.Crosswise, ePilotLayer.GalvoNix_CutOffset_CW_DGM2, false);

            // ist der Längsschnitt
            FreezeLayer(m_vdDocument, eView.Lengthwise, ePilotLayer.GalvoNix_OrientationLine_LW, false);
            // Lengthwise is the mirror image: LW layers shown, CW layers frozen.
            FreezeLayer(m_vdDocument, eView.Lengthwise, ePilotLayer.GalvoNix_OrientationLine_CW, true);
            FreezeLayer(m_vdDocument, eView.Lengthwise, ePilotLayer.GalvoNix_Cut_LW_DGM1, false);
            FreezeLayer(m_vdDocument, eView.Lengthwise, ePilotLayer.GalvoNix_CutOffset_LW_DGM1, false);
            FreezeLayer(m_vdDocument, eView.Lengthwise, ePilotLayer.GalvoNix_Cut_LW_DGM2, false);
            FreezeLayer(m_vdDocument, eView.Lengthwise, ePilotLayer.GalvoNix_CutOffset_LW_DGM2, false);
            FreezeLayer(m_vdDocument, eView.Lengthwise, ePilotLayer.GalvoNix_Cut_CW_DGM1, true);
            FreezeLayer(m_vdDocument, eView.Lengthwise, ePilotLayer.GalvoNix_CutOffset_CW_DGM1, true);
            FreezeLayer(m_vdDocument, eView.Lengthwise, ePilotLayer.GalvoNix_Cut_CW_DGM2, true);
            FreezeLayer(m_vdDocument, eView.Lengthwise, ePilotLayer.GalvoNix_CutOffset_CW_DGM2, true);
        }

        internal void ChangeLayerStatusToView(eView eNewView, vdViewport clViewPort)
        {
            m_clViewStatus.ChangeLayerStatusToView(m_vdDocument, eNewView, clViewPort);
        }

        /// <summary>
        /// <para>Blendet alle in BaggerModell enthaltenen Figuren aus bzw wieder ein anhand von (Interne((originalwerten))).
        /// </para>
        /// <para>Um den Wert LayerStatus_AfterGrundriss zu setzen verwende FUnktion ChangeLayerStatusToView</para>
        /// <para>Kann benutzt werden um z.B. die Schaufel im Grundriss auszublenden.</para>
        /// </summary>
        /// <param name="clVdDocument">Das Documemt am dem gearbeitet werden soll</param>
        /// <param name="eCurrentView">In welcher View sollen die Figuren Schalter werden</param>
        /// <param name="eLayer">Der Name des Layers, der ausgeschaltet werden soll</param>
        /// <param name="bFreeze">flag welche die Figuren ein of ausschaltet</param>
        internal void FreezeLayer(vdDocument clVdDocument, eView eCurrentView, ePilotLayer eLayer, bool bFreeze)
        {
            // The enum is converted with Layername, so a value without a mapping acts on the base
            // "GalvoNix" layer.
            string csLayer = Layername(eLayer);
            m_clViewStatus.FreezeLayer(clVdDocument, eCurrentView, csLayer, bFreeze);
        }

        /// <summary>
        /// Tauscht flag für einen Layer in allen Viewstatusen aus.
        /// </summary>
        /// <param name="clVdDocument"></param>
        /// <param name="csLayer"></param>
        /// <param name="bFreeze"></param>
        public void FreezeLayerInAllViews(vdDocument clVdDocument, string csLayer, bool bFreeze)
        {
            m_clViewStatus.FreezeLayerInAllViews(clVdDocument, csLayer, bFreeze);
        }

        /// <summary>
        /// Tauscht flag für einen Layer in allen Viewstatusen aus.
        /// <para>Kann benutzt werden um z.B. die Schaufel im Grundriss auszublenden.</para>
        /// </summary>
        /// <param name="clVdDocument">Das Documemt am dem gearbeitet werden soll</param>
        /// <param name="eLayer">Der Name des Layers, der ausgeschaltet werden soll</param>
        /// <param name="bFreeze">flag welche die Figuren ein of ausschaltet</param>
        public void FreezeLayerInAllViews(vdDocument clVdDocument, ePilotLayer eLayer, bool bFreeze)
        {
            string csLayer = Layername(eLayer);
            m_clViewStatus.FreezeLayerInAllViews(clVdDocument, csLayer, bFreeze);
        }

        /// <summary>
        /// Blendet das DGM aus und ein bzw. flag wird gesetzt
        /// </summary>
        /// <param name="clVdDocument">Das Documemt am dem gearbeitet werden soll</param>
        /// <param name="eLayer">welches DGM geschaltet werden soll</param>
        /// <param name="bFreeze">flag welche die Figuren ein of ausschaltet</param>
        public void FreezeLayerInAllViews(vdDocument clVdDocument, eDgm eLayer, bool bFreeze)
        {
            m_clViewStatus.FreezeLayerInAllViews(clVdDocument, eLayer, bFreeze);
        }

        /// <summary>
        /// Virtuelle Funktion die den Auschnitt, anhand des momentanen Wertes ChangeViewRange festlegt
        /// 
        /// die folgenden Werte sind in der Bagger-Klasse zu überschreiben:
        /// eView.Start_3D;     -- Die 3D-Ansicht
        /// eView.Top;          -- Die Grundriss;
        /// eView.Top_Forward   -- Der erweiterte Grundriss, nach vorne gesehen um 7.5m in Richtung Fahrtrichtung
        /// eView.Lengthwise;   -- Die Ansicht von der Seite auf SPW (SSHV)
        /// eView.Crosswise;    -- Die Anisht von hinten auf SSHV
        /// </summary>
        /// <param name="eNewView"></param>
        /// <param name="nCurrentViewPortID"></param>
        /// <param name="dRotation"></param>
        /// <param name="clOldView"></param>
        /// <param name="bDGM_On"></param>
        public virtual eView ChangeToView(eView eNewView, int nCurrentViewPortID, double dRotation, CL_VdView clOldView, bool bDGM_On)
        {
            // In a split layout this works on the given viewport and records the new view there;
            // otherwise the view is forced to Top, which the return value reports. In both cases
            // the viewport's clips are removed and the view is set to TOP.
            vdViewport clView = m_vdDocument.Model.ActiveViewPort;

            if (m_vdDocument.ActiveLayOut is vdLayoutSplit)
            {
                vdLayoutSplit clSplit = m_clViewStatus.GetMultiViewLayout(m_vdDocument);
                clView = (vdViewport)clSplit.Entities[nCurrentViewPortID];

                m_clViewStatus.ViewStatusItem(nCurrentViewPortID).m_eAktView = eNewView;
            }
            else
            {
                eNewView = eView.Top;
            }

            clView.Sections.RemoveAll();
            clView.ZoomExtents();

            m_vdDocument.CommandAction.View3D("TOP");

            // The old view's layout is restored last, after the view commands.
            if (clOldView != null)
                clOldView.SetActiveLayOut(m_vdDocument);

            return eNewView;
        }

        internal eView ChangeToView_SingleView(eView eNewView, aldenor.GEO.Point3D clRefPoint, double dRotation, CL_VdView clOldView, bool bDGM_On)
        {
            // Top_Forward moves only the lower Y corner of the window by 7.5, widening it on that
            // side. With the default range and a reference point at (0,0,0) the window is
            // (-10,-17.5,-5) to (10,10,5).
            double dOffsetGrundriss = 0;
            if (eNewView == eView.Top_Forward)
                dOffsetGrundriss = 7.5;

            gPoint l_clPktMin = new gPoint(clRefPoint.X + m_clViewRangeMin.X,
                                          clRefPoint.Y + m_clViewRangeMin.Y - dOffsetGrundriss,
                                          clRefPoint.Z + m_clViewRangeMin.Z);
            gPoint l_clPktMax = new gPoint(clRefPoint.X + m_clViewRangeMax.X,
                                           clRefPoint.Y + m_clViewRangeMax.Y,
                                           clRefPoint.Z + m_clViewRangeMax.Z);

            // wir sind im ganzen Bildschirm

            // nun ein Freezen der Layer, ist der neue-changierte Viewstatus
            m_clViewStatus.FreezeLayer(m_vdDocument, eNewView, "GalvoNix", false);
            SetVisibilityOfSelectedFigure(eNewView);
            switch (eNewView)
            {
                // Top_Forward calls SetView after zooming, whereas Crosswise and Lengthwise call
                // it before their View3D command.
                case eView.Top_Forward: // Erweiterte Grundriss
                    m_vdDocument.ActiveLayOut.ZoomExtents();
                    m_vdDocument.CommandAction.View3D("TOP");
                    m_vdDocument.CommandAction.Zoom("W", l_clPktMin, l_clPktMax);

                    if (clOldView != null)
                        clOldView.SetActiveLayOut(m_vdDocument);

                    SetView(dRotation, eView.Top_Forward);
                    break;

                case eView.Crosswise:   // Anisht von hinten auf SSHV
                    SetView(dRotation, eNewView);
                    m_vdDocument.CommandAction.View3D("VFront");
                    m_vdDocument.CommandAction.Zoom("W", l_clPktMin, l_clPktMax);

                    if (clOldView != null)
                        clOldView.SetActiveLayOut(m_vdDocument);
                    break;

                case eView.Lengthwise:   // Ansicht von der Seite auf SSHV
                    SetView(dRotation, eNewView);
                    m_vdDocument.CommandAction.View3D("VLeft");
                    m_vdDocument.CommandAction.Zoom("W", l_clPktMin, l_clPktMax);

                    if (clOldView != null)
                        clOldView.SetActiveLayOut(m_vdDocument);

                    m_clViewStatus.FreezeLayer(m_vdDocument, eNewView, "GalvoNix", true);
                    break;

                case eView.Start_3D:       // 3D-Ansicht
                case eView.Top:          // Grundriss;
                default:
                    // The default case removes all section clips of the Model before zooming.
                    m_vdDocument.Model.Sections.RemoveAll();
                    m_vdDocument.ActiveLayOut.ZoomExtents();
                    m_vdDocument.CommandAction.View3D("TOP");
                    m_vdDocument.CommandAction.Zoom("W", l_clPktMin, l_clPktMax);

                    if (clOldView != null)
                        clOldView.SetActiveLayOut(m_vdDocument);

                    m_vdDocument.Redraw(true);
                    break;
            }
            return eNewView;
        }

        internal eView ChangeToView_MultiView(eView eNewView, int nCurrentViewPortID, aldenor.GEO.Point3D clRefPoint, double dRotation, CL_VdView clOldView, bool bDGM_On)
        {
            double dOffsetGrundriss = 0;
            if (eNewView == eView.Top_Forward)
                dOffsetGrundriss = 7.5;

            // Spit-Window/Multiple-Window
            vdLayoutSplit clSplit = m_clViewStatus.GetMultiViewLayout(m_vdDocument);
            vdViewport clView = (vdViewport)clSplit.Entities[nCurrentViewPortID];

            // The new view is recorded under clSplit.ActiveViewPortId, not under
            // nCurrentViewPortID.
            m_clViewStatus.ViewStatusItem(clSplit.ActiveViewPortId).m_eAktView = eNewView;

            gPoint l_clPktMin = new gPoint(clRefPoint.X + m_clViewRangeMin.X, 
                                          clRefPoint.Y + m_clViewRangeMin.Y - dOffsetGrundriss,
                                          clRefPoint.Z + m_clViewRangeMin.Z);
            gPoint l_clPktMax = new gPoint(clRefPoint.X + m_clViewRangeMax.X, 
                                           clRefPoint.Y + m_clViewRangeMax.Y,
                                           clRefPoint.Z + m_clViewRangeMax.Z);

            // Unlike the single-view path, the cut visibility is refreshed as well, and no layer
            // is frozen or unfrozen here.
            SetVisibilityOfSelectedFigure(eNewView);
            SetVisibilityOfDgmCutSpur(eNewView);

            // nun setzen wir die Schnittflächen für die einzelnen
            switch (eNewView)
            {
                case eView.Top_Forward: // Erweiterte Grundriss
                    clView.ZoomExtents();
                    m_vdDocument.CommandAction.View3D("TOP");
                    m_vdDocument.CommandAction.Zoom("W", l_clPktMin, l_clPktMax);

                    if (clOldView != null)
                        clOldView.SetActiveLayOut(m_vdDocument);

                    SetView(dRotation, eView.Top_Forward);
                    break;

                case eView.Crosswise:   // Anisht von hinten auf SSHV
                    SetView(dRotation, eNewView);
                    m_vdDocument.CommandAction.View3D("VFront");
                    m_vdDocument.CommandAction.Zoom("W", l_clPktMin, l_clPktMax);

                    if (clOldView != null)
                        clOldView.SetActiveLayOut(m_vdDocument);
                    break;

                case eView.Lengthwise:   // Ansicht von der Seite auf SSHV
                    SetView(dRotation, eNewView);
                    m_vdDocument.CommandAction.View3D("VLeft");
                    m_vdDocument.CommandAction.Zoom("W", l_clPktMin, l_clPktMax);

                    if (clOldView != null)
                        clOldView.SetActiveLayOut(m_vdDocument);
                    break;

                case eView.Start_3D:       // 3D-Ansicht
                case eView.Top:          // Grundriss;
                default:
                    clView.Sections.RemoveAll();
                    clView.ZoomExtents();
                    m_vdDocument.CommandAction.View3D("TOP");
                    m_vdDocument.CommandAction.Zoom("W", l_clPktMin, l_clPktMax);

                    // For the 3D start view the one-argument ZoomCenter3D hook runs after the TOP
                    // zoom; it is empty in this class.
                    if (eNewView == eView.Start_3D)
                        ZoomCenter3D(eView.Start_3D);

                    if (clOldView != null)
                        clOldView.SetActiveLayOut(m_vdDocument);

                    m_vdDocument.Redraw(true);
                    break;
            }

            return eNewView;
        }

        /// <summary>
        /// 4 Multisplit ansicht delieferte entweder das gleiche Bild in geteilt nehmen und in die aktuelle ansicht setzen
        /// schaltet auch die das schneiden bzw draeWUr an aus - je nach richtung
        /// schaltet auhc die anzeige vom Oberwanger ein/aus
        /// </summary>
        /// <param name="eNewView"></param>
        /// <param name="nCurrentViewPortID"></param>
        /// <param name="clRefPoint"></param>
        /// <param name="dRotation"></param>
        /// <param name="clOldView"></param>
        /// <param name="bDGM_On"></param>
        internal eView ChangeToView(eView eNewView, int nCurrentViewPortID, aldenor.GEO.Point3D clRefPoint, double dRotation, CL_VdView clOldView, bool bDGM_On)
        {
            // Either path is followed by a layer status update for every view, and eNewView is
            // returned as passed.
            if (m_clViewStatus.m_bMultiViewIsOn)
            {
               ChangeToView_MultiView(eNewView, nCurrentViewPortID, clRefPoint, dRotation, clOldView, bDGM_On);
            }
            else
            {
                ChangeToView_SingleView(eNewView, clRefPoint, dRotation, clOldView, bDGM_On);
            }

            ViewStatus.UpdateLayerStatusOfAllViews(m_vdDocument, eNewView);
            return eNewView;
        }


        
        /// <summary>
        /// Zentriert die Grundriss- und 3D-View wieder auf dem aktuellen Baggerpunkt.
        /// </summary> 
        public virtual void ZoomCenter3D(eView eNewView, aldenor.GEO.Point3D clRefPoint)
        {
            // Acts only for Start_3D. It first zooms a TOP view to the window around clRefPoint,
            // then switches to the VISW preset and zooms to the same window again; in a split
            // layout the active viewport is used.
            if (eNewView != eView.Start_3D)
                return;

            gPoint l_clPktMin = new gPoint(clRefPoint.X + m_clViewRangeMin.X,
                                          clRefPoint.Y + m_clViewRangeMin.Y,
                                          clRefPoint.Z + m_clViewRangeMin.Z);
            gPoint l_clPktMax = new gPoint(clRefPoint.X + m_clViewRangeMax.X,
                                           clRefPoint.Y + m_clViewRangeMax.Y,
                                           clRefPoint.Z + m_clViewRangeMax.Z);

            if (m_vdDocument.ActiveLayOut is vdLayoutSplit)
            {
                vdLayoutSplit clSplit = m_clViewStatus.GetMultiViewLayout(m_vdDocument);
                vdViewport clView = clSplit.ActiveViewPort;
                clView.ZoomExtents();
                m_vdDocument.CommandAction.View3D("TOP");
                m_vdDocument.CommandAction.Zoom("W", l_clPktMin, l_clPktMax);

                m_vdDocument.CommandAction.View3D("VISW");
                m_vdDocument.CommandAction.Zoom("W", 
                    new gPoint(clRefPoint.X + ViewRangeMin.X, clRefPoint.Y + ViewRangeMin.Y, clRefPoint.Z + ViewRangeMin.Z),
                    new gPoint(clRefPoint.X + ViewRangeMax.X, clRefPoint.Y + ViewRangeMax.Y, clRefPoint.Z + ViewRangeMax.Z));
            }
            else
            {
                m_vdDocument.ActiveLayOut.ZoomExtents();
                m_vdDocument.CommandAction.View3D("TOP");
                m_vdDocument.CommandAction.Zoom("W", l_clPktMin, l_clPktMax);

                m_vdDocument.CommandAction.View3D("VISW");
                m_vdDocument.CommandAction.Zoom("W",
                    new gPoint(clRefPoint.X + ViewRangeMin.X, clRefPoint.Y + ViewRangeMin.Y, clRefPoint.Z + ViewRangeMin.Z),
                    new gPoint(clRefPoint.X + ViewRangeMax.X, clRefPoint.Y + ViewRangeMax.Y, clRefPoint.Z + ViewRangeMax.Z));
            }

            m_vdDocument.Redraw(true);
         
        }

        /// <summary>
        /// Empty here; ChangeToView_MultiView calls it for the 3D start view.
        /// </summary>
        public virtual void ZoomCenter3D(eView eNewView)
        {
        }

        #endregion Digi
    }
}
