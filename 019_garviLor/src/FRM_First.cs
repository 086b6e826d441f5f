/*
 * Main start form that restores the last chosen Baustelle, Gewerk, machine with Löffel or Schild,
 * or rover from the user configurations, shows their names in labels and writes the current
 * selection back when the form closes. Load reads the saved objects, fills the labels, a
 * connection snapshot and a cache, and wires the listbox buttons and the next/cancel delegates.
 * The closing handler removes the language and minimize subscriptions again. Resizing rescales
 * child controls and fonts by the ratio between the new size and the size recorded at the last
 * rescale.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using jaltaVan;
using zendeNia.Global;
using zendeNia;
using GalvoNix;


using talreLia;
using garviLor.Sources.Forms_Configuration;
using MathNet.Numerics.LinearAlgebra.Double;
using MathNet.Numerics.LinearAlgebra.Double.Solvers;

using log4net;
using zendeNia.Neigungen;
using OBMENO_Sprache;
using System.Drawing.Drawing2D;

namespace garviLor
{
    public partial class FRM_First : TFRM_BandeU_Buttons, IHandles_Buttons
    {
        /// <summary>
        /// Size recorded at the last rescale; FRM_First_SizeChanged divides the new size by it to
        /// get the scale factor and then overwrites it.
        /// </summary>
        private Size m_currSize;
        /// <summary>
        /// Window state at the last rescale; FRM_First_SizeChanged returns early while the state is
        /// unchanged, so only a change between states rescales, not a drag within one state.
        /// </summary>
        private FormWindowState m_curr_windowState;
        private int m_lastSelectedIndex;
        private string m_lastSelectedString;
        /// <summary>
        /// Connections of the loaded machine or rover, copied into lastConnConfig during Load; for
        /// a rover the sensor connection is null.
        /// </summary>
        private Cl_Connection m_lastReceiverConnection;
        private Cl_Connection m_lastSensorConnection;
        /// <summary>
        /// Current Baustelle and Gewerk, restored from m_UserConf in Load and written back to it
        /// when the form closes.
        /// </summary>
        private CL_Baustelle baustelleNew;
        private CL_Gewerk gewerkNew;

        private Label LBL_Baustelle;
        private Label LBL_Maschine;
        private Label LBL_Löffel;
        private Label LBL_Entwurf;
        private garviLorListBox_Edit LISTBOX_Edit;
        private Button BUT_Baustelle;
        private Button BUT_Maschine;
        private Button BUT_Löffel;
        private Button BUT_Entwurf;
        private OpenFileDialog openFileDialog1;
        private Cl_Panel_Define_BaustelleEntwurf cl_Panel_Define_BaustelleEntwurf;
        private PictureBox PBOX_Navi;
        private Cl_Panel_Connections cl_Panel_Connections1;
        private PictureBox PIC_Language;

        private List<Cl_Object_Base> m_objects = new List<Cl_Object_Base>();
        private List<string> m_Liste = new List<string>();
        /// <summary>
        /// Maps the shown Baustelle name to its Gewerk name; Dictionary.Add throws on a key that
        /// already exists.
        /// </summary>
        private Dictionary<string, string> BaustelleEntwurfCache = new Dictionary<string, string>();
        private Dictionary<string, string> MaschineAnbauCache = new Dictionary<string, string>();
        private FRM_KonfigInstallation frmConf = null;
        private Entity m_entity = Entity.None;
        private Entity m_last_entity = Entity.None;
        private FRM_Navi frmDrawing = null;
        private eUserRole m_lastUserRole = eUserRole.Novice;
        private bool m_userRoleReset = false;
        private editMode m_editMode = editMode.None;
        private bool m_BaggerRoverChange = false;
        private MaschinenTyp m_last_machineType = MaschinenTyp.None;
        private MaschinenTyp m_machineType = MaschinenTyp.None;
        private string m_last_machineName = "";
        private string m_last_BaustelleName = "";
        private string m_last_connectedMachine_Name = "";
        private bool m_isFirstMachine = true;
        private CL_Baustelle baustelleNewSelected = null;
        private CL_Gewerk gewerkNewSelected = null;
        private CL_Machine machineNew = null;
        private Cl_LoadingShovelDimensions loadingShovelnew = null;
        private CL_Shield shieldNew = null;
        private CL_Machine machineNewSelected = null;
        private CL_Rover roverNew = null;
        private CL_Rover roverNewSelected = null;
        private CL_Stab stabNew = null;
        private CL_Stab stabNewSelected = null;
        private GalvoNix_Data_Navi.eEntity machineTypeNew = GalvoNix_Data_Navi.eEntity.None;
        private GalvoNix_Data_Navi.eEntity lastMachineTypeNew = GalvoNix_Data_Navi.eEntity.None;
        private GalvoNix_Data_Navi.eEntity machineTypeNewSelected = GalvoNix_Data_Navi.eEntity.None;
        private eMachineType mtype = eMachineType.None;
        /// <summary>
        /// Its Code is set in Load from the language setting, and its current country image is
        /// shown in PIC_Language.
        /// </summary>
        private FRM_Sprache m_Sprache = new FRM_Sprache();
        private Util.FRM_ServicesConnection ServicesConnection = null;
        /// <summary>
        /// Both are read from Cl_Global when the instance is created; Load stops early when the
        /// workspace is null, so the labels keep their designer texts and no handlers are wired.
        /// </summary>
        private Cl_Workspace m_Workspace = Cl_Global.Workspace;
        private Cl_All_Objekte_Maschine m_AllObjekteMaschine = Cl_Global.All_Objekte_Maschine;
        private IContainer components = null;

        public FRM_First()
        {
            log.Debug("Start");

            // Setup for Layout handling
            Layout += new LayoutEventHandler(Form_Layout);
            // The Layout handler is attached before InitializeComponent, so a layout pass raised
            // while the controls are built is handled too.
            InitializeComponent();
            Cl_Global.MainForm = this;
            // Scaling is done by hand in FRM_First_SizeChanged, so automatic scaling is switched
            // off for the form and for the listbox.
            this.AutoScaleMode = AutoScaleMode.None;
            this.AutoSize = false;
            m_curr_windowState = FormWindowState.Normal;

            LISTBOX_Edit.AutoScaleMode = AutoScaleMode.None;

            // Baseline for the first scale factor.
            m_currSize = Size;

            // No system control box and an empty title; minimizing and exiting go through the two
            // delegates wired below instead.
            ControlBox = false;
            Text = string.Empty;

            FormClosing += new FormClosingEventHandler(FRM_First_Closing);

            MinimizeDelegate += new Minimize_Delegate(WindowMinimize);
            ExitDelegate += delegate { But_Exit_Click(this, EventArgs.Empty); };

            log.Debug("End");
        }

        /// <summary>
        /// Behandele das Schließen des Formulars
        /// </summary>
        private void FRM_First_Closing(object sender, EventArgs e)
        {
            // letztes aktuelles Objekt in der Config speichern
            Cl_Global.SetLanguageDelegate -= new SetLanguage_delegate(SetGuiTexts);
            // Removing with a new delegate instance works because delegates compare equal when
            // target and method match.
            MinimizeDelegate -= new Minimize_Delegate(WindowMinimize);

            // Which machine slots are saved depends on the generalized ActualEntity: Bagger saves
            // machine and Löffel, Raupe saves machine and Schild; the rover branch is reached only
            // for other entities and only when machineTypeNew is exactly Rover.
            m_UserConf.Baustelle = baustelleNew;
            m_UserConf.Gewerk = gewerkNew;
            if (GalvoNix_Data_Navi.GeneralizedEntity[m_UserConfMachine.ActualEntity] == GalvoNix_Data_Navi.eGeneralizedEntity.Bagger)
            {
                m_UserConfMachine.Machine = machineNew;
                m_UserConfMachine.Loeffel = loeffelNew;
            }
            else if (GalvoNix_Data_Navi.GeneralizedEntity[m_UserConfMachine.ActualEntity] == GalvoNix_Data_Navi.eGeneralizedEntity.Raupe)
            {
                m_UserConfMachine.Machine = machineNew;
                m_UserConfMachine.Schild = shieldNew;
            }
            else if (machineTypeNew == GalvoNix_Data_Navi.eEntity.Rover)
            {
                m_UserConf.Rover = roverNew;
                m_UserConf.Stab = stabNew;   
            }
            
            // Detaches the measurement system from this form.
            if (Cl_Global.m_clMesssystem != null)
                Cl_Global.m_clMesssystem.ParentForm = null;
        }

        /// <summary>
        /// Behandele eine Resize Operation
        /// </summary>
        private void FRM_First_SizeChanged(object sender, EventArgs e)
        {
            // Example: switching from Normal to Maximized rescales once, while resizing a window
            // that stays Normal returns here.
            if (WindowState == FormWindowState.Minimized || WindowState == m_curr_windowState) return;

            // Im design-mode gleich raus
            if (Cl_Global.DevMode) return;

            Font currFont = this.Font;

            SizeF factor = SizeF.Empty;
            // Example: going from 800×600 to 1600×900 gives a factor of (2.0, 1.5); controls scale
            // by both parts, and fonts by the smaller part, 1.5.
            factor = new SizeF((float)this.Width / (float)m_currSize.Width
                            , (float)this.Height / (float)m_currSize.Height);

            // Back in Normal state, fonts are taken from the stored normal fonts, keyed by form
            // name or "form.control", rather than scaled by the factor.
            if (WindowState == FormWindowState.Normal)
            {
                // Root Font
                currFont = Cl_Global.Get_NormalFont(this.Name);
            }
            else
            {
                // Root Font
                currFont = new Font(this.Font.Name, this.Font.Size * (factor.Width < factor.Height ? factor.Width : factor.Height));
            }

            // The form font is kept aside and applied after the loop.
            Font formFont = currFont;

            // special buttons
            foreach (Control ctrl in this.Controls)
            {
                if (WindowState == FormWindowState.Normal)
                {
                    currFont = Cl_Global.Get_NormalFont(this.Name + "." + ctrl.Name);
                }
                else
                {
                    currFont = new Font(ctrl.Font.Name, ctrl.Font.Size * (factor.Width < factor.Height ? factor.Width : factor.Height));
                }

                // Only direct children of the form are scaled and get a new font here.
                ctrl.Scale(factor);
                ctrl.Font = currFont;
            }
            this.Font = formFont;

            // sets the last Size
            m_currSize = Size;
            // Recorded after the rescale, so the next factor is relative to this size.
            m_curr_windowState = WindowState;
        }

        /// <summary>
        /// Das Form wurde geladen
        /// </summary>
        private void FRM_First_Load(object sender, EventArgs e)
        {
            // The four labels start visible and both panels hidden.
            LBL_Baustelle.Visible = true;
            LBL_Entwurf.Visible = true;
            LBL_Löffel.Visible = true;
            LBL_Maschine.Visible = true;
            cl_Panel_Define_BaustelleEntwurf.Visible = false;
            cl_Panel_Connections1.Visible = false;

            // Init resize handling
            Cl_Global.Init_ResizeInfo(this);

            //Anzeige des Sprachenmenüs
            m_Sprache.Code = Cl_Global.languagesDict[((aldenor.Language.eAldenorLanguage)System.Enum.Parse(typeof(aldenor.Language.eAldenorLanguage), Cl_Global.LanguageSetting.ActualLanguage))];
            PIC_Language.Image = m_Sprache.aktuellesLand.Bild_64;

            // Without a workspace nothing is restored or wired, and the window state is not set.
            if (m_Workspace == null)
                return;

            try
            {
                // The entities are restored inside a catch that swallows all exceptions, so a
                // null machine or rover, or a machine type without an entity, stops this part
                // silently; the texts, labels and handlers below are set up either way.
                baustelleNew = m_UserConf.Baustelle;
                gewerkNew = m_UserConf.Gewerk;
                machineNew = m_UserConfMachine.Machine;
                loeffelNew = m_UserConfMachine.Loeffel;
                shieldNew = m_UserConfMachine.Schild;
                // The shovel dimensions are only read when a Löffel is stored.
                if (loeffelNew != null) loadingShovelnew = m_UserConfMachine.Loeffel.LSdimensions;
                roverNew = m_UserConf.Rover;
                if (m_UserConfMachine.ActualEntity == GalvoNix_Data_Navi.eEntity.None) m_UserConfMachine.ActualEntity = GalvoNix_Data_Navi.eEntity.Bagger; // for devMode

                // For Bagger or Raupe, the entity comes from the machine's Typ through the
                // dictionary; otherwise the rover's simulator flag picks RoverSimulator or Rover.
                if (GalvoNix_Data_Navi.GeneralizedEntity[Cl_Global.MachineUserConfig.ActualEntity] == GalvoNix_Data_Navi.eGeneralizedEntity.Bagger
                 || GalvoNix_Data_Navi.GeneralizedEntity[Cl_Global.MachineUserConfig.ActualEntity] == GalvoNix_Data_Navi.eGeneralizedEntity.Raupe)
                { machineTypeNew = GalvoNix_Data_Navi.dictMaschinentypEntity[machineNew.Attributes.Typ]; }
                else
                { machineTypeNew = roverNew.IsSimulator ? GalvoNix_Data_Navi.eEntity.RoverSimulator : GalvoNix_Data_Navi.eEntity.Rover; }
            }
            catch
            {
            }

            try
            {
                SetGuiTexts();

                // Subscribed on every load, also after a failed restore above; the close handler
                // removes it again, so the two must stay paired.
                Cl_Global.SetLanguageDelegate += new SetLanguage_delegate(SetGuiTexts);

                // A missing object leaves the designer text in place; m_last_BaustelleName records
                // whatever ended up shown.
                LBL_Baustelle.Text = baustelleNew == null ? LBL_Baustelle.Text : baustelleNew.Name;
                m_last_BaustelleName = LBL_Baustelle.Text;
                LBL_Entwurf.Text = gewerkNew == null ? LBL_Entwurf.Text : gewerkNew.Name;
              
                // Publishes the configured entity as the global machine type.
                Cl_Global.MachineType = Cl_Global.MachineUserConfig.ActualEntity;

                if ((GalvoNix_Data_Navi.GeneralizedEntity[Cl_Global.MachineUserConfig.ActualEntity] == GalvoNix_Data_Navi.eGeneralizedEntity.Bagger
                  || GalvoNix_Data_Navi.GeneralizedEntity[Cl_Global.MachineUserConfig.ActualEntity] == GalvoNix_Data_Navi.eGeneralizedEntity.Raupe)
                 && machineNew != null && machineNew.Attributes != null)
                {
                    LBL_Maschine.Text = machineNew.Attributes.Name;
                    if (machineNew.Attributes.Typ == MaschinenTyp.Liebherr984 || machineNew.Attributes.Typ == MaschinenTyp.VHH_TerexMastenmaschine)
                    {
                        // Only these two machine types load a zero calibration, read from the
                        // bucket folder; without a bucket no calibration is loaded.
                        if (loeffelNew != null && File.Exists(Path.Combine(loeffelNew.Path, "ZeroCalibration.xml")))
                            Cl_Global.Zero_Calibration = obmeno.Util.Cl_XmlSerDeser<ZeroCalibration>.DeserializeXMLFile(Path.Combine(loeffelNew.Path, "ZeroCalibration.xml"));
                    }

                    // LBL_Löffel shows the Löffel for Bagger and the Schild for Raupe; when
                    // neither applies it keeps its text.
                    if (GalvoNix_Data_Navi.GeneralizedEntity[Cl_Global.MachineUserConfig.ActualEntity] == GalvoNix_Data_Navi.eGeneralizedEntity.Bagger && loeffelNew != null && loeffelNew.Attributes != null)
                        LBL_Löffel.Text = loeffelNew.Attributes.Name;
                    else if (GalvoNix_Data_Navi.GeneralizedEntity[Cl_Global.MachineUserConfig.ActualEntity] == GalvoNix_Data_Navi.eGeneralizedEntity.Raupe && shieldNew != null && shieldNew.Attributes != null)
                        LBL_Löffel.Text = shieldNew.Attributes.Name;

                    // Machine connections are remembered for the snapshot below.
                    m_lastReceiverConnection = machineNew.Connections.ReceiverConnection;
                    m_lastSensorConnection = machineNew.Connections.SensorConnection;
				}
				else if (GalvoNix_Data_Navi.GeneralizedEntity[Cl_Global.MachineUserConfig.ActualEntity] == GalvoNix_Data_Navi.eGeneralizedEntity.Rover
				      && roverNew != null && !string.IsNullOrEmpty(roverNew.Name))
				{
					// A rover has no Löffel, so the label is cleared, the button hidden and the
					// sensor connection set to null.
					LBL_Maschine.Text = roverNew.Name;
					LBL_Löffel.Text = "";
					
					BUT_Löffel.Visible = false;

					m_lastReceiverConnection = roverNew.Connection;
					m_lastSensorConnection = null;
				}

                // Snapshot of the connections, entity and shown name as loaded.
                lastConnConfig = new ConnectionConfig {
                    receiverConn = m_lastReceiverConnection,
                    sensorConn = m_lastSensorConnection,
                    entity = machineTypeNew,
                    name = LBL_Maschine.Text
                };

                // letzte Kombination sichern
                if (baustelleNew != null)
                {
                    // The pair is cached only when both Baustelle and Gewerk exist.
                    if (gewerkNew != null) BaustelleEntwurfCache.Add(LBL_Baustelle.Text, gewerkNew.Name);
                }

                m_last_machineName = LBL_Maschine.Text;


                if (machineTypeNew == GalvoNix_Data_Navi.eEntity.Raupe &&
                       machineNew != null)
                {
                    // Runs after the snapshot was built, so it changes only the field, not
                    // lastConnConfig.
                    m_lastReceiverConnection = machineNew.Connections.ReceiverConnection;
                }
                
                // Next goes to LoadDrawing and cancel goes to LoadKonfigInst.
                PerformNextDelegate += new DelegatePerformNext(LoadDrawing);
                PerformNextDelegateCancel += new DelegatePerformNext(LoadKonfigInst);

                // Only import and export are visible; the New button is hidden even though its
                // click handler is wired below.
                LISTBOX_Edit.ImportButton.Visible = true;
                LISTBOX_Edit.ExportButton.Visible = true;
                LISTBOX_Edit.DelButton.Visible = false;
                LISTBOX_Edit.NewButton.Visible = false;

                // registrieren als Eventhandler aka Listbox-Button-Handler
                LISTBOX_Edit.Wire(this);

                obmeno.Util.Logger.writeToLogFile("FirstLoad: Registering New_Click");
                LISTBOX_Edit.NewButton.Click += new EventHandler(ListBox_New_Click);
                LISTBOX_Edit.DetailsButton.Click += new EventHandler(ListBox_Details_Click);

                // Stretches the listbox down to the top of panel1.
                LISTBOX_Edit.Size = new Size(LISTBOX_Edit.Size.Width, panel1.Location.Y - LISTBOX_Edit.Location.Y);
            }
            catch
            {
            }

            // DevMode keeps a normal window, which FRM_First_SizeChanged also leaves unscaled;
            // otherwise the form opens maximized.
            if (Cl_Global.DevMode)
                WindowState = FormWindowState.Normal;
            else
                WindowState = FormWindowState.Maximized;

            // Recorded so the next FRM_First_SizeChanged compares against the state set here.
            m_curr_windowState = WindowState;

            Activate();

            CloseBusyAnimation();

            // Resets the temporary Schild entity to status None with empty texts.
            GalvoNix_Data_Navi.SetEntityObject(GalvoNix_Data_Navi.eEntity.Schild, GalvoNix_Data_Navi.eStatus.None,
                                                    string.Empty, string.Empty, string.Empty, string.Empty,
                                                    GalvoNix_Data_Navi.eModus.temporarily);

            // The "as" cast yields null when the temporary Stab entity is not a CL_Stab.
            stabNew = GalvoNix_Data_Navi.GetEntityObject(GalvoNix_Data_Navi.eGeneralizedEntity.Stab, GalvoNix_Data_Navi.eModus.temporarily) as CL_Stab;

            // The license is checked last, after the form is shown and the busy animation is
            // closed.
            Cl_Global.CheckLizenz();
        }

        /// <summary>
        /// Zeige das Baustellen - und Gewerk-Panel
        /// </summary>
        private void cl_Panel_Define_BaustelleEntwurf_Load(object sender, EventArgs e)
        {
            // The panel becomes visible when its own Load event fires.
            cl_Panel_Define_BaustelleEntwurf.Visible = true;
        }

        /// <summary>
        /// Enables or disables the form buttons
        /// </summary>
        protected override void EnableButtons(bool enable)
        {
            // ListBox buttons are handled elsewehre!

            BUT_Baustelle.Enabled = enable;
            BUT_Entwurf.Enabled = enable;
            BUT_Löffel.Enabled = enable;
            BUT_Maschine.Enabled = enable;

            // Only enabling restores the visual style back color; disabling leaves the color as it
            // is.
            if (enable)
            {
                BUT_Baustelle.UseVisualStyleBackColor = true;
                BUT_Entwurf.UseVisualStyleBackColor = true;
                BUT_Löffel.UseVisualStyleBackColor = true;
                BUT_Maschine.UseVisualStyleBackColor = true;
            }
        }
    }
}
