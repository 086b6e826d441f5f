/*
 * Prepares the navigation form when it loads: it branches between the rover setup (IstRover) and
 * the machine setup, and sets up the drawing, timers, buttons and line styles. Most settings come
 * from Cl_Global.All_Objekte_UserConfig.MiscEntries. The order of steps matters: the symbol tables
 * and managers are built before the selection controls that use them, and the drawing document is
 * taken from vdBaseControl1 before StartUp_OnLoad and the point insertion use it.
 * SetLayerStatusAtStartup then restores saved layer visibility, or rebuilds it from defaults,
 * after the machine drawing has been filled.
 */
using System;
using System.Windows.Forms;
using VectorDraw.Professional.ActionUtilities;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.Control;
using VectorDraw.Render;
using VectorDraw.Geometry;
using VectorDraw.Actions;
using System.Drawing;
using obmeno;
using obmeno.PaL;
using talreLia;
using System.IO;
using GalvoNix;
using zendeNia.Global;
using OBMENO_Util;
using zendeNia;
using jaltaVan;
using aldenor.VDRAW;
using aldenor.Tools;
using zendeNia.Sensor;
using garviLor;
using aldenor.GEO;
using ObviZa.Methods;

namespace garviLor
{
	public partial class FRM_Navi : TFRM_BandeU, IHandles_Buttons
    {
        #region --- events ---

        #region --- events FRM_Navi ---

