/*
 * Sets up the navigation form's state before it is shown. The field initializers run first: they
 * fetch the machine, rover and Stab configuration, resolve the drawing-block paths and seed the
 * DGM lookup tables. The constructor body then builds the designer controls and settles
 * m_machineType from bShowRover and the configured machine type. It binds m_clBaseUnit and
 * m_clBaseMaschine to the matching machine object and loads the site localisation and the bucket
 * or shield configuration. Those results decide the core interface calls, which timer gets a tick
 * handler, and whether buttons and light-bar scales use the rover or the machine layout. Misc
 * entries of the user configuration toggle buttons and set the comparer and trace width, and the
 * form finally appends its handlers to several static and global delegates.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.IO;
using System.IO.Ports;
using System.Resources;
using System.Timers;
using System.Windows.Forms;
using System.Windows.Forms.Integration;

using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.ActionUtilities;
using VectorDraw.Render;
using VectorDraw.Geometry;
using VectorDraw.Actions;

using aldenor;
using aldenor.Tools;
using aldenor.GEO;
using aldenor.GEO.aldenorTools;
using aldenor.VDRAW;
using aldenor.DGM_VD;
using aldenor.DGM;

using talreLia;


using jaltaVan;
using zendeNia;
using zendeNia.Global;
using zendeNia.Sensor;
using zendeNia.GNSS;
using zendeNia.Neigungen;
using zendeNia.Warnings;
using zendeNia.Lichtbalken;

using obmeno.PaL;
using obmeno.PaLSelection;

using OBMENO_Transformation;
using GalvoNix;
using Util;

using log4net;
using System.Globalization;

using VectorDraw.Professional;

namespace garviLor
{
	/// <summary>
	/// Zusammenfassung für FRM_Navi.
	/// </summary>
	public partial class FRM_Navi : TFRM_BandeU, IHandles_Buttons
	{
		
		/// <summary>
		/// Both distances and the FLS spacing below start at zero; nothing in the constructor
		/// assigns them.
		/// </summary>
		private double dDistanceLeftFLS = 0.0;
		private double dDistanceRightFLS = 0.0;
		private double dDistanceAbstandFLS = 0.0; // Abstand der FLS-Sensoren 
		
		private aldenor.GEO.Point3D m_clPointFLS = new Point3D();

		internal vdDocument m_vdDocument1 = null;
		/// <summary>
		/// Starts as None, but the constructor sets it to Excavator, Rover, Caterpillar or Loader,
		/// so None does not remain once construction finishes.
		/// </summary>
		internal eMachineType m_machineType = eMachineType.None;
		/// <summary>
		/// One object per machine kind is created eagerly, and the constructor binds only the one
		/// matching m_machineType to m_clBaseUnit and m_clBaseMaschine.
		/// </summary>
		internal Cl_Excavator m_clBagger = new Cl_Excavator();
		internal Cl_Rover m_clRover = new Cl_Rover();
		internal Cl_Caterpillar m_clRaupe = new Cl_Caterpillar();
		internal Cl_Shield m_clShield = null;
		internal Cl_Loader m_clLader = new Cl_Loader();
		/// <summary>
		/// Set in every branch of the machine-type switch, so it is non-null once the constructor
		/// has passed that switch.
		/// </summary>
		internal CL_BaseUnit m_clBaseUnit = null;
		/// <summary>
		/// Stays null in the Rover case, so callers must check it before use, as the core interface
		/// call in the constructor does.
		/// </summary>
		internal CL_BaseMachine m_clBaseMaschine = null;
		internal CL_aldenorDGM_VDRAW m_clAldenorDGM_VD_Ist = null;
		internal CL_aldenorDGM_VDRAW m_clAldenorDGM_VD_Soll = null;
		internal CL_aldenorDGM_VDRAW m_clAldenorDGM_VD_Akt = null;
		internal CL_aldenorDGM_VDRAW m_clgtcDGM_Schuettlage = null;
		/// <summary>
		/// These five names repeat the values in m_dgmLayerNames; changing one copy without the
		/// other makes the two lookups disagree.
		/// </summary>
		internal string m_csLayerDGM1 = "GalvoNix_DGM1";
		internal string m_csLayerDGM2 = "GalvoNix_DGM2";
		internal string m_csLayerPlane = "OBMENO_Ebene";
		internal string m_csLayerOwnDGM = "OBMENO_Own_DGM";
		internal string m_csLayerSchuettlage = "OBMENO_Schuettlage";
		internal bool m_bShowDGM = false;
		internal aldenor.GEO.Point3D m_clPktUL_DGM = new aldenor.GEO.Point3D();
		internal aldenor.GEO.Point3D m_clPktOR_DGM = new aldenor.GEO.Point3D();
		internal bool m_bDGMsubsetBoxDefined = false;
		internal PolyLine3D m_clPoly_DGM_SubSet = new PolyLine3D();
		internal int m_nCountGC = 0;
		internal int m_nCountClearDocItems = 0;
		internal bool m_bUpdating = false;
		internal bool m_bZyklusLock = false;
		internal eView m_eAktView = default(eView);
		internal double m_dRotation = 0.0;
		internal CL_VdView m_clView = new CL_VdView();
		internal aldenor.GEO.Point3D m_clGpsPoint = new aldenor.GEO.Point3D();
		private vdHandle m_vdHndlPickedFigure = null;
		private vdHandle m_vdHndlOffsetFigure = null;
		internal bool m_bShowRover = false;
		internal bool m_bShowRaupe = false;
		internal bool m_bDigiLine = false;
		internal aldenor.GEO.Point3D m_clLastPointOfLine = null;
		internal vdHandle m_vdRubberband = null;
		private bool locTabuRecalcNecessary = false;
		private aldenor.GEO.Point3D m_Zwe_SchwenkauslegerDrehbolzen_Position = new aldenor.GEO.Point3D(0.0, 0.0, 0.0);
		private double m_dWklAuslegersensor = 0.0;
		private double m_dWklShieldsensor = 0.0;
		private double m_dWklMastsensor = 0.0;
		private double m_dWklVerstellauslegersensor = 0.0;
		private double m_dWklStielsensor = 0.0;
		private double m_dWklStiel2sensor = 0.0;
		private double m_dWklLoeffelsensor = 0.0;
		private double m_dWklLoeffelsensor0 = 0.0;
		private double m_dWklSchwenkloeffelsensor = 0.0;
		private double m_dWklSchwenkauslegersensor = 0.0;
		private double m_dWklRotatorsensor = 0.0;
		private double m_dWklOberwagenLgsensor = 0.0;
		private double m_dWklOberwagenQuersensor = 0.0;
		private double m_tiltAxisOffset = 0.0;
		private double m_tiltRotatorOffset = 0.0;
		/// <summary>
		/// Start as the parser's nullGGA and nullGMP records rather than null references.
		/// </summary>
		private GPGGA_Data m_clGGAdata = Cl_GPPPM_Parser.nullGGA;
		private GPGMP_Data m_clGMPdata = Cl_GPPPM_Parser.nullGMP;
		/// <summary>
		/// Both scales are built in the constructor from the current positions and sizes of
		/// pictureBox2 and pictureBox3, so they are null only until construction reaches the layout
		/// steps.
		/// </summary>
		private LogScale m_LichtbalkenHoch = null;
		private LogScale m_LichtbalkenQuer = null;
		private bool m_PanActive = false;
		private bool m_CenterActive = false;
		private bool m_simulationStepOne = false;
		private bool m_orbitViewShow = false;
		private bool m_orbitViewOn = false;
		private bool m_determineModeLocTabu = false;
		/// <summary>
		/// Remains None unless a localisation file exists and Transformation.Initialize succeeds on
		/// it.
		/// </summary>
		private eLocType m_locType = eLocType.None;
		private FRM_NoLo_2022 m_clFrame_NoLoc = null;
		private OBMENO_Transformation.Transformation m_clTranformation = new OBMENO_Transformation.Transformation();
		private bool LocInProzess = false;
		private int nrOfMeasurementsLocTabu = 0;
		private int actMeasurementLocTabu = 0;
		private bool m_HoeheAbnehmenInProgress = false;
		private BusyAnimationClose_delegate m_busyAnimationCloseDelegate = null;
		private UpdateBaustelle_delegate m_updatebaustelleDelegate = null;
		private bool updateFirstCall = false;

		/// <summary>
		/// Every drawing path is resolved against Application.StartupPath when the form object is
		/// created. The relative parts use backslash separators. Several fields name the same file,
		/// for example the two Oberwagen fields and the Loeffel and TiefLoeffel fields, so editing
		/// one path leaves the others unchanged.
		/// </summary>
		private string m_csBlockOberwagen = Path.Combine(Application.StartupPath, "SystemDrawings\\BL_Oberwagen_3D_Norm1.vdcl");
		private string m_csBlockOberwagenSolo = Path.Combine(Application.StartupPath, "SystemDrawings\\BL_Oberwagen_3D_Norm1.vdcl");
		private string m_csBlockKabineSolo = Path.Combine(Application.StartupPath, "SystemDrawings\\BL_KabineSolo_3D_Norm.vdcl");
		private string m_csBlockRaupeSolo = Path.Combine(Application.StartupPath, "SystemDrawings\\BL_Kette_3D_Norm1.vdcl");
		private string m_csBlockRadUnterwagen = Path.Combine(Application.StartupPath, "SystemDrawings\\BL_Rad_3D_Norm1.vdcl");
		private string m_csBlockAusleger = Path.Combine(Application.StartupPath, "SystemDrawings\\BL_Ausleger_3D_Norm1.vdcl");
		private string m_csBlockAusleger1 = Path.Combine(Application.StartupPath, "SystemDrawings\\BL_Ausleger1_3D_Norm1.vdcl");
		private string m_csBlockAusleger2 = Path.Combine(Application.StartupPath, "SystemDrawings\\BL_Ausleger2_3D_Norm1.vdcl");
		private string m_csBlockAusleger3 = Path.Combine(Application.StartupPath, "SystemDrawings\\BL_Ausleger2_3D_Norm1.vdcl");
		private string m_csBlockStiel = Path.Combine(Application.StartupPath, "SystemDrawings\\BL_Stiel_3D_Norm1.vdcl");
		private string m_csBlockLoeffel = Path.Combine(Application.StartupPath, "SystemDrawings\\BL_Loeffel_3D_Norm1.vdcl");
		private string m_csBlockTiefLoeffel = Path.Combine(Application.StartupPath, "SystemDrawings\\BL_Loeffel_3D_Norm1.vdcl");
		private string m_csBlockHochLoeffel = Path.Combine(Application.StartupPath, "SystemDrawings\\BL_Hochloeffel_3D_Norm1.vdcl");
		private string m_csBlockRover = Path.Combine(Application.StartupPath, "SystemDrawings\\BL_Rover_3D_Norm1.vdcl");
		private string m_csPrahm = Path.Combine(Application.StartupPath, "SystemDrawings\\BL_Prahm_3D_Norm1.vdcl");
		private string m_csBlockOberwagenRaupe = Path.Combine(Application.StartupPath, "SystemDrawings\\BL_OberwagenRaupe_3D_Norm1.vdcl");
		private string m_csBlockKetteRaupe = Path.Combine(Application.StartupPath, "SystemDrawings\\BL_KetteRaupe_3D_Norm1.vdcl");
		private string m_csBlockSchild = Path.Combine(Application.StartupPath, "SystemDrawings\\BL_Schild_3D_Norm1.vdcl");
		private string m_csBlockOberwagenLaderaupe = Path.Combine(Application.StartupPath, "SystemDrawings\\BL_LR_Oberwagen_3D_Norm1.vdcl");
		private string m_csBlockKetteLaderaupe = Path.Combine(Application.StartupPath, "SystemDrawings\\BL_LR_Kette_3D_Norm1.vdcl");
		private string m_csBlockLadeschaufel = Path.Combine(Application.StartupPath, "SystemDrawings\\BL_Ladeloeffel_3D_Norm1.vdcl");
		private string m_csBlockPalettengabel = Path.Combine(Application.StartupPath, "SystemDrawings\\BL_Palettengabel_3D_Norm1.vdcl");
		private string m_csBlockCube = Path.Combine(Application.StartupPath, "SystemDrawings\\BL_Cube_3D_Norm1.vdcl");
		private string m_csBlockCylinder = Path.Combine(Application.StartupPath, "SystemDrawings\\BL_Cylinder_3D_Norm1.vdcl");
		private string m_csBlockLoeffelGruen = Path.Combine(Application.StartupPath, "SystemDrawings\\BL_Loeffel_3D_Norm1_Gruen.vdcl");
		private string m_csBlockPktSymbol = Path.Combine(Application.StartupPath, "SystemDrawings\\PS_201.vdcl");
		/// <summary>
		/// These three point into the Drawings folder, unlike the block files above, which sit
		/// under SystemDrawings.
		/// </summary>
		private string m_csDrawing = Path.Combine(Application.StartupPath, "Drawings\\Bagger_Test.dxf");
		private string m_csDGM_Ist = Path.Combine(Application.StartupPath, "Drawings\\Bagger_Test_Ist.dg1");
		private string m_csDGM_Soll = Path.Combine(Application.StartupPath, "Drawings\\Bagger_Test_Soll.dg1");

		/// <summary>
		/// Right maps to 1 and Left to 2, while Middle and None both map to 0, so the number alone
		/// cannot tell those two apart.
		/// </summary>
		private Dictionary<eWsaIndicator, int> neigungenDict = new Dictionary<eWsaIndicator, int>()
		{
			{ eWsaIndicator.Right, 1 },
			{ eWsaIndicator.Left, 2 },
			{ eWsaIndicator.Middle, 0 },
			{ eWsaIndicator.None, 0 }
		};
		private eWsaIndicator m_currentWsaIndicator = eWsaIndicator.None;
		/// <summary>
		/// Both colours are replaced in the constructor by m_clBaseUnit.ColorSpurInterpoliert, so
		/// Magenta holds only until then.
		/// </summary>
		private CL_aldenorColor defaultSpurLinienFarbe1 = new CL_aldenorColor(System.Drawing.Color.FromName("Magenta"));
		private CL_aldenorColor defaultSpurLinienFarbe2 = new CL_aldenorColor(System.Drawing.Color.FromName("Magenta"));
		protected IHandles_Buttons m_INextControl = null;
		protected IHandles_Buttons m_IPrevControl = null;
		protected DelegatePerformNext m_PerformNextDelegate = null;
		protected DelegatePerformNext m_PerformNextDelegateCancel = null;
		internal bool m_bTestGPSoff = true;
		internal bool m_bTest = true;
		internal bool m_bDebug = false;
		internal bool m_bDGM_On = true;
		private double m_dStep1 = 1.0;
		private double m_dStep2 = -1.0;
		private double m_dStep3 = 1.0;
		private double m_dStep4 = -1.0;
		private double m_dStep5 = 1.0;
		private double m_dStep6 = 1.0;
		private double m_dStep7 = 1.0;
		private double m_dStep8 = 1.0;
		private double m_dStep9 = 1.0;
		private double m_dStep10 = 1.0;
		private double m_dStep11 = 1.0;
		private double m_dStepGps = 0.1;
		/// <summary>
		/// The numbers in these names are not unique: Step4 and Step5 each appear on two different
		/// flags.
		/// </summary>
		private bool m_bStep1_WklAuslegersensor = true;
		private bool m_bStep2_WklAuslegersensor2 = true;
		private bool m_bStep3_WklStielsensor = true;
		private bool m_bStep4_WklLoeffelsensor = true;
		private bool m_bStep5_WklSchwenkloeffelsensor = true;
		private bool m_bStep4_WklMastsensor = true;
		private bool m_bStep5_WklShieldsensor = true;
		private bool m_bStep6_WklOberwagenLgsensor = false;
		private bool m_bStep7_WklOberwagenQuersensor = false;
		private bool m_bStep8_Rotation = true;
		private bool m_bStep9_WklAuslegersensor3 = true;
		private bool m_bStep10_WklSchwenkauslegersensor = false;
		private bool m_bStep11_WklRotatorsensor = false;
		private bool m_bStep_GpsPoint = false;
		private bool m_NeigungDefined = false;
		private double m_vOffsetRover = 1.873;
		private vdDocument m_vdDoc = null;
		private bool automaticZoneSelection = true;
		private bool dynDgmInitialized = false;
		private bool TD_HeightDefining = false;
		private bool bothDgmsSet = false;
		private measurementMode m_MeasurementMode = measurementMode.None;
		private bool m_bPickingEntity = true;
		/// <summary>
		/// Resolved during field initialisation, before the constructor body runs. The constructor
		/// reads its Attributes at once, even in Rover mode, so the entity must be a CL_Machine;
		/// the as cast yields null otherwise.
		/// </summary>
		private GalvoNix.CL_Machine m_BaggerConfig = GalvoNix.GalvoNix_Data_Navi.GetEntityObject(GalvoNix.GalvoNix_Data_Navi.eGeneralizedEntity.Bagger,
			GalvoNix.GalvoNix_Data_Navi.eModus.permanently) as GalvoNix.CL_Machine;
		/// <summary>
		/// Both are read from the global user configuration when the form object is created, not
		/// when the constructor body runs.
		/// </summary>
		private GalvoNix.CL_Rover m_RoverConfig = GalvoNix.CL_GalvoNix_Global.m_clUserConfig.Rover;
		private GalvoNix.CL_Stab m_StabConfig = GalvoNix.CL_GalvoNix_Global.m_clUserConfig.Stab;
		private long lCoutMesszyklus = 0;
		private int nCoutUpdateZeichnung = 0;
		private Cl_Modbus_Messung m_Messung = null;
		private bool m_bVdMouseDown = false;
		private bool m_bMouseEventOff = false;
		private System.Drawing.Point m_clVdPntStart = default(System.Drawing.Point);
		private System.Drawing.Point m_clVdPntLast = default(System.Drawing.Point);
		private CL_VdView m_clVdView = null;
		private CL_aldenorPolyOffsetParameter m_clOffsetParameter = new CL_aldenorPolyOffsetParameter();
		private CL_SelectedFigureParameter m_clSelFigParameter = new CL_SelectedFigureParameter();
		private string m_actPointLayer = "";
		private string m_actPointLayerId = "";
		private double m_actScaleFactor = 1.0;
		private string m_actLineLayer = "";
		private string m_actLineLayerId = "";
		private double m_actLineThickness = 1.0;
		private string m_actLineColor = "red";
		private double m_actPenWidth = 0.1;
		private CL_obmenoPointsAndLines m_allPointsAndLines = null;
		private CL_obmenoFixAndStakeOutPoints m_allFixAndStakeOutPoints = null;
		private CL_obmenoPointManager m_obmenoPointManager = null;
		private CL_obmenoLineManager m_obmenoLineManager = null;
		private CL_obmenoPointSymbol m_clSelectedPointSymbol = null;
		private CL_obmenoLineSymbol m_clSelectedLineSymbol = null;
		/// <summary>
		/// Placeholder text shown until accuracy or device information is filled in.
		/// </summary>
		private string m_csPunktGenauigkeit = "** undef **";
		private string m_csDeviceInfo = "** undef **";
		private double schwenkZeroAngleOffset = 0.0;
		private bool m_bIsPoint = false;
		private bool distanceOffsetActive = false;
		private int m_curNrOfPointsInLine = 0;
		private int m_curNrOfPointsDuringPointMeasurement = 0;
		private bool m_SimulationRotationStop = false;
		private bool m_SimulationUpDownStop = false;
		private bool m_SimulationStop = false;
		private bool m_noGnssAvailable = false;
		private double m_angleCorrection = 0.0;
		internal bool m_bDo_IO_Tracing = false;
		internal FRM_IO_Tracingcs m_FrmIO_Tracing = null;
		private measurementMode m_selectedObjsType = measurementMode.None;
		private bool m_objectInfoActive = false;
		private double m_HoehenOffset = 0.0;
		/// <summary>
		/// Every listed DGM starts Inactive. Baugrube has no key here, so indexing this dictionary
		/// with it throws KeyNotFoundException, whereas m_dgmPresent does accept it.
		/// </summary>
		private Dictionary<eDgm, eDgmStatus> m_dgmState = new Dictionary<eDgm, eDgmStatus>()
		{
			{ eDgm.None, eDgmStatus.Inactive },
			{ eDgm.Dgm1, eDgmStatus.Inactive },
			{ eDgm.Dgm2, eDgmStatus.Inactive },
			{ eDgm.OwnDgm, eDgmStatus.Inactive },
			{ eDgm.Plane, eDgmStatus.Inactive },
			{ eDgm.Schuettlage, eDgmStatus.Inactive }
		};
		/// <summary>
		/// None counts as present from the start, so choosing no terrain model is always allowed;
		/// Baugrube appears here but has no layer name or state entry.
		/// </summary>
		private Dictionary<eDgm, bool> m_dgmPresent = new Dictionary<eDgm, bool>()
		{
			{ eDgm.None, true },
			{ eDgm.Dgm1, false },
			{ eDgm.Dgm2, false },
			{ eDgm.OwnDgm, false },
			{ eDgm.Plane, false },
			{ eDgm.Baugrube, false },
			{ eDgm.Schuettlage, false }
		};
		/// <summary>
		/// Passed together with dLayerStates to SetDefaultDgmLayerStatesOfViews in the constructor;
		/// None maps to an empty name.
		/// </summary>
		private Dictionary<eDgm, string> m_dgmLayerNames = new Dictionary<eDgm, string>()
		{
			{ eDgm.None, string.Empty },
			{ eDgm.Dgm1, "GalvoNix_DGM1" },
			{ eDgm.Dgm2, "GalvoNix_DGM2" },
			{ eDgm.OwnDgm, "OBMENO_Own_DGM" },
			{ eDgm.Plane, "OBMENO_Ebene" },
			{ eDgm.Schuettlage, "OBMENO_Schuettlage" }
		};
		private eDgm m_activeDgm = eDgm.None;
		private Cl_SessionSettings m_SessionSettings = null;
		private bool m_genauigkeitAcknowledged = false;
		/// <summary>
		/// Used for every double.Parse of misc entries and for formatting button texts. Values must
		/// therefore use a dot as decimal separator: "1.5" parses as 1.5, while "1,5" parses as 15
		/// because the comma is read as a group separator.
		/// </summary>
		private CultureInfo cultInfo = CultureInfo.InvariantCulture;
		private OBMENOMessageBoxen.ObmenoMessageBox GenauigkeitsWarnung = null;
		private bool HeadingMissing = false;
		private CustomButton BUT_Festpunkt = new CustomButton();
		private CustomButton BUT_Absteckpunkt = new CustomButton();
		private eWorkingMode m_workingMode = eWorkingMode.nothing;
		private Dictionary<int, vdHandle> m_vdhandlesPoints = new Dictionary<int, vdHandle>();
		private Dictionary<int, vdHandle> m_vdhandlesLines = new Dictionary<int, vdHandle>();
		private int m_counter_GgaPosition_Empty = 0;
		private bool m_enforceEmptyGgaPosition = false;
		private aldenor.GEO.Point3D m_DXFStartpoint = new aldenor.GEO.Point3D();
		private aldenor.GEO.Point3D avaGlobalPt = new aldenor.GEO.Point3D(0.0, 0.0, 0.0);
		private aldenor.GEO.Point3D avaLocalPt = new aldenor.GEO.Point3D(0.0, 0.0, 0.0);
		private double avaRotation = 0.0;
		/// <summary>
		/// The single-argument default stays in place unless the constructor rebuilds the comparer
		/// from corner-tip coordinates for Kompaktbagger, Vollbagger or setBucketTipPoints.
		/// </summary>
		private XY_Comparer m_xyComparer = new XY_Comparer(0.5);
		/// <summary>
		/// Has no None or Baugrube key, and Dgm1 and OwnDgm share the same grey.
		/// </summary>
		private Dictionary<eDgm, System.Drawing.Color> colorDgm = new Dictionary<eDgm, System.Drawing.Color>()
		{
			{ eDgm.Dgm1, System.Drawing.Color.FromArgb(125, 128, 128) },
			{ eDgm.Dgm2, System.Drawing.Color.FromArgb(31, 137, 35) },
			{ eDgm.Plane, System.Drawing.Color.FromArgb(240, 128, 128) },
			{ eDgm.OwnDgm, System.Drawing.Color.FromArgb(125, 128, 128) },
			{ eDgm.Schuettlage, System.Drawing.Color.FromArgb(152, 251, 152) }
		};
		private eTfPosition TfPosition = eTfPosition.fix;
		private double TfYdistance = 0.0;
		private int directionSign = 1;
		/// <summary>
		/// Points and points of a line have separate undo and redo stacks, so each kind is undone
		/// and redone independently.
		/// </summary>
		private Stack<PointInfo> pointUndoStack = new Stack<PointInfo>();
		private Stack<aldenor.GEO.Point3D> pointsOfLineUndoStack = new Stack<aldenor.GEO.Point3D>();
		private Stack<PointInfo> pointRedoStack = new Stack<PointInfo>();
		private Stack<aldenor.GEO.Point3D> pointsOfLineRedoStack = new Stack<aldenor.GEO.Point3D>();
		private eAssistantActive assistantActive = eAssistantActive.none;
		private Sources.Assistenten.Volume volumen = null;
		private Sources.Assistenten.ExcavationPit baugrube = null;
		private eStateKalibassi stateKalibassi = eStateKalibassi.none;
		private Sources.Assistenten.Kalibassi kalibassi = null;
		private Sources.Assistenten.Copilot copilot = null;
		private Sources.Assistenten.Homogenbereich homogenbereich = null;
		private int homogenbereich_MaxSite = 660;
		private obmeno.OBMENO_CheckPoint_Dialog checkPointDialog = null;
		private eStateCheckPoint stateCheckpoint = eStateCheckPoint.none;
		private unit_inclination inclinationUnit = unit_inclination.degree;
		private SetActualRefZ_delegate m_SetActualRefZ_delegate = null;
		private CL_obmenoLineSymbolCollection obmenoLineCollection = new CL_obmenoLineSymbolCollection();
		private CL_obmenoPoint SelectedPoint = new CL_obmenoPoint();
		private CL_obmenoLine SelectedLine = new CL_obmenoLine();
		private CL_obmenoLine LineInProgress = null;
		private PolyLine3D OriginalPolyline = null;
		private IncompleteLine linePartial = null;
		private bool corrPolynomForSchwenkauslegerOk = false;
		private CorrectionPolynom corrPolynom = null;
		private PolyLine3D m_UmringLine = null;
		private string m_csLayerUmring = "Temp_Umring";
		private DialogPanelLocTabu dialogCtrl = null;
		private OBMENO_LocTabu.DialogPanelLocTabuMeasurement dialogPanelLocTabuMeasurement = null;
		private ElementHost Host_dialogPanelLocTabuMeasurement = null;
		private bool dialogCtrlActive = false;
		private bool dialogPanelLocTabuMeasurementAktiv = false;
		/// <summary>
		/// Field initialisers run before the constructor body, so this takes the last warning
		/// before NaviWarning.Clear is called in the constructor.
		/// </summary>
		private NaviWarning.NaviWarningInfo m_actWarning = NaviWarning.GetLast(0);
		private e_DriveDirection m_DriveDirection = e_DriveDirection.stop;
		private double m_velocity = 0.0;
		private double schwenkauslegerValRaw = 0.0;
		private double schwenkauslegerValScaled = 0.0;
		/// <summary>
		/// Wildcard pattern; every layer whose name starts with GalvoNix is treated as
		/// special.
		/// </summary>
		internal List<string> m_liSpecialLayers = new List<string>() { "GalvoNix*" };
		private OBMENO_VD_UserInterface.Layer Layer = null;
		private CL_aldenorDGM_VDRAW clDynDGM = null;
		private LineSelection lineSelection = null;
		private PointSelection pointSelection = null;
		private System.Drawing.Size BUT_Neigung_OriginalSize = new System.Drawing.Size(0, 0);
		private zendeNia.Sources.Json_Server m_clJson_Server = null;
		/// <summary>
		/// Created here but set to null in the constructor when checkNoClient reports no client.
		/// Every later use must therefore go through ?. so that it becomes a no-op in that case.
		/// </summary>
		private Navi40CoreInterfaces.ICoreWpf coreWpf = new Navi40CoreInterfaces.Core();
		/// <summary>
		/// Never set to null in the shown code, yet the constructor still calls it through ?.
		/// </summary>
		private GalroRio.IFLSdata flsData = new GalroRio.HlsMain();

		/// <summary>
		/// bShowRover forces Rover mode regardless of the configured machine type, and workingMode
		/// decides which timer receives a tick handler. The order of steps matters: controls must
		/// exist before sizes are read, m_machineType before the base objects are bound, and the
		/// bucket configuration before the core interface call.
		/// </summary>
		public FRM_Navi(bool bDebug, bool bShowRover, eWorkingMode workingMode)
		{
			log.Debug("Start");
			
			//
			// Erforderlich für die Windows Form-Designerunterstützung
            //
            InitializeComponent();

            // Captured right after InitializeComponent, so it holds the size the designer gave
            // BUT_Neigung.
            BUT_Neigung_OriginalSize = new System.Drawing.Size(this.BUT_Neigung.Size.Width, this.BUT_Neigung.Height);
            	
			// OsnapCrossPointsAddvalue is set through the type, so this static setting applies to
			// every BaseAction user in the process, not just this form.
			BaseAction.OsnapCrossPointsAddvalue = OsnapPoints.OsnapCrossPointsAddenum.All; // Default
            
            m_clOffsetParameter.m_dHorizDist = 0;
			m_clOffsetParameter.m_dVertDist = 0;

			formClosing = false;

			// LBL_Pegel becomes a 6-pixel-high bar as wide as pictureBox2, and PNL_Pegel a
			// 6-pixel-wide bar as tall as pictureBox3. Both use the sizes these boxes have now;
			// the later stretch of pictureBox2 changes only its height.
			this.LBL_Pegel.Size = new System.Drawing.Size(pictureBox2.Size.Width, 6);
			this.PNL_Pegel.Size = new System.Drawing.Size(6, pictureBox3.Height);

	        this.Translate();

			// Runs after m_actWarning was taken in the field initialisers.
			NaviWarning.Clear();

			// Neues Schichtenkonzept
			obmenoLineCollection.DefineStandard_Navi();
	        // Init DGM-Objekt
			m_clDgmApp = new aldenor.DGM.CL_aldenorDGM_App();

			m_bShowRover = bShowRover;
			
			// Tracked undercarriage, tracked mast, tracked loader and dozer all count as a crawler and
			// show the crawler tracks.
			m_bShowRaupe = ((m_BaggerConfig.Attributes.Typ == MaschinenTyp.Kettenfahrwerk) || (m_BaggerConfig.Attributes.Typ == MaschinenTyp.Kettenmaste) || (m_BaggerConfig.Attributes.Typ == MaschinenTyp.Laderaupe) || (m_BaggerConfig.Attributes.Typ == MaschinenTyp.Raupe));

			// BUT_Split can be hidden by three separate conditions: IstRover, the Rover case of
			// the switch, or a SplittedWindow misc entry equal to "off". Nothing in the
			// constructor shows it again.
			if (IstRover) BUT_Split.Visible = false;

			// Priority order: bShowRover wins, then the four crawler types give Caterpillar, then
			// TeleskopLader or UnitLift give Loader, and any other type keeps Excavator. For
			// example, bShowRover true with a Raupe configuration gives Rover.
			m_machineType = eMachineType.Excavator;
			if (bShowRover) m_machineType = eMachineType.Rover;
			else if ((m_BaggerConfig.Attributes.Typ == MaschinenTyp.Kettenfahrwerk) || (m_BaggerConfig.Attributes.Typ == MaschinenTyp.Kettenmaste) || (m_BaggerConfig.Attributes.Typ == MaschinenTyp.Laderaupe) || (m_BaggerConfig.Attributes.Typ == MaschinenTyp.Raupe)) m_machineType = eMachineType.Caterpillar;
			else if ((m_BaggerConfig.Attributes.Typ == MaschinenTyp.TeleskopLader) || (m_BaggerConfig.Attributes.Typ == MaschinenTyp.UnitLift)) m_machineType = eMachineType.Loader;

            // Each of the four possible values has a case that sets m_clBaseUnit. Only the Rover
            // case leaves m_clBaseMaschine null.
            switch (m_machineType)
            {
                case eMachineType.Caterpillar:
                    m_clBaseUnit = m_clRaupe;
                    m_clBaseMaschine = m_clRaupe;
                    break;
                case eMachineType.Excavator:
                    m_clBaseUnit = m_clBagger;
                    m_clBaseMaschine = m_clBagger;
                    break;
                case eMachineType.Loader:
                    m_clBaseUnit = m_clLader;
                    m_clBaseMaschine = m_clLader;
                    break;
                case eMachineType.Rover:
                    m_clBaseUnit = m_clRover;
                    m_clBaseMaschine = null;
                    BUT_Split.Visible = false;
                    
                    break;
            }

            // Misc entries are compared as exact strings, so "Off" or "True" do not match "off" or
            // "true".
            Cl_Miscellaneous_Container usMiscEntries = Cl_Global.All_Objekte_UserConfig.MiscEntries;

            if (usMiscEntries.GetValue(eMisc.SplittedWindow) == "off")
            {
                BUT_Split.Visible = false;
            }

			// Layerstatus...
			m_clBaseUnit.ViewStatus.SetDefaultDgmLayerStatesOfViews(m_dgmLayerNames, dLayerStates);
			
			// Gewerk
			m_currGewerk = GalvoNix.CL_GalvoNix_Global.m_clUserConfig.Gewerk;
            // Baustelle
            m_currBaustelle = GalvoNix.CL_GalvoNix_Global.m_clUserConfig.Baustelle;
            // The site's localisation (CL_Baustelle.Lokalisierung, where the NoLoc measurement of .21 keeps it) places the GNSS positions on the site.
            // A file Transformation cannot read (older formats, imported .loc/.loc_trans) is logged and the positions stay unlocalised.
            string locFile = GalvoNix.GalvoNix_Data_Navi.GetFullPathOfCurrentSubEntity(GalvoNix.GalvoNix_Data_Navi.eGeneralizedEntity.Baustelle, GalvoNix.eFileContentType.Lokalisierung, GalvoNix.GalvoNix_Data_Navi.eModus.permanently);
            // When no localisation file exists, m_clTranformation stays uninitialised and
            // m_locType stays None.
            if (File.Exists(locFile))
            {
                // GetLocType is called only after Initialize returns, so an exception from
                // Initialize leaves m_locType at None.
                try { m_clTranformation.Initialize(locFile); m_locType = m_clTranformation.GetLocType(); }
                catch (Exception ex) { log.Error("Lokalisierung " + locFile + " not read: " + ex.Message); }
            }

			// Only Caterpillar loads a shield configuration, and only Excavator and Loader load
			// the current bucket; Rover loads neither.
			switch(m_machineType)
			{
				case eMachineType.Caterpillar:
					m_SchildConfig = GalvoNix.GalvoNix_Data_Navi.GetEntityObject(GalvoNix.GalvoNix_Data_Navi.eGeneralizedEntity.Schild,
						GalvoNix.GalvoNix_Data_Navi.eModus.permanently) as GalvoNix.CL_Shield;
					break;
				case eMachineType.Excavator:
				case eMachineType.Loader:
					m_LöffelConfig = FRM_First.GetCurrentBucket();
					break;
			}

			m_workingMode = workingMode;
			
            // A missing joystick connection in joystick mode only shows a message and the
            // waving-hand picture; construction continues.
            if ((m_workingMode == eWorkingMode.joystick) && (Cl_Global.JSconnection == null))
            {
                ShowBigMessage("Lost my driver. \r\nTime to go home!!!\r\n", zendeNia.Warnings.eReasonForWarning.Info );
                pbWavingHand.Visible = true;
            }

			// The channel is connected first. If checkNoClient then reports no client, the
			// reference is dropped, and all following core calls turn into no-ops through ?.
			coreWpf.ChannelConnect();
			bool check = coreWpf.checkNoClient();
			if (check) coreWpf = null;
			// Exactly one of these two calls runs: machine and bucket details when a base machine
			// exists, or the rover flag when it is null.
			if (m_clBaseMaschine != null) coreWpf?.MachineBucketNamePath(m_BaggerConfig.Name, m_BaggerConfig.Path, m_LöffelConfig.Name, m_LöffelConfig.Path);
			if (m_clBaseMaschine == null) coreWpf?.RoverInfo(true);
            coreWpf?.GetBaustelleGewerk(m_currBaustelle.Path, m_currGewerk.Path, m_currBaustelle.Name, m_currGewerk.Name);

			// Sends the machine configuration name and path even in Rover mode, since
			// m_BaggerConfig is always loaded.
			flsData?.MachineNamePath(m_BaggerConfig.Name, m_BaggerConfig.Path);

			// Only one handler is attached. Simulation drives timer1 with
			// DataSimulation_Timer_Tick, and every other mode drives TMR_Zyklus with
			// TMR_Zyklus_Tick.
			if (m_workingMode == eWorkingMode.simulation) timer1.Tick += new System.EventHandler(DataSimulation_Timer_Tick); else TMR_Zyklus.Tick += new System.EventHandler(this.TMR_Zyklus_Tick);
			
			// The form size is recorded only after automatic scaling is switched off.
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			m_currSize = this.Size;
			this.AutoSize = false;

			// Debug ausblenden
			panel1.Location = new System.Drawing.Point(-4, 1400);
			// panel1.Location.Y is used below to stretch pictureBox2 and flowLayoutPanel2 down to
			// the top edge of this panel.
			panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			
			panel5.Visible = false;
			BUT_PointMeasure.Text = CL_aldenorString.DefLinesCrLf(Cl_Global.m_clResources.Translate("FRM_Navi_BUT_PointMeasure_1", "Punkt|aufnehmen"));
			BUT_LineMeasure.Text = CL_aldenorString.DefLinesCrLf(Cl_Global.m_clResources.Translate("FRM_Navi_BUT_LineMeasure_1", "Linie|aufnehmen"));

			LBL_Symbol_auswählen.Visible = false;
			m_MeasurementMode = measurementMode.None;

			BUT_MarkTouched.Visible = false;
			BUT_ProvokeCrash2.Visible = false;

			if (IstRover)
			{
				// In Rover mode the rover shows the rubberband, while in machine mode the base
				// machine has it switched off.
				m_clRover.ShowRubberband = true;

				this.BUT_2D_3D.Text = zendeNia.Global.Cl_Global.m_clResources.Translate("FRM_Navi_BUT_Save", "2D/3D");

				this.BUT_2D_3D.Text = "2D/3D";
				DisableCustomButton(this.BUT_2D_3D, buttonChange.Weak);
				MakeDisappearCustomButton(this.BUT_2D_3D);

				// Im Rovermodus
				this.BUT_LoeffelSpitze.Visible = false;
				this.BUT_Loeffel.Visible = false;
				pictureBox3.Visible = true;
				flowLayoutPanel3.Visible = true;
				flowLayoutPanel4.Visible = true;
				panel5.Visible = false;

				pictureBox2.Visible = true;
				flowLayoutPanel2.Visible = true;
				flowLayoutPanel1.Visible = true;

				PNL_HorizDistance.Visible = true;
				this.label3.Text = zendeNia.Global.Cl_Global.m_clResources.Translate("FRM_Navi_LBL_Eastwards", "Nach Osten (m)");
				PNL_VertDistance.Visible = true;
				this.label1.Text = zendeNia.Global.Cl_Global.m_clResources.Translate("FRM_Navi_LBL_Northwards", "Nach Norden (m)");
				panel2.Visible = true;
				this.label4.Text = zendeNia.Global.Cl_Global.m_clResources.Translate("FRM_Navi_LBL_Cut", "Abtrag (m)");
				panel3.Visible = true;

				this.BUT_View3D.Visible = false;
				this.BUT_ViewLaengs.Visible = false;
				this.BUT_ViewQuer.Visible = false;
				this.BUT_ViewTop.Visible = false;
				this.BUT_ViewTopForward.Visible = false;

                this.BUT_Messung.Visible = false;
				this.BUT_Simulation_Rotate_Start_Stop.Visible = false;
				this.BUT_Simulation_Stop_Start.Visible = false;

				// The horizontal scale spans pictureBox3 from its X position over its width. The
				// vertical scale built later spans pictureBox2 from its Y position over its
				// height. Both use the same three numeric parameters.
				m_LichtbalkenQuer = new LogScale(pictureBox3.Location.X, pictureBox3.Size.Width,
					0.5, 0.2, 0.01);

				// Marks the horizontal centre of pictureBox3. For X = 100 and width 301 this gives
				// 100 + 150.5 = 250.5, and the int cast truncates it to 250.
				PNL_H_Mid.Location = new System.Drawing.Point
					(
					(int)(this.pictureBox3.Location.X + this.pictureBox3.Size.Width / 2.0),
					this.pictureBox3.Location.Y
					);
			}
			else
			{
				// Relies on m_clBaseMaschine being set, which the machine-type switch does for
				// every type except Rover.
				m_clBaseMaschine.ShowRubberband = false;
				this.BUT_Messung.Visible = false;

				// Text mit Referenzinfo
				this.BUT_LoeffelSpitze.Text = BUT_LoeffelSpitze.Text + 
					m_clBaseMaschine.EquipmentReferencePointPosition.ToString();

				// Caterpillar reuses the bucket label text but fills it with the shield name.
				// Loader shares the Excavator case and shows the bucket name.
				switch (m_machineType)
				{
					case eMachineType.Excavator:
					case eMachineType.Loader:
						this.BUT_Loeffel.Text = CL_aldenorString.DefLinesCrLf(String.Format(cultInfo.NumberFormat,
							Cl_Global.m_clResources.Translate("FRM_Navi_BUT_Bucket", "Löffel|{0}"), m_LöffelConfig.Name));
						break;
					case eMachineType.Caterpillar:
						this.BUT_Loeffel.Text = CL_aldenorString.DefLinesCrLf(String.Format(cultInfo.NumberFormat, 
							Cl_Global.m_clResources.Translate("FRM_Navi_BUT_Bucket", "Löffel|{0}"), m_SchildConfig.Name));
						break;
				}

                DisableCustomButton(this.BUT_2D_3D, buttonChange.Weak);

				// Builds the same horizontal scale and centre marker as the rover branch, so both
				// branches leave m_LichtbalkenQuer non-null.
				m_LichtbalkenQuer = new LogScale(pictureBox3.Location.X, pictureBox3.Size.Width,
				0.5, 0.2, 0.01);

				PNL_H_Mid.Location = new System.Drawing.Point
					( 
					(int)(this.pictureBox3.Location.X + this.pictureBox3.Size.Width/2.0), 
					this.pictureBox3.Location.Y
					);
			}

			LichtbalkenHideHoriz();

			// Gewerkname am BUT
			this.BUT_Gewerk.Text = CL_aldenorString.DefLinesCrLf(String.Format(cultInfo.NumberFormat,
				Cl_Global.m_clResources.Translate("FRM_Navi_BUT_Craft", "Gewerk|{0}"), m_currGewerk.Name));

            // hier an den Bildschirm anpassen
            pictureBox2.Size = new System.Drawing.Size(pictureBox2.Size.Width, panel1.Location.Y - pictureBox2.Location.Y + 2);
            // Both controls are stretched to reach 2 pixels past panel1's top edge. For example, Y
            // = 50 and panel1 at Y = 700 gives a height of 700 - 50 + 2 = 652.
            flowLayoutPanel2.Size = new System.Drawing.Size(flowLayoutPanel2.Size.Width, panel1.Location.Y - flowLayoutPanel2.Location.Y + 2);

			// Must come after the stretch above so that the scale uses the new height of
			// pictureBox2.
			m_LichtbalkenHoch = new LogScale(pictureBox2.Location.Y, pictureBox2.Size.Height, 
				0.5, 0.2, 0.01);

			// Vertical centre of the stretched box. With Y = 50 and height 652 this gives 50 + 326
			// = 376.
			LBL_V_Mid.Location = new System.Drawing.Point(pictureBox2.Location.X, 
				(int)(pictureBox2.Location.Y + pictureBox2.Size.Height/2.0));

			Cl_UserRole usUser = Cl_Global.User;
			// The handler is attached to the global user object, which keeps a reference to this
			// form for as long as the handler stays attached.
			usUser.UserRoleChangedDelegate += new UserRoleChanged_delegate(UserRoleChanged);

			// Delegate.Combine appends Save_Aufnahmen to whatever handlers are already registered.
			// If the static delegate is still null, it simply becomes this handler.
			Cl_Global.SavePointsAndLinesDelegate =
				   (SavePointsAndLines_delegate)Delegate.Combine(Cl_Global.SavePointsAndLinesDelegate,
				   new SavePointsAndLines_delegate(Save_Aufnahmen));

			LayerButtonAttributesSet();

			//-------
			BUT_ProvokeCrash.Visible = false;
			// Debug and simulation buttons start hidden and disabled; simulation mode and the misc
			// entries below re-enable some of them.
			BUT_ProvokeCrash.Enabled = false;
			BUT_Logging.Visible = false;
			BUT_Logging.Enabled = false;
			BUT_Prahm.Visible = false;
			BUT_Prahm.Enabled = false;
			BUT_Simulation_Rotate_Start_Stop.Visible = false;
			BUT_Simulation_Rotate_Start_Stop.Enabled = false;
			BUT_Simulation_Rotate_Start_Stop.Hide();
			BUT_Simulation_Stop_Start.Visible = false;
			BUT_Simulation_Stop_Start.Enabled = false;
			BUT_Simulation_Stop_Start.Hide();

			// In simulation, the rotate and up/down simulation buttons appear only for machines,
			// not for the rover, and all three stop flags start true.
			if (m_workingMode == eWorkingMode.simulation)
			{
				BUT_ProvokeCrash.Visible = true;
				BUT_ProvokeCrash.Enabled = true;
				BUT_Logging.Visible = true;
				BUT_Logging.Enabled = true;
				BUT_Logging.BringToFront();

				if (!IstRover)
				{
					BUT_Simulation_Rotate_Start_Stop.Visible = true;
					BUT_Simulation_Rotate_Start_Stop.Enabled = true;
					BUT_Simulation_Rotate_Start_Stop.BringToFront();
					m_SimulationRotationStop = true;
					BUT_Simulation_Rotate_Start_Stop.ImageIndex = 0;

					BUT_Simulation_Stop_Start.Visible = true;
					BUT_Simulation_Stop_Start.Enabled = true;
					BUT_Simulation_Stop_Start.BringToFront();
					m_SimulationUpDownStop = true;
					BUT_Simulation_Stop_Start.ImageIndex = 2;

					m_SimulationStop = true;
				}
			}

            //set up details of corner tip for backhoe right grapple
            double cornerTipX = double.Parse(usMiscEntries.GetValue(eMisc.BackhoeLeftGrappleCornerTipX), cultInfo);
            // The comparer is rebuilt from the right corner-tip X and Y when the machine is a
            // Kompaktbagger or Vollbagger or setBucketTipPoints holds. Each double.Parse,
            // including the one just above, throws FormatException on a non-numeric entry, which
            // aborts the constructor.
            if ((m_BaggerConfig.Attributes.Typ == MaschinenTyp.Kompaktbagger) ||
                (m_BaggerConfig.Attributes.Typ == MaschinenTyp.Vollbagger) || setBucketTipPoints)
            {
                cornerTipX = double.Parse(usMiscEntries.GetValue(eMisc.BackhoeRightGrappleCornerTipX), cultInfo);
                double cornerTipY = double.Parse(usMiscEntries.GetValue(eMisc.BackhoeRightGrappleCornerTipY), cultInfo);

                m_xyComparer = new XY_Comparer(cornerTipX, cornerTipY);
            }

			// Log_Button must be exactly "true" to show the logging button; any other value hides
			// it.
			if (usMiscEntries.GetValue(eMisc.Log_Button) == "true")
			{
				this.BUT_Logging.Visible = true;
				this.BUT_Logging.Enabled = true;
				this.BUT_Logging.BringToFront();
			}
			else
			{
				this.BUT_Logging.Visible = false;
				this.BUT_Logging.Enabled = false;
			}

			// Runs after the Log_Button check, so with OrbitView "true" the logging button is
			// shown as the orbit-view button even when Log_Button disabled it.
			if (usMiscEntries.GetValue(eMisc.OrbitView) == "true")
			{
				this.BUT_Logging.ImageIndex = 5;
				m_orbitViewShow = true;
				this.BUT_Logging.Text = "";
				this.BUT_Logging.Visible = true;
				this.BUT_Logging.Enabled = true;
				this.BUT_Logging.BringToFront();
			}
			//--------

			defaultSpurLinienFarbe1 = m_clBaseUnit.ColorSpurInterpoliert;
			defaultSpurLinienFarbe2 = m_clBaseUnit.ColorSpurInterpoliert;
			double nWith = double.Parse(usMiscEntries.GetValue(eMisc.SpurLinieDicke), cultInfo);
			m_clBaseUnit.WidthSpurInterpoliert = nWith;

			// bool.Parse accepts "true" or "false" in any letter case, but throws FormatException
			// on other values such as "1".
			m_bDo_IO_Tracing = bool.Parse(usMiscEntries.GetValue(eMisc.Tracing));

			// Appends pBoxClicked to the existing exit handlers instead of replacing them.
			ExitDelegate = (Exit_delegate)Delegate.Combine(ExitDelegate,
				new Exit_delegate(pBoxClicked));

			m_clOffsetParameter.m_dHorizDist = 0;
			m_clOffsetParameter.m_dVertDist = 0;

			m_SessionSettings = Cl_Global.Workspace.SessionSettings;

			// The second split panel and the point/line info start hidden.
			splitContainer1.Panel2Collapsed = true;
			pointLineInfo1.Hide();

			// The Prahm button and touched-point marking are enabled here. The machine-type check
			// below can enable the marking as well, and running both blocks has the same effect as
			// running one.
			if (IstBaggerWithPrahm)
			{
				this.BUT_Prahm.Visible = true;
				this.BUT_Prahm.Enabled = true;
				this.BUT_Prahm.Visible = true;
				this.BUT_Prahm.ImageIndex = 0;
				this.BUT_Prahm.BackColor = m_StateDepColor[buttonModeColors.NormalEnabled];
				this.BUT_Prahm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

				this.BUT_MarkTouched.Visible = true;
				this.BUT_MarkTouched.Enabled = true;
				this.BUT_MarkTouched.BackColor = m_StateDepColor[buttonModeColors.GreenEnabled];
				markPointsTouched = true;

				// Semi-transparent
				alphaBlending = 255;
			}

			// Uses the same condition as the corner-tip step, plus the requirement that IstRover
			// is false.
			if ((!IstRover) &&
				((m_BaggerConfig.Attributes.Typ == MaschinenTyp.Vollbagger) || 
				(m_BaggerConfig.Attributes.Typ == MaschinenTyp.Kompaktbagger) || 
					setBucketTipPoints))
			{
				this.BUT_MarkTouched.Visible = true;
				this.BUT_MarkTouched.Enabled = true;
				this.BUT_MarkTouched.BackColor = m_StateDepColor[buttonModeColors.GreenEnabled];
				markPointsTouched = true;
			}
			// The same UpdateValuesStartOrStop handler is appended to the static delegates of both
			// Cl_GNSS_Com and Cl_Modbus_Messung, so calls from either class reach this form.
			Cl_GNSS_Com.UpdateValuesStartOrStopDelegate =
			   (UpdateValuesStartOrStop_delegate)Delegate.Combine(Cl_GNSS_Com.UpdateValuesStartOrStopDelegate,
			   new UpdateValuesStartOrStop_delegate(UpdateValuesStartOrStop));

			Cl_Modbus_Messung.UpdateValuesStartOrStopDelegate =
			   (UpdateValuesStartOrStop_delegate)Delegate.Combine(Cl_Modbus_Messung.UpdateValuesStartOrStopDelegate,
			   new UpdateValuesStartOrStop_delegate(UpdateValuesStartOrStop));

			log.Debug("End");
		}
	}
}