        /// <summary>
        /// Runs once when the form loads and turns the rover or machine configuration into a
        /// working navigation view; it ends by clearing Cl_Global.NaviWorkingStartMode.
        /// </summary>
        private void FRM_Navi_Load(System.Object sender, System.EventArgs e)
        {
            // The crash-test button is hidden only when the config value, lower-cased, is exactly
            // "off" or "false"; any other text leaves it visible.
            if (zendeNia.Global.Cl_Global.All_Objekte_UserConfig.MiscEntries.GetValue(eMisc.ProvokeCrashButton).ToLower() == "off" ||
                zendeNia.Global.Cl_Global.All_Objekte_UserConfig.MiscEntries.GetValue(eMisc.ProvokeCrashButton).ToLower() == "false")
            {
                this.BUT_ProvokeCrash.Visible = false;
            }
            PNL_Copilot_ValueCheck.Visible = false;


            if (Cl_Global.MyComputer == eMyComputer.Notepad)
                m_vdDocument1.MouseLogic = vdDocument.MouseLogicEnum.Precision1; 
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;

            // The form is placed at its owner's position, so it must be shown with an Owner set;
            // DevMode later moves it to 0,0 instead.
            this.Location = new System.Drawing.Point(this.Owner.Location.X, this.Owner.Location.Y);

            // Sets the texts once now; the delegate subscription below calls SetGuiTexts again
            // whenever the language changes.
            SetGuiTexts();
            Cl_Global.SetLanguageDelegate += new SetLanguage_delegate(SetGuiTexts);
            SetSessionDistanceOffsets();
            m_clBaseUnit.OffsetParameter = m_clOffsetParameter;
            // Standard point symbols are defined first, and the user table is then loaded on top
            // of them only if its file exists, with that file's directory passed as the second
            // argument; the default symbol is chosen afterwards.
            CL_GalvoNix_Global.m_clPointSymbols.DefineStandard(Application.StartupPath);
            if (File.Exists(CL_GalvoNix_Global.m_csUserPointSymbolFile))
                CL_GalvoNix_Global.m_clPointSymbols.LoadUserSymbolTableFromFile(CL_GalvoNix_Global.m_csUserPointSymbolFile, Path.GetDirectoryName(CL_GalvoNix_Global.m_csUserPointSymbolFile));
            m_clSelectedPointSymbol = CL_GalvoNix_Global.m_clPointSymbols.DefaultSymbol;

            // The line symbols follow the same steps as the point symbols: standard set first,
            // optional user file, then the default symbol.
            CL_GalvoNix_Global.m_clLineSymbols.DefineStandard();
            if (File.Exists(CL_GalvoNix_Global.m_csUserLineSymbolFile))
                CL_GalvoNix_Global.m_clLineSymbols.LoadUserSymbolTableFromFile(CL_GalvoNix_Global.m_csUserLineSymbolFile, Path.GetDirectoryName(CL_GalvoNix_Global.m_csUserLineSymbolFile));
            m_clSelectedLineSymbol = CL_GalvoNix_Global.m_clLineSymbols.DefaultSymbol;
            m_obmenoPointManager = new CL_obmenoPointManager();
            // The line manager takes the point manager, so the point manager has to be built
            // first.
            m_obmenoLineManager = new CL_obmenoLineManager(m_obmenoPointManager);
            m_obmenoPointManager.DescriptionText = "aus_OBMENO-Navi_aufgenommen";
            m_obmenoLineManager.DescriptionText = "aus_OBMENO-Navi_aufgenommen";

            m_csDeviceInfo = IstRover ? Cl_Global.UserConfig.Rover.Name : Cl_Global.MachineUserConfig.Machine.Name;
            // Both selection controls are hosted in ElementHosts that fill panel5; the line
            // selection host is hidden, so the point selection shows at start.
            pointSelection = new obmeno.PaLSelection.PointSelection(CL_GalvoNix_Global.m_clPointSymbols, obmeno.PaLSelection.eProgramm.Machine_ReadPoints_Line);
            pointSelection.PointSymbolAuswahl += new obmeno.PaLSelection.PointSelection.SymbolAuswahl_delegate(this.PointSymbolSelection);
            System.Windows.Forms.Integration.ElementHost host = new System.Windows.Forms.Integration.ElementHost();

            host.Dock = DockStyle.Fill;
            host.Child = pointSelection;
            host.Name = "PointSelection";
            this.panel5.Controls.Add(host);

            lineSelection = new obmeno.PaLSelection.LineSelection(CL_GalvoNix_Global.m_clLineSymbols, obmeno.PaLSelection.eProgramm.Machine_ReadPoints_Line);
            lineSelection.LineSymbolAuswahl += new obmeno.PaLSelection.LineSelection.SymbolAuswahl_delegate(this.LineSymbolSelection);
            System.Windows.Forms.Integration.ElementHost hostline = new System.Windows.Forms.Integration.ElementHost();
            hostline.Dock = DockStyle.Fill;
            hostline.Child = lineSelection;
            hostline.Name = "LineSelection";
            this.panel5.Controls.Add(hostline);
            hostline.Visible = false;


            // load color for DGMs
            string[] col = new string[]{};
            // Each DGM colour is set only when its config entry splits into exactly three
            // comma-separated parts, e.g. "0,128,255" gives Color.FromArgb(0,128,255); any other
            // count leaves the existing colorDgm entry unchanged.
            col = Cl_Global.All_Objekte_UserConfig.MiscEntries.GetValue(eMisc.RGB_Dgm1).Split(',');
            if (col.Length == 3)
                colorDgm[eDgm.Dgm1] = Color.FromArgb(Int32.Parse(col[0],cultInfo), Int32.Parse(col[1],cultInfo), Int32.Parse(col[2],cultInfo));

            col = Cl_Global.All_Objekte_UserConfig.MiscEntries.GetValue(eMisc.RGB_Plane).Split(',');
            if (col.Length == 3)
                colorDgm[eDgm.Plane] = Color.FromArgb(Int32.Parse(col[0], cultInfo), Int32.Parse(col[1], cultInfo), Int32.Parse(col[2], cultInfo));
            
            col = Cl_Global.All_Objekte_UserConfig.MiscEntries.GetValue(eMisc.RGB_Dgm2).Split(',');
            if (col.Length == 3)
                colorDgm[eDgm.Dgm2] = Color.FromArgb(Int32.Parse(col[0], cultInfo), Int32.Parse(col[1], cultInfo), Int32.Parse(col[2], cultInfo));

            // Picks the cross medium: water when IstBaggerWithPrahm; otherwise, for a non-rover
            // whose type is Trommelschere or Siebbeutel or when setBucketTipPoints is set, grass;
            // otherwise it stays none.
            dgmCrossMedium = eDgmCrossMedium.none;
            if (IstBaggerWithPrahm)
                dgmCrossMedium = eDgmCrossMedium.water;
            else if (!IstRover && (m_BaggerConfig.Attributes.Typ == MaschinenTyp.Trommelschere || m_BaggerConfig.Attributes.Typ == MaschinenTyp.Siebbeutel || setBucketTipPoints))
                dgmCrossMedium = eDgmCrossMedium.grass;

            // m_vdDocument1 is taken from the control's active document here; everything that
            // draws or handles the mouse below uses this reference.
            m_vdDocument1 = vdBaseControl1.ActiveDocument;
            m_vdDocument1.EnableAutoFocus = true;
            m_vdDocument1.GlobalRenderProperties.CustomRenderTypeName = "glnolist";

            m_vdDocument1.LineWeightDisplay = false;
            // The drawing control's mouse events are routed to the form's handlers; each handler
            // is registered once per load.
            vdBaseControl1.vdMouseDown += new MouseDownEventHandler(this.On_VdDoc_vdMouseDown);
            vdBaseControl1.vdMouseUp += new MouseUpEventHandler(this.On_VdDoc_vdMouseUp);
            vdBaseControl1.vdMouseMove += new MouseMoveEventHandler(this.On_VdDoc_vdMouseMove);
            vdBaseControl1.vdMouseWheel += new MouseWheelEventHandler(this.On_VdDoc_vdMouseWheel);
            vdBaseControl1.vdMouseDoubleClick += new MouseDoubleClickEventHandler(this.OnVdDoc_VdMouseDoubleClick);
            m_clBaseUnit.SelFigParameter = m_clSelFigParameter;

            BUT_Schraffur.BackColor = System.Drawing.Color.White;
            // The rover path starts the drawing with m_clRover, inserts points, lines and fix
            // points, and moves to the start point only when the working mode is the default
            // value, noGnss or nothing.
            if (IstRover)
            {
                StartUp_OnLoad(m_vdDocument1, m_clRover);
                InsertPointsAndLines();
                InsertFixPoints();
                
                if (m_workingMode == default(eWorkingMode) || m_workingMode == eWorkingMode.noGnss || m_workingMode == eWorkingMode.nothing)
                {
                    SetToStartPoint(true);
                } // if
            }
            else
            {
                // The base and GPS point markers are hidden by default; the base point shows again
                // only when ShowRotationAxisPoint is exactly "true", as this check does not
                // lower-case it.
                this.m_clBaseMaschine.ShowBasePointPosition = false;
                this.m_clBaseMaschine.ShowGpsPointPosition = false;
                if (zendeNia.Global.Cl_Global.All_Objekte_UserConfig.MiscEntries.GetValue(eMisc.ShowRotationAxisPoint) == "true")
                    m_clBaseMaschine.ShowBasePointPosition = true;
                this.m_clBaseMaschine.ShowEquipmentReferencePoint = true;

                // Undo recording is pushed off before the machine drawing is filled.
                m_vdDocument1.UndoHistory.PushEnable(false);

                // Selects the model passed to StartUp_OnLoad: Excavator uses m_clLader when
                // IstLader and m_clBagger otherwise; Loader uses m_clLader; Caterpillar uses
                // m_clRaupe. Other machine types get no StartUp_OnLoad call.
                switch (m_machineType)
                {
                    
                    case eMachineType.Excavator:
                        if (IstLader)
                            StartUp_OnLoad(m_vdDocument1, m_clLader);
                        else
                            StartUp_OnLoad(m_vdDocument1, m_clBagger);
                        break;
                    case eMachineType.Loader:
                        StartUp_OnLoad(m_vdDocument1, m_clLader);
                        break;
                    case eMachineType.Caterpillar:
                        StartUp_OnLoad(m_vdDocument1, m_clRaupe);
                        break;
                } // switch
                
                {
                    // Any exception from inserting points, lines, fix points or the crossed DGM
                    // set is discarded so the form still loads; later steps in that group are
                    // skipped after a failing one.
                    try
                    {
                        InsertPointsAndLines();
                        InsertFixPoints();
                        FillCrossedDGMSet();
                    }
                    catch { }
                }
                // Layer states are restored after the drawing has been filled, so they apply to
                // the layers the inserts created.
                SetLayerStatusAtStartup();
                // Only when the working mode is neither noSensors nor all does the machine move to
                // its start point.
                if (m_workingMode != eWorkingMode.noSensors && m_workingMode != eWorkingMode.all)
                    SetToStartPoint(false);

                m_clBaseMaschine.FastDocumentClearing = true;
            } // !asRover
            if (!IstRover)
            {
                m_Messung = zendeNia.Global.Cl_Global.m_clMesssystem;
                if (m_Messung != null)
                {
                    // Losing the sensor connection closes the form, and bucket changes are passed
                    // to LoeffelChangeAllow; m_Messung is only wired when the global measuring
                    // system exists.
                    m_Messung.SensorsConnectionLostDelegate += new Cl_Modbus_Messung.SensorsConnectionLost_delegate(this.Close);
                    m_Messung.BucketChange += this.LoeffelChangeAllow;
                    m_Messung.ParentForm = this;
                }
            }
            // A cancelled connection-lost event closes the form for rover and machine alike.
            Cl_Connections.ConnectionLostCancelDelegate += this.Close;

            // The simulation timer runs only when IstSimulation holds and the device is a rover or
            // has no joystick configured; in every other case, including simulation with a
            // joystick, the else branch starts TMR_Zyklus.
            if (IstSimulation && (IstRover || !m_BaggerConfig.Connections.SensorConnection.ConnectionData.joystick))
            {
                timer1.Interval = Int32.Parse(Cl_Global.All_Objekte_UserConfig.MiscEntries.GetValue(eMisc.SimulationCycleTime));
                timer1.Start();
                switch (m_machineType)
                {
                    // Caterpillar simulation starts with every angle at zero except
                    // m_dWklStiel2sensor, which is 10.
                    case eMachineType.Caterpillar:
                        m_dWklAuslegersensor = 0;
                        m_dWklVerstellauslegersensor = 0;
                        m_dWklStielsensor = 0;
                        m_dWklLoeffelsensor = 0;
                        m_dWklLoeffelsensor0 = 0;
                        m_dWklSchwenkauslegersensor = 0;
                        m_dWklMastsensor = 0;
                        m_dWklShieldsensor = 0;
                        m_dWklStiel2sensor = 10;
                        break;
                    case eMachineType.Excavator:
                        // Excavator simulation start angles come from each part's calibration in
                        // degrees, and the step widths are returned through m_dStep1 to m_dStep4;
                        // m_dWklLoeffelsensor0 keeps a copy of the bucket start angle.
                        m_dWklAuslegersensor = m_clBagger.Ausleger1.WinkelCalibration.SimulationStartAngle(eAldenorUnitAngle.grad, 0.5, 0, 75, out m_dStep1);
                        m_dWklVerstellauslegersensor = m_clBagger.Ausleger2.WinkelCalibration.SimulationStartAngle(eAldenorUnitAngle.grad, 0.5, 0, 40, out m_dStep2);
                        m_dWklStielsensor = m_clBagger.Stiel.WinkelCalibration.SimulationStartAngle(eAldenorUnitAngle.grad, 0.5, 230, 80, out m_dStep3);
                        m_dWklLoeffelsensor = m_clBagger.Stiel.WinkelCalibration2.SimulationStartAngle(eAldenorUnitAngle.grad, 0.5, 230, 80, out m_dStep4);
                        m_dWklLoeffelsensor0 = m_dWklLoeffelsensor;
                        // With fewer than three measured angles the swing boom starts at 0;
                        // otherwise it starts at the third entry (index 2).
                        m_dWklSchwenkauslegersensor = m_clBagger.CalibrationSchwenkausleger.MeasuredAngles.Count < 3 ? 0 : m_clBagger.CalibrationSchwenkausleger.MeasuredAngles[2].AngleDegree;
                        m_dWklStiel2sensor = 10;
                        break;
                    case eMachineType.Loader:
                        // Only the first boom angle is derived from calibration for the loader;
                        // all others start at zero apart from m_dWklStiel2sensor at 10.
                        m_dWklAuslegersensor = m_clLader.Ausleger1.WinkelCalibration.SimulationStartAngle(eAldenorUnitAngle.grad, 0.5, 0, 75, out m_dStep1);
                        m_dWklVerstellauslegersensor = 0;
                        m_dWklStielsensor = 0;
                        m_dWklLoeffelsensor = 0;
                        m_dWklLoeffelsensor0 = m_dWklLoeffelsensor;
                        m_dWklSchwenkauslegersensor = 0;
                        m_dWklMastsensor = 0;
                        m_dWklShieldsensor = 0;
                        m_dWklStiel2sensor = 10;
                        break;
                } // switch
            }
            else
            {
                // The drawing cycle comes from config, but joystick mode overrides it with a fixed
                // 15 ms interval.
                TMR_Zyklus.Interval = Int32.Parse(Cl_Global.All_Objekte_UserConfig.MiscEntries.GetValue(eMisc.DrawingCycleTime));
                if (m_workingMode == eWorkingMode.joystick)
                {
                    TMR_Zyklus.Interval = 15;
                }
                // Without sensors, fixed starting angles (5, 0, 5, 10, 10, 15, 15) are set so the
                // model can be drawn in a defined pose.
                if (m_workingMode == eWorkingMode.noSensors || m_workingMode == eWorkingMode.nothing)
                {
                    m_dWklAuslegersensor = 5;
                    m_dWklSchwenkauslegersensor = 0;
                    m_dWklVerstellauslegersensor = 5;
                    m_dWklStielsensor = 10;
                    m_dWklStiel2sensor = 10;
                    m_dWklLoeffelsensor = 15;
                    m_dWklLoeffelsensor0 = 15;
                } // ifnoSensors

                TMR_Zyklus.Start();

            } // else


            // DevMode shows a normal window at the screen origin; otherwise the form is maximized,
            // and m_curr_windowState records whichever state was chosen.
            if (Cl_Global.DevMode)
            {
                this.WindowState = System.Windows.Forms.FormWindowState.Normal;
                this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
                this.Location = new System.Drawing.Point(0, 0);
            }
            else
            {
                this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            }

            m_curr_windowState = this.WindowState;
            // Removes the control box and title text and keeps the form out of the taskbar.
            this.ControlBox = false;
            this.Text = string.Empty;
            this.ShowInTaskbar = false;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;

            BUT_Pan.CornerRadius = 30;
            BUT_Pan.RoundCorners = ObviZa.Corners.All;
            BUT_Center.CornerRadius = 30;
            BUT_Center.RoundCorners = ObviZa.Corners.All;
            BUT_ZoomIn.CornerRadius = 30;
            BUT_ZoomIn.RoundCorners = ObviZa.Corners.All;
            BUT_ZoomOut.CornerRadius = 30;
            BUT_ZoomOut.RoundCorners = ObviZa.Corners.All;
            
            m_BUT_Cancel.CornerRadius = 50;
            m_BUT_Cancel.RoundCorners = ObviZa.Corners.All;
            
            BUT_ProvokeCrash.CornerRadius = 30;
            BUT_ProvokeCrash.RoundCorners = ObviZa.Corners.All;
    

            ChkBox_Tracing.Visible = false;
            
            m_clOffsetParameter.m_dPenWidth = 0.1;
            // A new site/trade pair is pushed when the stack is empty or when its top differs from
            // the current site or trade name; e.g. a top of ("A","X") with current ("A","Y")
            // counts as changed and pushes ("A","Y").
            bool bstGewChanged = Cl_Global.BstGew.Count > 0 && (Cl_Global.BstGew.Peek().baustelle != m_currBaustelle.Name || Cl_Global.BstGew.Peek().gewerk != m_currGewerk.Name);
            if (bstGewChanged || Cl_Global.BstGew.Count == 0)
            {
                Cl_Global.BstGew.Push(new BaustelleGewerk { baustelle = m_currBaustelle.Name, gewerk = m_currGewerk.Name });
            }
            // Since && binds tighter than ||, the empty label is used when the site/trade changed
            // or when both distances are 0.0; otherwise the button shows both distances with two
            // decimals, e.g. 1.5 and 0.25 give "1.50" and "0.25", on a red background.
            if (bstGewChanged || m_clOffsetParameter.m_dHorizDist == 0.0 && m_clOffsetParameter.m_dVertDist == 0.0)
            {
                BUT_DistanceDefine.Text = CL_aldenorString.DefLinesCrLf(Cl_Global.m_clResources.Translate("FRM_Navi_BUT_DefineDistanceEmpty", "Abstände"));
                BUT_DistanceDefine.BackColor = System.Drawing.Color.White;
                BUT_ChangeSide.Text = CL_aldenorString.DefLinesCrLf(Cl_Global.m_clResources.Translate("FRM_Navi_BUT_ChangeSide", "Seite|wechseln"));
            }
            else
            {
                BUT_DistanceDefine.Text = CL_aldenorString.DefLinesCrLf(string.Format(cultInfo.NumberFormat, Cl_Global.m_clResources.Translate("FRM_Navi_BUT_DefineDistance", "L: {0}|H: {1}"),
                    string.Format(cultInfo.NumberFormat, "{0:F2}", m_clOffsetParameter.m_dHorizDist),
                    string.Format(cultInfo.NumberFormat, "{0:F2}", m_clOffsetParameter.m_dVertDist)));
                BUT_DistanceDefine.BackColor = System.Drawing.Color.FromArgb(226, 0, 26);
                BUT_ChangeSide.Text = CL_aldenorString.DefLinesCrLf(Cl_Global.m_clResources.Translate("FRM_Navi_BUT_ChangeSide", "Seite|wechseln"));
            }

            if (m_HoehenOffset != 0.0)
            {
                // A non-zero height offset is shown with three decimals on the 2D/3D button, e.g.
                // 0.25 becomes "Höhenoffset\n0.250m", and the button turns red.
                BUT_2D_3D.Text = string.Format(cultInfo.NumberFormat, "Höhenoffset\n{0:F3}m", m_HoehenOffset);
                BUT_2D_3D.BackColor = System.Drawing.Color.FromArgb(226, 0, 26);
            }
            // The rover switches to the top view; machines keep their view and only colour the 3D
            // button.
            if (IstRover)
            {
                ChangeToView(eView.Top, 0, false);
            }
            else
            {
                BUT_View3D.BackColor = System.Drawing.Color.FromArgb(255, 204, 0);
            }

            DisableCustomButton(BUT_Gewerk, buttonChange.Strong);

            // The precision poll timer (m_t_Tick every 2000 ms) is created only outside simulation
            // and when the working mode is not nothing.
            if (!IstSimulation && m_workingMode != eWorkingMode.nothing)
            {
                m_timerPollGenauigkeit = new Timer();
                m_timerPollGenauigkeit.Interval = 2000;
                m_timerPollGenauigkeit.Tick += m_t_Tick;
                m_timerPollGenauigkeit.Start();
            }

            if (m_vdDocument1 != null)
                m_vdDocument1.MouseWheelZoomScale = 1.0;

            // The 2D/3D button is enabled only for real operation with GNSS location and a working
            // mode other than hybrid, noGnss or nothing.
            if (IstSimulation == false && m_workingMode != eWorkingMode.hybrid && m_workingMode != eWorkingMode.noGnss && m_workingMode != eWorkingMode.nothing && m_locType == OBMENO_Transformation.eLocType.GNSS)
            {
                EnableCustomButton(BUT_2D_3D, buttonChange.Strong);
            }

            // Excavation layers are frozen in every view when their lower-cased name contains
            // "baugrube" and also "humus", "oben" or "unten"; e.g. "Baugrube_Oben" is frozen,
            // "Baugrube_Mitte" is not.
            foreach (vdLayer lay in this.m_vdDocument1.Layers)
            {
                string parseLayerName = lay.Name.ToLower();
                if (parseLayerName.Contains("baugrube"))
                {
                    if (parseLayerName.Contains("humus") || parseLayerName.Contains("oben") || parseLayerName.Contains("unten"))
                    {
                        m_clBaseUnit.ViewStatus.FreezeLayerInAllViews(this.m_vdDocument1, lay.Name, true);
                    }
                }
            }

            if (IstBagger)
            {
                // The tilt-normalize flag is cleared on the bucket when the equipment type is
                // Bucket and on FreeEquipment otherwise; both casts expect that object to be a
                // Cl_EquipmentBase_QuickHitch_TiltRotator.
                if (m_clBagger.EquipmentType == eEquipmentType.Bucket)
                    ((Cl_EquipmentBase_QuickHitch_TiltRotator)m_clBagger.Loeffel).TiltNormalizeNull = false;
                else
                    ((Cl_EquipmentBase_QuickHitch_TiltRotator)m_clBagger.FreeEquipment).TiltNormalizeNull = false;
            }

            m_clBaseUnit.DGMon = false;

            // The busy-animation close delegate is called without a null check, so it has to be
            // assigned before the form loads.
            m_busyAnimationCloseDelegate();

            // The barge handling runs for GNSS or Automatisch location, or for GlobaleMessung when
            // the machine type is the default value, Rover or Caterpillar.
            if (m_clTranformation.GetLocType() == OBMENO_Transformation.eLocType.GNSS ||
                m_clTranformation.GetLocType() == OBMENO_Transformation.eLocType.Automatisch ||
                (m_clTranformation.GetLocType() == OBMENO_Transformation.eLocType.GlobaleMessung &&
                 (m_machineType == default(eMachineType) || m_machineType == eMachineType.Rover || m_machineType == eMachineType.Caterpillar)))
            {
                if (IstBaggerWithPrahm)
                {
                    BUT_Prahm.ImageIndex = 0;
                    BUT_Prahm.BackColor = m_StateDepColor[buttonModeColors.NormalEnabled];

                    try
                    {
                        // The barge status is reset to Undefinied and remembered as the last
                        // status before the click handler runs, so that handler starts from a
                        // known state; an exception here is discarded.
                        m_clBagger.Pram.Status = ePramStatus.Undefinied;
                        lastPramStatus = m_clBagger.Pram.Status;
                    }
                    catch { }
                    
                    BUT_Prahm_Click(sender, e);
                }
            }

            if (!IstRover && m_eAktView == eView.Start_3D)
                m_clBaseMaschine.ZoomCenter3D(m_eAktView);


            // The literal pen width, line scale and line style set here are replaced a few lines
            // below by the config values LinePenwidth, LineScale and LineType, so those config
            // entries decide the final values.
            m_clOffsetParameter.m_eAusduennen = CL_aldenorPolyOffsetParameter.eAusduennen.MIN_DIST_NAHE_ECKEN;
            m_clOffsetParameter.m_bGeneralisieren = false;
            m_clOffsetParameter.m_dPenWidth = 0.1;
            m_clOffsetParameter.m_nColorIndex = m_VdColor["blue"];
            m_clOffsetParameter.m_csLineStyle = (m_eAktView == eView.Top || m_eAktView == eView.Top_Forward) ? "DOT2" : "SOLID";
            m_clOffsetParameter.m_dLineScale = 2.5;
            m_clOffsetParameter.m_bAutoHighlight = false;

            m_clSelFigParameter.m_dPenWidth = 0.1;
            m_clSelFigParameter.m_nColorIndex = m_VdColor["red"];
            m_clSelFigParameter.m_csLineStyle = (m_eAktView == eView.Top || m_eAktView == eView.Top_Forward) ? "DOT2" : "SOLID";
            m_clSelFigParameter.m_dLineScale = 2.5;
            m_clSelFigParameter.m_bAutoHighlight = false;

            // Both numbers are parsed with cultInfo, so the config text must use that culture's
            // decimal separator.
            m_clOffsetParameter.m_dPenWidth = double.Parse(zendeNia.Global.Cl_Global.All_Objekte_UserConfig.MiscEntries.GetValue(eMisc.LinePenwidth), cultInfo);
            m_clSelFigParameter.m_dPenWidth = double.Parse(zendeNia.Global.Cl_Global.All_Objekte_UserConfig.MiscEntries.GetValue(eMisc.LinePenwidth), cultInfo);

            m_clOffsetParameter.m_dLineScale = double.Parse(zendeNia.Global.Cl_Global.All_Objekte_UserConfig.MiscEntries.GetValue(eMisc.LineScale), cultInfo);
            m_clSelFigParameter.m_dLineScale = double.Parse(zendeNia.Global.Cl_Global.All_Objekte_UserConfig.MiscEntries.GetValue(eMisc.LineScale), cultInfo);

            m_clOffsetParameter.m_csLineStyle = zendeNia.Global.Cl_Global.All_Objekte_UserConfig.MiscEntries.GetValue(eMisc.LineType);
            m_clSelFigParameter.m_csLineStyle = zendeNia.Global.Cl_Global.All_Objekte_UserConfig.MiscEntries.GetValue(eMisc.LineType);

            // The selection line parameters are handed to the machine or to the rover, whichever
            // this session uses.
            if (!IstRover)
            {
                m_clBaseMaschine.SelFigParameter = m_clSelFigParameter;
            }
            else
            {
                m_clRover.SelFigParameter = m_clSelFigParameter;
            }
            Activate();

            // Start mode ends here, and the log marks the point where loading finished.
            Cl_Global.NaviWorkingStartMode = false;
            obmeno.Util.Logger.writeToLogFile("******* NaviWorkingStartMode ended *****");

            MinimizeDelegate += new Minimize_Delegate(WindowMinimize);
            // The measuring system's parent form is set again here, which covers the rover path
            // too, since the earlier assignment ran only for machines.
            if (Cl_Global.m_clMesssystem != null)
                Cl_Global.m_clMesssystem.ParentForm = this;
        }

        /// <summary>
        /// Drops the reference to the tracing form once that form has closed.
        /// </summary>
        internal void m_FrmIO_Tracing_Closed(object sender, System.EventArgs e)
        {
            if (m_FrmIO_Tracing != null)
                m_FrmIO_Tracing = null;
        }

        #endregion

        #endregion

        /// <summary>
        /// Makes layer "0" unfrozen, unlocked and active, then loads the saved layer states for the
        /// current view from the trade's layer file; FRM_Navi_Load calls this only in its machine
        /// branch.
        /// </summary>
        private void SetLayerStatusAtStartup()
        {
            // Any exception while preparing layer "0" is discarded so the saved layer states are
            // still applied.
            try
            {
                vdLayer layer0 = m_vdDocument1.Layers.FindName("0");
                if (layer0 != null)
                {
                    layer0.Frozen = false;
                    layer0.Lock = false;
                    m_vdDocument1.ActiveLayer = layer0;
                }
            }
            catch { }

            string layerFile = CL_GalvoNix_Global.m_clUserConfig.Gewerk.Layer_FilePath;
            // When the saved states cannot be read, the file is deleted if present, the states are
            // rebuilt from the document for the current view and written back, so the next load
            // finds a readable file.
            if (!m_clBaseUnit.ViewStatus.DeserializeLayerStates(layerFile, true, m_vdDocument1, m_eAktView))
            {
                if (File.Exists(layerFile))
                    File.Delete(layerFile);
                m_clBaseUnit.ViewStatus.Initialize(m_vdDocument1, m_eAktView);
                m_clBaseUnit.ViewStatus.SerializeLayerStates(layerFile);
            }

            // For a rover the Dgm1 and OwnDgm layers are frozen in all views before the internal
            // per-view status is built.
            if (IstRover)
            {
                m_clBaseUnit.ViewStatus.FreezeLayerInAllViews(m_vdDocument1, eDgm.Dgm1, true);
                m_clBaseUnit.ViewStatus.FreezeLayerInAllViews(m_vdDocument1, eDgm.OwnDgm, true);
            }
            // The internal per-view status is built last, after all freeze changes, so it reflects
            // the final layer states.
            m_clBaseUnit.InitializeInternalLayerStatusToViews();
        }

    }
}
