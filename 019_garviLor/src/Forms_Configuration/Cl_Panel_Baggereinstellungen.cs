/*
 * Lets the user view or edit the current machine or rover, or create a new one, through a panel of
 * buttons, value labels and four feature toggles. The Load handler decides the mode: a non-empty
 * request stack means a new entry, a null stack means editing the entity held in the global
 * configuration. Each button opens a sub-editor, which is the shared list box, a dimensions
 * control or a sensor or GNSS form. That editor's save, cancel or close handler removes its own
 * subscriptions, writes the choice into m_actualMachine or m_actualRover, restores the navigation
 * wiring and calls UpdateLabel to refresh the labels. For a new entry, name and type may be chosen
 * in either order; whichever comes second runs InitNewMachine or InitNewRover, and OkButton_Click
 * then serializes the object and registers it through GalvoNix_Data_Navi. Edits to an existing
 * entry set AnythingChanged and append to ChangeLogText, which OkButton_Click writes out as a
 * change log.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using talreLia;

using OBMENOMessageBoxen;

using aldenor.Language;
using aldenor.Tools;
using zendeNia;
using zendeNia.Global;
using zendeNia.Sensor;
using jaltaVan;
using OBMENOTastatur;

using obmeno.Util;

using GalvoNix;

#endregion

namespace garviLor.Forms_Configuration
{
    /// <summary>
    /// The list box LISTBOX_Edit, the string list m_Liste, the host form m_TFRM, m_IPrevControl,
    /// m_AllObjekte, m_Workspace and the PerformNext delegates are used here without being
    /// declared; since the class is not partial, they are inherited from Cl_Panel_Config_List.
    /// </summary>
    public class Cl_Panel_Baggereinstellungen : Forms_Configuration.Cl_Panel_Config_List
    {
        #region Members...

        // Current Control size for Resizing
        private System.Drawing.Size m_currSize;

        /// <summary>
        /// Requests passed in by the caller. Load pops at most two entries from it. A non-null
        /// stack that still holds entries puts the panel into new-entry mode.
        /// </summary>
        Stack<string> m_tabsRequested;
        /// <summary>
        /// First request popped in Load. Only the value "Maschinenname" changes control flow: it
        /// opens the name editor straight away.
        /// </summary>
        string m_tabRequested;

        /// <summary>
        /// Static, so all instances share it, and every constructor run replaces it. It maps each
        /// button to the one after it in the setup order: name → type → dimensions → sensors →
        /// radio modem → GRSM modem → tool detection → GNSS. The last button maps to a placeholder
        /// button named "END".
        /// </summary>
        static Dictionary<CL_Button_Simple, CL_Button_Simple> DictButton;
        /// <summary>
        /// The value label that ShowChoices writes the picked text into. The first switch in
        /// ShowChoices sets it for the type, modem and tool-detection buttons; any other case
        /// leaves whatever label was set before.
        /// </summary>
        Label m_aktlbl;
        /// <summary>
        /// Set to the first node of LinkList at the end of construction.
        /// </summary>
        LinkedListNode<Cl_Baggereinstellungen_Node> m_aktNode;

        /// <summary>
        /// Value labels in the right-hand column, one per button. ClearLabel empties them,
        /// UpdateLabel fills them, and SetLabelButtons_Visible shows or hides them together with
        /// the buttons.
        /// </summary>
        Label LBL_Baggerabmessungen;
        Label LBL_GrsmModem;
        Label LBL_Funkmodem;
        Label LBL_Sensoren;
        Label LBL_Werkzeugerkennung;
        Label LBL_BaggerTyp;
        Label LBL_GeraeteName;

        /// <summary>
        /// Buttons in the left-hand column. Each Click handler is wired in InitializeComponent. The
        /// same buttons also act as keys of DictButton and as the Button of each LinkList node.
        /// </summary>
        CL_Button_Simple BUT_Baggerabmessungen;
        CL_Button_Simple BUT_GrsmModem;
        CL_Button_Simple BUT_Funkmodem;
        CL_Button_Simple BUT_Sensoren;
        CL_Button_Simple BUT_Werkzeugerkennung;
        CL_Button_Simple BUT_BaggerTyp;
        CL_Button_Simple BUT_GeraeteName;
        CL_Button_Simple BUT_Gnss_Messung;
        Label LBL_Gnss_Messung;

        /// <summary>
        /// Editable machine name. It sits almost exactly over LBL_GeraeteName, and
        /// SetLabelButtons_Visible decides which of the two is in front. Every text change is
        /// copied into the machine and rover names.
        /// </summary>
        private TextBox TXT_Box_GeraeteName;
        /// <summary>
        /// Grey panel holding the four feature toggles. It is hidden for existing rovers and for
        /// Laderaupe entities.
        /// </summary>
        private Panel PNL_Merkmale;
        /// <summary>
        /// Each of the four toggles raises Existent_Changed into Element_Existent_Changed, which
        /// picks the attribute to update by the control's Name. Renaming a control in the designer
        /// therefore breaks that mapping.
        /// </summary>
        private LabelBoolValue_Control CTRL_Schnellwechsler;
        private LabelBoolValue_Control CTRL_Stielverlängerung;
        private LabelBoolValue_Control CTRL_Schwenkausleger;
        private LabelBoolValue_Control CTRL_Verstellausleger;
        private Label LBL_Baggermerkmale;

        //#############################################################################
        //#############################################################################
        Cl_Bagger m_Bagger = null;
        /// <summary>
        /// Set only by InitNewRover.
        /// </summary>
        Cl_Rover m_Rover = null;
        /// <summary>
        /// Set by InitNewMachine for a Raupe-kind type; its sensor set becomes the new machine's
        /// sensors.
        /// </summary>
        Cl_Raupe m_Raupe = null;
        /// <summary>
        /// Mode switch read by almost every handler: true when Load found tab requests (create),
        /// false when an existing entity is being edited.
        /// </summary>
        Boolean m_NeuerEintrag = false;

        /// <summary>
        /// On-screen keypad opened by TXT_Box_Click. A new one is created only when none exists or
        /// the old one was disposed.
        /// </summary>
        TastaturNum m_frm = null;

        /// <summary>
        /// Static and never cleared, so the nodes added by every construction accumulate in the
        /// same list. Each node pairs a button with the action to run for it, in the same order as
        /// DictButton.
        /// </summary>
        private static LinkedList<Cl_Baggereinstellungen_Node> LinkList = new LinkedList<Cl_Baggereinstellungen_Node>();
        /// <summary>
        /// Set in Load for new entries to the first two steps of the sequence (name, then type).
        /// </summary>
        CL_Button_Simple aktButton = null;
        CL_Button_Simple nxtButton = null;

        /// <summary>
        /// False in installation mode, where the OK button reads "Weiter". Opening the dimensions,
        /// sensor or GNSS editor sets it true and relabels OK as "Ok". Closing the sensor or GNSS
        /// form sets it back in installation mode.
        /// </summary>
        bool m_treatNormal = true;

        /// <summary>
        /// Working objects being edited or created. The constructor copies the caller's references
        /// into these fields despite the ref parameters. When UpdateLabel(false) or OkButton_Click
        /// later assigns a new object to a field, the caller's variable keeps the old object.
        /// </summary>
        CL_Machine m_actualMachine = null;
        CL_Rover   m_actualRover   = null;
        CL_Stab    m_actualStab    = null;
        /// <summary>
        /// The concrete entity of the object being edited. Load, LISTBOX_Save_BaggerTyp and
        /// InitNewMachine/InitNewRover set it. It decides label contents, control visibility, the
        /// guards in the dimension editor and which object OkButton_Click serializes.
        /// </summary>
        GalvoNix_Data_Navi.eEntity m_actualEntity = GalvoNix_Data_Navi.eEntity.None;
        GalvoNix_Data_Navi.eEntity m_actualEntityDetailed = GalvoNix_Data_Navi.eEntity.None;

        /// <summary>
        /// Set by any edit that actually changes a value; stays false when the user re-selects the
        /// current value.
        /// </summary>
        bool AnythingChanged          = false;
        /// <summary>
        /// One line per change, each ending in padding spaces and CRLF, appended in the order the
        /// changes happen. OkButton_Click passes the whole text to UpdateConfig.
        /// </summary>
        string ChangeLogText          = string.Empty;

        /// <summary>
        /// New-entry progress flag: set once a type has been saved from the list box.
        /// </summary>
        bool typeDetermined           = false;
        /// <summary>
        /// New-entry progress flag for the name. Whichever of the name and type saves completes
        /// second calls InitNewMachine or InitNewRover, because only then are both nameSelected and
        /// mtypSelected known.
        /// </summary>
        bool nameDetermined           = false;
        /// <summary>
        /// Name taken from the list box's current selection when a new entry's name is saved.
        /// </summary>
        string nameSelected           = string.Empty;
        /// <summary>
        /// Generalized kind of the chosen type; Bagger or Raupe leads to InitNewMachine, any other
        /// kind to InitNewRover.
        /// </summary>
        GalvoNix_Data_Navi.eGeneralizedEntity generalizedTypeSelected = GalvoNix_Data_Navi.eGeneralizedEntity.None;
        /// <summary>
        /// Concrete entity of the chosen type, from dictMaschinentypEntity[mtypSelected].
        /// </summary>
        GalvoNix_Data_Navi.eEntity typeSelected = GalvoNix_Data_Navi.eEntity.None;
        /// <summary>
        /// Set only by InitNewMachine or InitNewRover. OkButton_Click refuses to save a new entry
        /// while it is false, and UpdateLabel fills the name label for a new entry only when it is
        /// true.
        /// </summary>
        bool newEntityCreated         = false;
        /// <summary>
        /// Machine type chosen for a new entry, as mapped from the list text by GetMachineType.
        /// </summary>
        MaschinenTyp mtypSelected     = MaschinenTyp.None;

        /// <summary>
        /// One machine type together with its display name in four languages. The table is used in
        /// both directions: type to text in GetMachineTypeSelectionStr, and text to type in
        /// GetMachineType.
        /// </summary>
        private struct TranslationEntry
        {
            public string de;
            public string en;
            public string fr;
            public string cz;
            /// <summary>
            /// Lookup key for type-to-text; a default entry carries the enum's zero value.
            /// </summary>
            public MaschinenTyp mt;
        }

        /// <summary>
        /// Built by a field initializer, which runs before the constructor body. All four
        /// translations are therefore read from Cl_Global.m_clResources when the panel is created,
        /// and the current language only selects a column at lookup time. A list-box text that
        /// matches no entry in the current language's column does not map to a type.
        /// </summary>
        private List<TranslationEntry> translationTable = new List<TranslationEntry>()
        {
            NewTranslationEntry(MaschinenTyp.BaggerSimulator,        "Glossar_BaggerSimulator"),
            NewTranslationEntry(MaschinenTyp.HybridBagger,            "Glossar_HybridBagger"),
            NewTranslationEntry(MaschinenTyp.Kettenbagger,            "Glossar_Kettenbagger"),
            NewTranslationEntry(MaschinenTyp.Mäher,                  "Glossar_Maeher"),
            NewTranslationEntry(MaschinenTyp.MäherSimulator,        "Glossar_MaeherSimulator"),
            NewTranslationEntry(MaschinenTyp.Radbagger,               "Glossar_Radbagger"),
            NewTranslationEntry(MaschinenTyp.RadbaggerSimulator,     "Glossar_RadbaggerSimulator"),
            NewTranslationEntry(MaschinenTyp.Raupe,                   "Glossar_Raupe"),
            NewTranslationEntry(MaschinenTyp.RaupeSimulator,         "Glossar_Raupesimulator"),
            NewTranslationEntry(MaschinenTyp.RaupeAutomatisiert,     "Glossar_RaupeAutomatisiert"),
            NewTranslationEntry(MaschinenTyp.Lader,               "Glossar_Laderaupe"),
            NewTranslationEntry(MaschinenTyp.LaderSimulator,     "Glossar_LaderaupeSimulator"),
            NewTranslationEntry(MaschinenTyp.Rover,                   "Glossar_Rover"),
            NewTranslationEntry(MaschinenTyp.RoverSimulator,         "Glossar_Roversimulator"),
            NewTranslationEntry(MaschinenTyp.Schiffsbagger,           "Glossar_Schiffsbagger"),
            NewTranslationEntry(MaschinenTyp.SchiffsbaggerSimulator, "Glossar_Schiffsbaggersimulator")
        };

        /// <summary>
        /// Stays null here because InitializeComponent never creates it, so Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        //#############################################################################
        //#############################################################################
        
        #endregion

        #region Construction and Destruction...
        public Cl_Panel_Baggereinstellungen(TFRM_BandeU_Buttons tfrm)
        {
            // Must run first: DictButton and LinkList below hold references to the buttons that
            // InitializeComponent creates.
            InitializeComponent();

            // Replaces the shared static dictionary. Add would throw on a duplicate key, but each
            // button appears only once as a key.
            DictButton = new Dictionary<CL_Button_Simple, CL_Button_Simple>();
            DictButton.Add(BUT_GeraeteName, BUT_BaggerTyp);
            DictButton.Add(BUT_BaggerTyp, BUT_Baggerabmessungen);
            DictButton.Add(BUT_Baggerabmessungen, BUT_Sensoren);
            DictButton.Add(BUT_Sensoren, BUT_Funkmodem);
            DictButton.Add(BUT_Funkmodem, BUT_GrsmModem);
            DictButton.Add(BUT_GrsmModem, BUT_Werkzeugerkennung);
            DictButton.Add(BUT_Werkzeugerkennung, BUT_Gnss_Messung);
            // The last step maps to a throw-away button named "END", so looking up the GNSS button
            // still yields a value.
            DictButton.Add(BUT_Gnss_Messung, new CL_Button_Simple {Name="END"});

            // AddFirst puts the name node at the head. ShowChoices casts its sender to
            // Cl_Baggereinstellungen_Node, so any action bound to ShowChoices must be invoked with
            // the node as the sender.
            LinkList.AddFirst(new Cl_Baggereinstellungen_Node((Button)BUT_GeraeteName,         new Action_delegate(TXT_Box_Click)));
            LinkList.AddLast(new Cl_Baggereinstellungen_Node((Button)BUT_BaggerTyp,            new Action_delegate(ShowChoices)));
            LinkList.AddLast(new Cl_Baggereinstellungen_Node((Button)BUT_Baggerabmessungen,    new Action_delegate(BUT_Baggerabmessungen_Click)));
            LinkList.AddLast(new Cl_Baggereinstellungen_Node((Button)BUT_Sensoren,             new Action_delegate(BUT_Sensoren_Click)));
            LinkList.AddLast(new Cl_Baggereinstellungen_Node((Button)BUT_Funkmodem,            new Action_delegate(ShowChoices)));
            LinkList.AddLast(new Cl_Baggereinstellungen_Node((Button)BUT_GrsmModem,            new Action_delegate(ShowChoices)));
            LinkList.AddLast(new Cl_Baggereinstellungen_Node((Button)BUT_Werkzeugerkennung,    new Action_delegate(ShowChoices)));
            LinkList.AddLast(new Cl_Baggereinstellungen_Node((Button)BUT_Gnss_Messung,         new Action_delegate(BUT_Gnss_Messung_Click)));
            // Terminal node with a new, unparented button named "End".
            LinkList.AddLast(new Cl_Baggereinstellungen_Node(new Button() { Name = "End" }, new Action_delegate(TXT_Box_Click)));

            m_aktNode = LinkList.First;

            // The host form supplies the OK button whose text and visibility this panel controls.
            m_TFRM = tfrm;
            // Turning off automatic scaling on the panel, the list box and the form leaves
            // resizing to the SizeChanged handler, which scales controls and fonts by hand.
            this.AutoScaleMode               = AutoScaleMode.None;
            LISTBOX_Edit.AutoScaleMode       = AutoScaleMode.None;
            m_TFRM.AutoScaleMode             = AutoScaleMode.None;
            m_TFRM.OkButton.Visible          = true;
            m_currSize                       = this.Size;
            this.Dock                        = DockStyle.Fill;
            // In installation mode the panel is one step of a guided sequence: OK reads "Weiter"
            // and m_treatNormal starts false. Otherwise OK reads "Ok" and m_treatNormal starts
            // true.
            m_TFRM.OkButton.Text             = Cl_Global.InstallationMode ? "Weiter" : "Ok";
            m_treatNormal                    = Cl_Global.InstallationMode ? false : true;

            // Eventhandling
            CTRL_Schnellwechsler.Existent_Changed += new LabelBoolValue_Control.ExistentChangedHandler(Element_Existent_Changed);
            // All four toggles share one handler; it tells them apart by control Name.
            CTRL_Schwenkausleger.Existent_Changed += new LabelBoolValue_Control.ExistentChangedHandler(Element_Existent_Changed);
            CTRL_Stielverlängerung.Existent_Changed += new LabelBoolValue_Control.ExistentChangedHandler(Element_Existent_Changed);
            CTRL_Verstellausleger.Existent_Changed += new LabelBoolValue_Control.ExistentChangedHandler(Element_Existent_Changed);

            // Removing a delegate that is not subscribed does nothing. The Load handler adds
            // SetControlTexts, so label texts follow language changes only after the panel has
            // loaded.
            Cl_Global.SetLanguageDelegate -= new SetLanguage_delegate(SetControlTexts);

            Unwire();
        }

        /// <summary>
        /// Chains to the base constructor above for all control setup, then stores the request
        /// stack and the three working objects. Load later reads m_actualMachine and m_actualRover
        /// without null checks on several paths, so callers must pass the objects that match the
        /// current entity.
        /// </summary>
        public Cl_Panel_Baggereinstellungen(TFRM_BandeU_Buttons tfrm, Stack<string> tabsRequested,
                                            ref CL_Machine actualMachine,
                                            ref CL_Rover   actualRover,
                                            ref CL_Stab    actualStab)
           : this(tfrm)
        {
            m_tabsRequested = tabsRequested;
            m_actualMachine = actualMachine;
            m_actualRover   = actualRover;
            m_actualStab    = actualStab;
        }

        /// <summary>
        /// Disposes the designer container when it exists, then lets the base release the child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion



        #region ControBase overrides/implementation

        /// <summary>
        /// Only to be called on creation of the ChildControl !!!
        /// </summary>
        public void DefineDelegates()
        {
            // Multicast delegates run in subscription order, so OK runs OkButton_Click and then
            // CheckNewValues, and Cancel runs CancelButton_Click and then IgnoreNewValues.
            PerformNextDelegate += new DelegatePerformNext(OkButton_Click);
            PerformNextDelegateCancel += new DelegatePerformNext(CancelButton_Click);
            PerformNextDelegate += new DelegatePerformNext(CheckNewValues);
            PerformNextDelegateCancel += new DelegatePerformNext(IgnoreNewValues);
        }

        /// <summary>
        /// Removing new delegate instances works because delegates compare equal when target and
        /// method match. It removes the same four subscriptions DefineDelegates added; removing one
        /// that is missing does nothing.
        /// </summary>
        public void UndefineDelegates()
        {
            PerformNextDelegate -= new DelegatePerformNext(OkButton_Click);
            PerformNextDelegateCancel -= new DelegatePerformNext(CancelButton_Click);
            PerformNextDelegate -= new DelegatePerformNext(CheckNewValues);
            PerformNextDelegateCancel -= new DelegatePerformNext(IgnoreNewValues);
        }

        /// <summary>
        /// Rescales every direct child in proportion to the change since the previous size.
        /// Example: from 954×698 to 1908×698 the factor is (2.0, 1.0). Controls double in width and
        /// X position, while fonts use the smaller factor 1.0 and keep their size.
        /// </summary>
        private void Cl_Panel_Baggereinstellungen_SizeChanged(object sender, EventArgs e)
        {
            // In developer mode no rescaling happens, and m_currSize is not updated either.
            if (Cl_Global.DevMode) return;

            //Rescaling Functionality using Scale / Font
            Font neueFont;
            SizeF faktor = SizeF.Empty;

            faktor = new SizeF((float)this.Width / (float)m_currSize.Width,
                               (float)this.Height / (float)m_currSize.Height);

            // Using the smaller of the two factors keeps text from growing beyond the tighter
            // dimension.
            Font panelFont = new Font(this.Font.Name, this.Font.Size * (faktor.Width < faktor.Height ? faktor.Width : faktor.Height));

            foreach (Control ctrl in this.Controls)
            {
                // A font built only from name and size. Each direct child gets its own, computed
                // from its current size before its bounds are scaled.
                neueFont = new Font(ctrl.Font.Name, ctrl.Font.Size * (faktor.Width < faktor.Height ? faktor.Width : faktor.Height));

                // Control.Scale also scales the control's own children, but only the direct
                // children get a new font here.
                ctrl.Scale(faktor);
                ctrl.Font = neueFont;
            }
            this.Font = panelFont;

            // Later factors are relative to this size, so repeated resizes compound correctly
            // instead of scaling from the designer size each time.
            m_currSize = this.Size;
        }

        /// <summary>
        /// Runs when the panel is first shown. It decides between create and edit mode, loads the
        /// working objects, prepares the sensor list for the chosen mode and finally shows the
        /// buttons and labels.
        /// </summary>
        private void Cl_Panel_Baggereinstellungen_Load(object sender, EventArgs e)
        {
            // Texts come first so that the buttons show translated captions before anything else
            // runs.
            SetControlTexts();

            // Funkmodem/GRSM/Werkzeugerkennung zur Zeit noch nicht zu modifizieren
            BUT_Funkmodem.Enabled = false;
            BUT_GrsmModem.Enabled = false;
            BUT_Werkzeugerkennung.Enabled = false;

            // Subscribes for language changes, so SetControlTexts reruns whenever the global
            // language delegate fires.
            Cl_Global.SetLanguageDelegate += new SetLanguage_delegate(SetControlTexts);

            // Starts from blank labels; they are filled only once the mode and objects are known.
            ClearLabel();

            #region determine current entity
            // Maps the global machine type to a concrete entity. Bagger and Raupe look up the
            // machine's attribute type in dictMaschinentypEntity, which needs a non-null
            // m_actualMachine. Rover and RoverSimulator choose by the rover's simulator flag; for
            // example, a Rover with IsSimulator true becomes RoverSimulator. Any other value
            // leaves etype at None.
            m_actualEntity = Cl_Global.MachineType;
            GalvoNix_Data_Navi.eEntity etype = GalvoNix_Data_Navi.eEntity.None;
            switch (m_actualEntity)
            {
                case GalvoNix_Data_Navi.eEntity.Bagger:
                case GalvoNix_Data_Navi.eEntity.Raupe:
                    etype = GalvoNix_Data_Navi.dictMaschinentypEntity[m_actualMachine.Attributes.Typ];
                    break;
                case GalvoNix_Data_Navi.eEntity.Rover:
                case GalvoNix_Data_Navi.eEntity.RoverSimulator:
                    etype = m_actualRover.IsSimulator ? GalvoNix_Data_Navi.eEntity.RoverSimulator : GalvoNix_Data_Navi.eEntity.Rover;
                    break;
                default:
                    break;
            }
            m_actualEntity = etype;
            #endregion

            // A stack, even an empty one, takes the new-entry path; only a null stack means
            // editing the current entity.
            if (m_tabsRequested != null)
            {
                // The first request sets new-entry mode and names the tab to open; the stack
                // shrinks by one.
                if (m_tabsRequested.Count != 0)
                {
                    m_NeuerEintrag = true;
                    m_tabRequested = m_tabsRequested.Pop();
                    switch (m_tabRequested)
                    {
                        // Highlights the name button and opens the name editor directly. The
                        // return skips the rest of Load, including the final
                        // SetLabelButtons_Visible(true); the name editor has already hidden the
                        // buttons.
                        case "Maschinenname":
                            BUT_GeraeteName.BackColor = System.Drawing.Color.Gainsboro;
                            BUT_GeraeteName_Click(BUT_GeraeteName, e);
                            return;
                    }

                    // Refreshes labels for the new entry; it returns early while the entity's
                    // object is still null.
                    UpdateLabel(true);
                }

                // A second request is popped without examining its value. Its presence alone
                // builds a fresh Cl_Bagger with a standard set of Modbus sensors.
                if (m_tabsRequested.Count != 0)
                {
                    m_tabsRequested.Pop();
                    m_NeuerEintrag = true;
                    m_Bagger = new Cl_Bagger();

                    #region wdh auf Sensorebene (muss dort auch vorhanden sein)
                    // The Modbus container must exist before AdjustToNewAddressing runs and before
                    // sensors are added to it.
                    m_Bagger.Sensoren.Sensoren_Modbus = new CL_Sensor_Modbus_Container();
                    m_Bagger.Sensoren.AdjustToNewAddressing();
                    // Makes the new sensor set the global one, so code that reads
                    // Cl_Global.m_clAllSensoren sees it immediately.
                    Cl_Global.m_clAllSensoren = m_Bagger.Sensoren;

                    // Seven sensor types. Each gets its own sensor object with an empty
                    // angle-calibration container, added in the order listed.
                    List<eSensor> sensTypes = new List<eSensor>() {eSensor.IDW_VERLAENGERUNG,
                                                                   eSensor.IDW_VERSTELLAUSLEGER,
                                                                   eSensor.IDW_AUSGANG_SCHWENKE,
                                                                   eSensor.IDW_AUSGANG_AUSLEGER,
                                                                   eSensor.IDW_AUSGANG_STIEL,
                                                                   eSensor.IDW_CYL_STATUS,
                                                                   eSensor.IDW_VEL_AUSGAUNG };

                    foreach (eSensor sensType in sensTypes)
                    {
                        CL_Sensor_Modbus newSensor = new CL_Sensor_Modbus(sensType);
                        newSensor.CalibrationContainer = new Cl_AngleCalibrationContainer();
                        m_Bagger.Sensoren.Sensoren_Modbus.Sensoren.Add(newSensor);
                    }
                    #endregion
                    // Hands the same sensor set to the machine, so the global set and the
                    // machine's set are one object; this needs a non-null m_actualMachine.
                    m_actualMachine.Sensors.Sensoren = m_Bagger.Sensoren;

                    UpdateLabel(true);
                }
            }
            else
            {
                // Edit mode: UpdateLabel(false) reloads the working objects from the global
                // configuration before filling the labels.
                UpdateLabel(false);
            }

            //##############################################

            if (m_NeuerEintrag)
            {
                // A new entry starts at the name step, with type as the next step, and all four
                // features switched off.
                aktButton           = BUT_GeraeteName;
                nxtButton           = BUT_BaggerTyp;
                CTRL_Verstellausleger.Existent = false;
                CTRL_Schwenkausleger.Existent = false;
                CTRL_Schnellwechsler.Existent = false;
                CTRL_Stielverlängerung.Existent = false;
            }
            else
            {
                // Overwrites the entity computed above with the one stored in the machine user
                // configuration.
                m_actualEntity     = Cl_Global.MachineUserConfig.ActualEntity;
                // Only these five entities load the feature toggles from the machine's attributes;
                // any other entity keeps the toggles' designer defaults (all off).
                if ((m_actualEntity == GalvoNix_Data_Navi.eEntity.Bagger) ||
                    (m_actualEntity == GalvoNix_Data_Navi.eEntity.BaggerSimulator) ||
                    (m_actualEntity == GalvoNix_Data_Navi.eEntity.Hybrid) ||
                    (m_actualEntity == GalvoNix_Data_Navi.eEntity.SchiffsBaggerSimulator) ||
                    (m_actualEntity == GalvoNix_Data_Navi.eEntity.LaderaupeSimulator))
                {
                    CTRL_Verstellausleger.Existent = m_actualMachine.Attributes.Verstellausleger;
                    CTRL_Schwenkausleger.Existent = m_actualMachine.Attributes.Schwenkausleger;
                    CTRL_Schnellwechsler.Existent = m_actualMachine.Attributes.Schnellwechsler;
                    CTRL_Stielverlängerung.Existent = m_actualMachine.Attributes.Stielverlaengerung;

                    // Keeps the sensor list in line with the features. A machine flagged with
                    // Verstellausleger but lacking an IDW_VEL_AUSGAUNG sensor gets one added.
                    // Stielverlaengerung likewise ensures an IDW_AUSGANG_S_AUSLEG sensor. An
                    // existing sensor is never duplicated because each addition is guarded by a
                    // Find that returns null.
                    if (m_actualMachine.Sensors.Sensoren != null)
                    {
                        CL_Sensor_Modbus sensStiel = m_actualMachine.Sensors.Sensoren.Sensoren_Modbus.Sensoren.Find(o => o.SensorTyp == eSensor.IDW_VEL_AUSGAUNG);
                        if (m_actualMachine.Attributes.Verstellausleger && 
                            m_actualMachine.Sensors.Sensoren.Sensoren_Modbus.Sensoren.Find(o => o.SensorTyp == eSensor.IDW_VEL_AUSGAUNG) == null)
                        {
                            CL_Sensor_Modbus newSensor = new CL_Sensor_Modbus(eSensor.IDW_VEL_AUSGAUNG);
                            newSensor.CalibrationContainer = new Cl_AngleCalibrationContainer();
                            m_actualMachine.Sensors.Sensoren.Sensoren_Modbus.Sensoren.Add(newSensor);
                        }
                        CL_Sensor_Modbus sensAus = m_actualMachine.Sensors.Sensoren.Sensoren_Modbus.Sensoren.Find(o => o.SensorTyp == eSensor.IDW_AUSGANG_S_AUSLEG);
                        if (m_actualMachine.Attributes.Stielverlaengerung &&
                            m_actualMachine.Sensors.Sensoren.Sensoren_Modbus.Sensoren.Find(o => o.SensorTyp == eSensor.IDW_AUSGANG_S_AUSLEG) == null)
                        {
                            CL_Sensor_Modbus newSensor = new CL_Sensor_Modbus(eSensor.IDW_AUSGANG_S_AUSLEG);
                            newSensor.CalibrationContainer = new Cl_AngleCalibrationContainer();
                            m_actualMachine.Sensors.Sensoren.Sensoren_Modbus.Sensoren.Add(newSensor);
                        }

                    }
                }
            }

            // Shows the main view; SetLabelButtons_Visible also sets the cancel mode and the
            // per-entity visibility rules.
            SetLabelButtons_Visible(true);
        }

        /// <summary>
        /// Blanks the eight value labels; the name text box keeps its text.
        /// </summary>
        private void ClearLabel()
        {
            LBL_Sensoren.Text          = string.Empty;
            LBL_Baggerabmessungen.Text = string.Empty;
            LBL_BaggerTyp.Text         = string.Empty;
            LBL_Funkmodem.Text         = string.Empty;
            LBL_GeraeteName.Text       = string.Empty;
            LBL_GrsmModem.Text         = string.Empty;
            LBL_Werkzeugerkennung.Text = string.Empty;
            LBL_Gnss_Messung.Text      = string.Empty;
        }

        /// <summary>
        /// Fills the value labels from the working objects. In edit mode it sets the type, name and
        /// dimensions state. In new-entry mode it fills only the name, and only once the entity
        /// object exists. It assumes the matching object is non-null; the UpdateLabel(bool)
        /// overload is the guarded entry point.
        /// </summary>
        private void UpdateLabel()
        {
            LBL_Sensoren.Text = Cl_Global.m_clResources.Translate("Glossar_Kalibrieren", "kalibrieren");
            // Removing before adding keeps exactly one click subscription, however often
            // UpdateLabel runs.
            LBL_Sensoren.Click -= new EventHandler(LBL_Armsensoren_Click);
            LBL_Sensoren.Click += new EventHandler(LBL_Armsensoren_Click);

            if (!m_NeuerEintrag)
            {
                MaschinenTyp mt = MaschinenTyp.None;
                // Rovers always show "Definiert". Machines show "NULL" when no dimensions object
                // is attached.
                LBL_Baggerabmessungen.Text = "Definiert";
                if (m_actualEntity == GalvoNix_Data_Navi.eEntity.Rover)
                {
                    mt = MaschinenTyp.Rover;
                }
                else if (m_actualEntity == GalvoNix_Data_Navi.eEntity.RoverSimulator)
                {
                    mt = MaschinenTyp.RoverSimulator;
                }
                else
                {
                    mt = m_actualMachine.Attributes.Typ;
                    LBL_Baggerabmessungen.Text = (m_actualMachine.Dimensions != null) ? "Definiert" : "NULL";
                }

                try
                {
                    // An unmatched type does not throw: Find returns a default entry whose strings
                    // are null, which leaves the label blank. The catch only covers exceptions
                    // from the lookup itself.
                    TranslationEntry entry = translationTable.Find(o => o.mt.Equals(mt));
                    LBL_BaggerTyp.Text = GetMachineTypeSelectionStr(entry);
                }
                catch (Exception)
                {
                    LBL_BaggerTyp.Text = mt.ToString();
                }

                LBL_Funkmodem.Text = "";
                // The name comes from the rover for either rover type and from the machine
                // attributes for everything else. The text box and the label are kept identical.
                if ((mt == MaschinenTyp.RoverSimulator) || (mt == MaschinenTyp.Rover))
                {
                    LBL_GeraeteName.Text     = m_actualRover.Name;
                    TXT_Box_GeraeteName.Text = m_actualRover.Name;
                }
                else
                {
                    LBL_GeraeteName.Text     = m_actualMachine.Attributes.Name;
                    TXT_Box_GeraeteName.Text = m_actualMachine.Attributes.Name;
                }
            }
            else
            {
                // The new object's name is shown only after InitNewMachine or InitNewRover has
                // built it; before that the name label keeps whatever LISTBOX_Save_GeraeteName
                // wrote.
                if (newEntityCreated)
                {
                    if ((GalvoNix_Data_Navi.GeneralizedEntity[typeSelected] == GalvoNix_Data_Navi.eGeneralizedEntity.Bagger) ||
                        (GalvoNix_Data_Navi.GeneralizedEntity[typeSelected] == GalvoNix_Data_Navi.eGeneralizedEntity.Raupe))
                    {
                        LBL_GeraeteName.Text     = m_actualMachine.Attributes.Name;
                        TXT_Box_GeraeteName.Text = m_actualMachine.Attributes.Name;
                    }
                    else
                    {
                        LBL_GeraeteName.Text     = m_actualRover.Name;
                        TXT_Box_GeraeteName.Text = m_actualRover.Name;
                    }
                }
            }

            // These three labels are blanked on every refresh in both modes.
            LBL_GrsmModem.Text         = "";
            LBL_Werkzeugerkennung.Text = "";
            LBL_Gnss_Messung.Text      = "";
        }

        /// <summary>
        /// Guarded entry point for refreshing labels. With false it first clears the labels and
        /// reloads the working objects from the global configuration: Rover and Stab for rover
        /// entities, Machine otherwise. With true it returns early when the current entity needs an
        /// object that is still null. For example, a new entry whose entity is Bagger and whose
        /// m_actualMachine is null skips the refresh. Entities in neither list, such as None, pass
        /// the guard.
        /// </summary>
        private void UpdateLabel(bool newEntry)
        {
            if (!newEntry)
            {
                ClearLabel();
                if ((m_actualEntity == GalvoNix_Data_Navi.eEntity.Rover) ||
                    (m_actualEntity == GalvoNix_Data_Navi.eEntity.RoverSimulator))
                {
                    m_actualRover = Cl_Global.UserConfig.Rover;
                    m_actualStab  = Cl_Global.UserConfig.Stab;
                }
                else
                {
                    m_actualMachine = Cl_Global.MachineUserConfig.Machine;
                }
            }
            else
            {
                bool roverMissing = ((m_actualEntity == GalvoNix_Data_Navi.eEntity.Rover) ||
                                     (m_actualEntity == GalvoNix_Data_Navi.eEntity.RoverSimulator)) && (m_actualRover == null);
                bool machineMissing = ((m_actualEntity == GalvoNix_Data_Navi.eEntity.Bagger) ||
                                       (m_actualEntity == GalvoNix_Data_Navi.eEntity.Laderaupe) ||
                                       (m_actualEntity == GalvoNix_Data_Navi.eEntity.LaderaupeSimulator) ||
                                       (m_actualEntity == GalvoNix_Data_Navi.eEntity.Raupe) ||
                                       (m_actualEntity == GalvoNix_Data_Navi.eEntity.RaupeSimulator) ||
                                       (m_actualEntity == GalvoNix_Data_Navi.eEntity.BaggerSimulator) ||
                                       (m_actualEntity == GalvoNix_Data_Navi.eEntity.RadbaggerSimulator) ||
                                       (m_actualEntity == GalvoNix_Data_Navi.eEntity.SchiffsBaggerSimulator) ||
                                       (m_actualEntity == GalvoNix_Data_Navi.eEntity.Hybrid)) && (m_actualMachine == null);
                if (roverMissing || machineMissing)
                    return;
            }
            UpdateLabel();
        }

        /// <summary>
        /// Shows or hides the whole main view together. Several rules hold regardless of bVisible:
        /// the GNSS button is disabled on every call, the OK button stays visible, and the entity
        /// checks at the end can hide the feature panel and sensor row.
        /// </summary>
        private void SetLabelButtons_Visible(bool bVisible)
        {
            LBL_Sensoren.Visible           = bVisible;
            LBL_Baggerabmessungen.Visible  = bVisible;
            LBL_BaggerTyp.Visible          = bVisible;
            LBL_Funkmodem.Visible          = bVisible;
            TXT_Box_GeraeteName.Visible    = bVisible;
            LBL_GeraeteName.Visible        = bVisible;
            LBL_GrsmModem.Visible          = bVisible;
            LBL_Werkzeugerkennung.Visible  = bVisible;
            LBL_Gnss_Messung.Visible       = bVisible;
            BUT_Sensoren.Visible           = bVisible;
            BUT_Baggerabmessungen.Visible  = bVisible;
            BUT_BaggerTyp.Visible          = bVisible;
            BUT_Funkmodem.Visible          = bVisible;
            BUT_GeraeteName.Visible        = bVisible;
            BUT_GrsmModem.Visible          = bVisible;
            LBL_Baggermerkmale.Visible     = bVisible;
            BUT_Werkzeugerkennung.Visible  = bVisible;
            BUT_Gnss_Messung.Visible       = bVisible;
            BUT_Gnss_Messung.Enabled       = false;
            PNL_Merkmale.Visible           = bVisible;
            m_TFRM.OkButton.Visible        = true;

            // While the main view is shown, the host's cancel acts as "Back"; while a sub-editor
            // covers it, cancel acts as "Cancel".
            if (bVisible)
            {
                m_TFRM.SwitchCancelMode(CancelMode.Back);
                // Label and text box occupy nearly the same spot. In installation mode the
                // editable text box is visible and on top. Otherwise only the read-only label is
                // shown.
                if (Cl_Global.InstallationMode)
                {
                    LBL_GeraeteName.Visible     = true;
                    TXT_Box_GeraeteName.Visible = true;
                    TXT_Box_GeraeteName.BringToFront();
                }
                else
                {
                    TXT_Box_GeraeteName.Visible = false;
                    LBL_GeraeteName.BringToFront();
                }
            }
            else
            {
                m_TFRM.SwitchCancelMode(CancelMode.Cancel);
            }

            // Existing rovers have no machine features or arm sensors, so those rows are hidden.
            // During a new entry they stay visible whatever type is chosen.
            if (!m_NeuerEintrag &&
                ((m_actualEntity == GalvoNix_Data_Navi.eEntity.RoverSimulator) ||
                 (m_actualEntity == GalvoNix_Data_Navi.eEntity.Rover)))
            {
                LBL_Baggermerkmale.Visible = false;
                PNL_Merkmale.Visible       = false;
                BUT_Sensoren.Visible       = false;
                LBL_Sensoren.Visible       = false;
            }

            // Laderaupe entities hide the feature panel in both modes but keep the sensor row.
            if ((m_actualEntity == GalvoNix_Data_Navi.eEntity.LaderaupeSimulator) ||
                (m_actualEntity == GalvoNix_Data_Navi.eEntity.Laderaupe))
            {
                LBL_Baggermerkmale.Visible = false;
                PNL_Merkmale.Visible       = false;
            }
        }

        /// <summary>
        /// Clicking the sensor label opens the sensor configuration directly, modeless and owned by
        /// the host form. Unlike BUT_Sensoren_Click, it checks nothing first and does not restore
        /// the OK button text when the form closes.
        /// </summary>
        private void LBL_Armsensoren_Click(object sender, EventArgs e)
        {
            FRM_SensorConfig cfgFrm = new FRM_SensorConfig(false);
            cfgFrm.Owner = m_TFRM;
            cfgFrm.Show();
        }

        #region Maschinenname
        /// <summary>
        /// In edit mode a name that is already shown cannot be changed, so the click does nothing.
        /// Otherwise the main view is hidden and the list box is shown. In edit mode the list holds
        /// all known machine names, preselecting the workspace's. In new-entry mode it goes
        /// straight into adding a new item.
        /// </summary>
        private void BUT_GeraeteName_Click(object sender, EventArgs e)
        {
            if (!m_NeuerEintrag)
            {
                if (!string.IsNullOrEmpty(LBL_GeraeteName.Text)) return;
            }

            LISTBOX_Edit.SelectedString = string.Empty;
            m_Liste.Clear();
            SetLabelButtons_Visible(false);

            if (!m_NeuerEintrag)
            {
                if (m_AllObjekte != null)
                {
                    foreach (string aktWert in m_AllObjekte.Bagger.Keys)
                        m_Liste.Add(aktWert);
                }
                if (m_Workspace.Bagger != null)
                    LISTBOX_Edit.SetItems(m_Liste, m_Workspace.Bagger.Name);
                else
                    LISTBOX_Edit.SetItems(m_Liste);
            }
            else
            {
                LISTBOX_Edit.BUT_New_Click(sender, e);
            }

            // Navigation is rewired to the list box. The save and cancel handlers subscribed next
            // remove themselves and wire navigation back to this panel.
            m_IPrevControl.Unwire();
            m_IPrevControl.Wire_Next(LISTBOX_Edit);
            LISTBOX_Edit.PerformNextDelegate       += new DelegatePerformNext(LISTBOX_Save_GeraeteName);
            LISTBOX_Edit.PerformNextDelegateCancel += new DelegatePerformNext(LISTBOX_Cancel_GeraeteName);
            LISTBOX_Edit.Visible = true;
        }

        /// <summary>
        /// Switches the workspace to the selected machine. Measurement-complete handling is unwired
        /// from the old sensor set first and wired to the new one, so the measuring system never
        /// stays attached to two sensor sets. The selected text must be a key of
        /// m_AllObjekte.Bagger.
        /// </summary>
        private void LISTBOX_Edit_AfterSelect_GeraeteName(object sender, EventArgs e)
        {
            if (LISTBOX_Edit.SelectedString != string.Empty)
            {
                if (m_Workspace.Bagger != null)
                {
                    if (Cl_Global.m_clAllSensoren != null)
                        Cl_Global.m_clAllSensoren.UnwireMessungComplete(Cl_Global.m_clMesssystem);
                }
                m_Workspace.Bagger = m_AllObjekte.Bagger[LISTBOX_Edit.SelectedString];
                Cl_Global.m_clAllSensoren = m_Workspace.Bagger.Sensoren;
                if (Cl_Global.m_clAllSensoren != null)
                    Cl_Global.m_clAllSensoren.WireMessungComplete(Cl_Global.m_clMesssystem);
            }

            // One-shot: the handler removes itself so that a later list-box selection for another
            // field does not reach it.
            LISTBOX_Edit.AfterSelect -= new EventHandler(LISTBOX_Edit_AfterSelect_GeraeteName);
            LISTBOX_Edit.Visible = false;
            SetLabelButtons_Visible(true);
            UpdateLabel();
        }

        /// <summary>
        /// Unsubscribing first makes the handler run once per opening of the list. In edit mode it
        /// only shows that the name cannot be changed. In new-entry mode it records the name and,
        /// if a type is already known, builds the entity.
        /// </summary>
        private void LISTBOX_Save_GeraeteName()
        {
            LISTBOX_Edit.PerformNextDelegate       -= new DelegatePerformNext(LISTBOX_Save_GeraeteName);
            LISTBOX_Edit.PerformNextDelegateCancel -= new DelegatePerformNext(LISTBOX_Cancel_GeraeteName);

            if (!m_NeuerEintrag)
            {
                using (ObmenoMessageBox msgB =
                       new ObmenoMessageBox(MsgTitle.RECORD_ATTENTION, ButLayout.OK,
                           "\r\n\r\n  Maschinenname kann nicht geändert werden \r\n\r\n   Bitte neue Maschine anlegen!", new Point(0, 0), new Size(720, 560)))
                {
                    if (msgB.ShowDialog() == DialogResult.OK)
                    {
                        msgB.Dispose();
                        return;
                    }
                }
            }
            else
            {
                // Name and type may be entered in either order. If the type was saved first, the
                // entity is built now; otherwise LISTBOX_Save_BaggerTyp builds it once the type
                // arrives.
                nameSelected   = LISTBOX_Edit.CurSelection;
                nameDetermined = true;
                if (typeDetermined)
                {
                    if ((generalizedTypeSelected == GalvoNix_Data_Navi.eGeneralizedEntity.Bagger) ||
                        (generalizedTypeSelected == GalvoNix_Data_Navi.eGeneralizedEntity.Raupe))
                        InitNewMachine();
                    else
                        InitNewRover();
                }
                UpdateLabel(true);
            }

            LISTBOX_Edit.Visible     = false;
            // Setting the text fires TXT_Box_GeraeteName_TextChanged, which copies the name into
            // whichever of m_actualMachine and m_actualRover exist.
            TXT_Box_GeraeteName.Text = nameSelected;
            LBL_GeraeteName.Text     = nameSelected;
            m_IPrevControl.Unwire();
            m_IPrevControl.Wire_Next(this);
            SetLabelButtons_Visible(true);
        }

        /// <summary>
        /// Leaves the list without storing anything. UpdateLabel(m_NeuerEintrag) reloads from the
        /// global configuration in edit mode and uses the null guard in new-entry mode.
        /// </summary>
        private void LISTBOX_Cancel_GeraeteName()
        {
            LISTBOX_Edit.PerformNextDelegate       -= new DelegatePerformNext(LISTBOX_Save_GeraeteName);
            LISTBOX_Edit.PerformNextDelegateCancel -= new DelegatePerformNext(LISTBOX_Cancel_GeraeteName);

            LISTBOX_Edit.Visible = false;
            m_IPrevControl.Unwire();
            m_IPrevControl.Wire_Next(this);
            SetLabelButtons_Visible(true);
            UpdateLabel(m_NeuerEintrag);
        }
        #endregion

        #region Maschinentyp
        /// <summary>
        /// Opens the fixed list of machine types with the current type preselected. The new,
        /// details and delete buttons are hidden because this list cannot be edited. The
        /// preselection defaults to the Kettenbagger text.
        /// </summary>
        private void BUT_BaggerTyp_Click(object sender, EventArgs e)
        {
            LISTBOX_Edit.SelectedString        = string.Empty;
            LISTBOX_Edit.But_Neu_Visible       = false;
            LISTBOX_Edit.DetailsButton.Visible = false;
            LISTBOX_Edit.DelButton.Visible     = false;
            m_Liste.Clear();
            SetLabelButtons_Visible(false);
            m_TFRM.OkButton.Visible = true;

            string selection = Cl_Global.m_clResources.Translate("Glossar_Kettenbagger", "Kettenbagger");
            if (!m_NeuerEintrag)
            {
                // Only a generalized Bagger reads the machine's attribute type; any other kind
                // takes the else branch, which picks between the two rover texts from the global
                // rover's simulator flag.
                if (GalvoNix_Data_Navi.GeneralizedEntity[Cl_Global.MachineType] == GalvoNix_Data_Navi.eGeneralizedEntity.Bagger)
                {
                    switch (Cl_Global.MachineUserConfig.Machine.Attributes.Typ)
                    {
                        case MaschinenTyp.BaggerSimulator:
                            selection = Cl_Global.m_clResources.Translate("Glossar_BaggerSimulator", "BaggerSimulator");
                            break;
                        case MaschinenTyp.HybridBagger:
                            selection = Cl_Global.m_clResources.Translate("Glossar_HybridBagger", "HybridBagger");
                            break;
                        case MaschinenTyp.Kettenbagger:
                            selection = Cl_Global.m_clResources.Translate("Glossar_Kettenbagger", "Kettenbagger");
                            break;
                        case MaschinenTyp.Mäher:
                            selection = Cl_Global.m_clResources.Translate("Glossar_Maeher", "Mäher");
                            break;
                        case MaschinenTyp.MäherSimulator:
                            selection = Cl_Global.m_clResources.Translate("Glossar_MaeherSimulator", "MäherSimulator");
                            break;
                        case MaschinenTyp.Radbagger:
                            selection = Cl_Global.m_clResources.Translate("Glossar_Radbagger", "Radbagger");
                            break;
                        case MaschinenTyp.RadbaggerSimulator:
                            selection = Cl_Global.m_clResources.Translate("Glossar_RadbaggerSimulator", "RadbaggerSimulator");
                            break;
                        case MaschinenTyp.Raupe:
                            selection = Cl_Global.m_clResources.Translate("Glossar_Raupe", "Raupe");
                            break;
                        case MaschinenTyp.RaupeSimulator:
                            selection = Cl_Global.m_clResources.Translate("Glossar_Raupesimulator", "RaupeSimulator");
                            break;
                        case MaschinenTyp.RaupeAutomatisiert:
                            selection = Cl_Global.m_clResources.Translate("Glossar_RaupeAutomatisiert", "RaupeAutomatisiert");
                            break;
                        case MaschinenTyp.Lader:
                            selection = Cl_Global.m_clResources.Translate("Glossar_Laderaupe", "Laderaupe");
                            break;
                        case MaschinenTyp.LaderSimulator:
                            selection = Cl_Global.m_clResources.Translate("Glossar_Laderaupesimulator", "LaderaupeSimulator");
                            break;
                        case MaschinenTyp.Schiffsbagger:
                            selection = Cl_Global.m_clResources.Translate("Glossar_Schiffsbagger", "Schiffsbagger");
                            break;
                        case MaschinenTyp.SchiffsbaggerSimulator:
                            selection = Cl_Global.m_clResources.Translate("Glossar_Schiffsbaggersimulator", "SchiffsbaggerSimulator");
                            break;
                    }
                }
                else
                {
                    selection = Cl_Global.UserConfig.Rover.IsSimulator
                                ? Cl_Global.m_clResources.Translate("Glossar_Roversimulator", "RoverSimulator")
                                : Cl_Global.m_clResources.Translate("Glossar_Rover", "Rover");
                }
            }
            else if (typeDetermined)
            {
                // For a new entry whose type is already chosen, the preselection follows
                // m_actualEntity; an unlisted entity falls back to Kettenbagger.
                switch (m_actualEntity)
                {
                    case GalvoNix_Data_Navi.eEntity.BaggerSimulator:
                        selection = Cl_Global.m_clResources.Translate("Glossar_BaggerSimulator", "BaggerSimulator");
                        break;
                    case GalvoNix_Data_Navi.eEntity.Hybrid:
                        selection = Cl_Global.m_clResources.Translate("Glossar_Hybridbagger", "HybridBagger");
                        break;
                    case GalvoNix_Data_Navi.eEntity.Kettenbagger:
                        selection = Cl_Global.m_clResources.Translate("Glossar_Kettenbagger", "Kettenbagger");
                        break;
                    case GalvoNix_Data_Navi.eEntity.Maeher:
                        selection = Cl_Global.m_clResources.Translate("Glossar_Maeher", "Mäher");
                        break;
                    case GalvoNix_Data_Navi.eEntity.MaeherSimulator:
                        selection = Cl_Global.m_clResources.Translate("Glossar_MaeherSimulator", "MäherSimulator");
                        break;
                    case GalvoNix_Data_Navi.eEntity.Radbagger:
                        selection = Cl_Global.m_clResources.Translate("Glossar_Radbagger", "Radbagger");
                        break;
                    case GalvoNix_Data_Navi.eEntity.RadbaggerSimulator:
                        selection = Cl_Global.m_clResources.Translate("Glossar_RadbaggerSimulator", "RadbaggerSimulator");
                        break;
                    case GalvoNix_Data_Navi.eEntity.Raupe:
                        selection = Cl_Global.m_clResources.Translate("Glossar_Raupe", "Raupe");
                        break;
                    case GalvoNix_Data_Navi.eEntity.RaupeSimulator:
                        selection = Cl_Global.m_clResources.Translate("Glossar_Raupesimulator", "RaupeSimulator");
                        break;
                    case GalvoNix_Data_Navi.eEntity.RaupeAutomatisiert:
                        selection = Cl_Global.m_clResources.Translate("Glossar_RaupeAutomatisiert", "RaupeAutomatisiert");
                        break;
                    case GalvoNix_Data_Navi.eEntity.Laderaupe:
                        selection = Cl_Global.m_clResources.Translate("Glossar_Laderaupe", "Laderaupe");
                        break;
                    case GalvoNix_Data_Navi.eEntity.LaderaupeSimulator:
                        selection = Cl_Global.m_clResources.Translate("Glossar_LaderaupeSimulator", "LaderaupeSimulator");
                        break;
                    case GalvoNix_Data_Navi.eEntity.SchiffsBagger:
                        selection = Cl_Global.m_clResources.Translate("Glossar_Schiffsbagger", "Schiffsbagger");
                        break;
                    case GalvoNix_Data_Navi.eEntity.SchiffsBaggerSimulator:
                        selection = Cl_Global.m_clResources.Translate("Glossar_Schiffsbaggersimulator", "SchiffsbaggerSimulator");
                        break;
                    default:
                        selection = Cl_Global.m_clResources.Translate("Glossar_Kettenbagger", "Kettenbagger");
                        break;
                }
            }

            // Sixteen translated type names; selection is preselected when it matches one of them.
            // The chosen text is later turned back into a type by GetMachineType, so each text
            // here has to equal the translationTable entry for the same type in the current
            // language.
            LISTBOX_Edit.SetItems(new List<string>(new string[] {
                Cl_Global.m_clResources.Translate("Glossar_Radbagger", "Radbagger"),
                Cl_Global.m_clResources.Translate("Glossar_Raupe", "Raupe"),
                Cl_Global.m_clResources.Translate("Glossar_Laderaupe", "Laderaupe"),
                Cl_Global.m_clResources.Translate("Glossar_LaderaupeSimulator", "LaderaupeSimulator"),
                Cl_Global.m_clResources.Translate("Glossar_Kettenbagger", "Kettenbagger"),
                Cl_Global.m_clResources.Translate("Glossar_Schiffsbagger", "Schiffsbagger"),
                Cl_Global.m_clResources.Translate("Glossar_Maeher", "Mäher"),
                Cl_Global.m_clResources.Translate("Glossar_Rover", "Rover"),
                Cl_Global.m_clResources.Translate("Glossar_MaeherSimulator", "MäherSimulator"),
                Cl_Global.m_clResources.Translate("Glossar_BaggerSimulator", "BaggerSimulator"),
                Cl_Global.m_clResources.Translate("Glossar_RadbaggerSimulator", "RadbaggerSimulator"),
                Cl_Global.m_clResources.Translate("Glossar_Roversimulator", "RoverSimulator"),
                Cl_Global.m_clResources.Translate("Glossar_Schiffsbaggersimulator", "SchiffsbaggerSimulator"),
                Cl_Global.m_clResources.Translate("Glossar_Raupesimulator", "RaupeSimulator"),
                Cl_Global.m_clResources.Translate("Glossar_RaupeAutomatisiert", "RaupeAutomatisiert"),
                Cl_Global.m_clResources.Translate("Glossar_Hybridbagger", "HybridBagger") }), selection);

            m_IPrevControl.Wire_Next(LISTBOX_Edit);
            // These handlers remove themselves, so each opening of the list reacts to exactly one
            // save or cancel.
            LISTBOX_Edit.PerformNextDelegate       += new DelegatePerformNext(LISTBOX_Save_BaggerTyp);
            LISTBOX_Edit.PerformNextDelegateCancel += new DelegatePerformNext(LISTBOX_Cancel_BaggerTyp);
            LISTBOX_Edit.Visible = true;
        }

        /// <summary>
        /// In edit mode a machine cannot become a rover and a rover cannot become a machine; a real
        /// change is logged. In new-entry mode the text is mapped to type, entity and generalized
        /// kind, and the entity is built if the name is already known.
        /// </summary>
        private void LISTBOX_Save_BaggerTyp()
        {
            LISTBOX_Edit.PerformNextDelegate       -= new DelegatePerformNext(LISTBOX_Save_BaggerTyp);
            LISTBOX_Edit.PerformNextDelegateCancel -= new DelegatePerformNext(LISTBOX_Cancel_BaggerTyp);

            if (!m_NeuerEintrag)
            {
                if (LISTBOX_Edit.SelectedString != string.Empty)
                {
                    // An empty selection skips every change but still falls through to
                    // UpdateLabel(false) and the tail below.
                    MaschinenTyp newType = GetMachineType(LISTBOX_Edit.SelectedString);
                    if ((GalvoNix_Data_Navi.GeneralizedEntity[Cl_Global.MachineUserConfig.ActualEntity] == GalvoNix_Data_Navi.eGeneralizedEntity.Bagger) ||
                        (GalvoNix_Data_Navi.GeneralizedEntity[Cl_Global.MachineUserConfig.ActualEntity] == GalvoNix_Data_Navi.eGeneralizedEntity.Raupe))
                    {
                        MaschinenTyp oldType = m_actualMachine.Attributes.Typ;
                        // Crossing between machine and rover kinds is refused with a message.
                        // Pressing OK in it returns at once.
                        if ((newType == MaschinenTyp.Rover) || (newType == MaschinenTyp.RoverSimulator))
                        {
                            using (ObmenoMessageBox msgB =
                                   new ObmenoMessageBox(MsgTitle.RECORD_ATTENTION, ButLayout.OK,
                                       "\r\nein BaggerTyp lässt sich nicht in einen RoverTyp ändern!\r\n", new Point(0, 0), new Size(720, 560)))
                            {
                                if (msgB.ShowDialog() == DialogResult.OK)
                                {
                                    msgB.Dispose();
                                    return;
                                }
                            }
                        }
                        // Example: Radbagger to Kettenbagger appends "Machine type  changed from :
                        // Radbagger to: Kettenbagger" and sets AnythingChanged. Re-selecting the
                        // same type logs nothing.
                        if (!oldType.Equals(newType))
                        {
                            AnythingChanged = true;
                            ChangeLogText += "Machine type  changed from : " + oldType.ToString() + " to: " + newType.ToString() + "                \r\n";
                        }
                        // The entity follows the new type, so visibility and the dimension guards
                        // use the new kind from here on.
                        m_actualEntity = GalvoNix_Data_Navi.dictMaschinentypEntity[newType];
                        m_actualMachine.Attributes.Typ = newType;
                    }
                    else
                    {
                        if ((newType != MaschinenTyp.RoverSimulator) && (newType != MaschinenTyp.Rover))
                        {
                            using (ObmenoMessageBox msgB =
                                   new ObmenoMessageBox(MsgTitle.RECORD_ATTENTION, ButLayout.OK,
                                       "\r\nein RoverTyp lässt sich nicht in einen BaggerTyp ändern!\r\n", new Point(0, 0), new Size(720, 560)))
                            {
                                if (msgB.ShowDialog() == DialogResult.OK)
                                {
                                    msgB.Dispose();
                                    return;
                                }
                            }
                        }
                        // Example: a non-simulator rover set to RoverSimulator gets IsSimulator
                        // true, logs "from : False to: True", and m_actualEntity becomes
                        // RoverSimulator.
                        bool oldSimulator = m_actualRover.IsSimulator;
                        m_actualRover.IsSimulator = GetMachineType(LISTBOX_Edit.SelectedString) == MaschinenTyp.RoverSimulator;
                        if (oldSimulator != m_actualRover.IsSimulator)
                        {
                            AnythingChanged = true;
                            ChangeLogText += "Rover is simulator changed from : " + oldSimulator.ToString() + " to: " + m_actualRover.IsSimulator.ToString() + "                \r\n";
                        }
                        m_actualEntity = m_actualRover.IsSimulator ? GalvoNix_Data_Navi.eEntity.RoverSimulator : GalvoNix_Data_Navi.eEntity.Rover;
                    }
                }
                UpdateLabel(false);
            }
            else
            {
                // Example: the Raupe text maps to MaschinenTyp.Raupe, then to its entity through
                // dictMaschinentypEntity, then to that entity's generalized kind. A Bagger or
                // Raupe kind builds a machine once the name is known; any other kind builds a
                // rover.
                GalvoNix_Data_Navi.eGeneralizedEntity generalized =
                    GalvoNix_Data_Navi.GeneralizedEntity[GalvoNix_Data_Navi.dictMaschinentypEntity[GetMachineType(LISTBOX_Edit.SelectedString)]];

                mtypSelected            = GetMachineType(LISTBOX_Edit.SelectedString);
                typeSelected            = GalvoNix_Data_Navi.dictMaschinentypEntity[mtypSelected];
                generalizedTypeSelected = GalvoNix_Data_Navi.GeneralizedEntity[typeSelected];
                // Marks the type as known, so a later name save triggers the build instead.
                typeDetermined          = true;

                if ((generalized == GalvoNix_Data_Navi.eGeneralizedEntity.Bagger) ||
                    (generalized == GalvoNix_Data_Navi.eGeneralizedEntity.Raupe))
                {
                    if (nameDetermined) InitNewMachine();
                }
                else
                {
                    if (nameDetermined) InitNewRover();
                }

                try
                {
                    // Shows the chosen type in the current language right away, before UpdateLabel
                    // runs.
                    TranslationEntry entry = translationTable.Find(o => o.mt.Equals(mtypSelected));
                    LBL_BaggerTyp.Text = GetMachineTypeSelectionStr(entry);
                }
                catch (Exception)
                {
                    LBL_BaggerTyp.Text = mtypSelected.ToString();
                }
                UpdateLabel(true);
            }

            LISTBOX_Edit.Visible = false;
            m_IPrevControl.Unwire();
            m_IPrevControl.Wire_Next(this);
            SetLabelButtons_Visible(true);
        }

        /// <summary>
        /// Leaves the type list without changes, restores navigation to this panel and refreshes
        /// labels for the current mode.
        /// </summary>
        private void LISTBOX_Cancel_BaggerTyp()
        {
            LISTBOX_Edit.PerformNextDelegate       -= new DelegatePerformNext(LISTBOX_Save_BaggerTyp);
            LISTBOX_Edit.PerformNextDelegateCancel -= new DelegatePerformNext(LISTBOX_Cancel_BaggerTyp);

            LISTBOX_Edit.Visible = false;
            SetLabelButtons_Visible(true);
            m_IPrevControl.Unwire();
            m_IPrevControl.Wire_Next(this);
            UpdateLabel(m_NeuerEintrag);
        }
        #endregion

        #region Werkzeugerkennung
        /// <summary>
        /// Same list pattern as the name editor, for tool-detection types. In edit mode the known
        /// types are listed with the workspace machine's type preselected; a new entry starts from
        /// an empty list where the user types a value. The button is disabled in Load.
        /// </summary>
        private void BUT_Werkzeugerkennung_Click(object sender, EventArgs e)
        {
            LISTBOX_Edit.SelectedString = string.Empty;
            m_Liste.Clear();
            SetLabelButtons_Visible(false);

            if (!m_NeuerEintrag)
            {
                if (m_AllObjekte != null)
                {
                    foreach (string aktWert in m_AllObjekte.WerkzeugerkennungsTypen.Keys)
                        m_Liste.Add(aktWert);
                }
                if (m_Workspace.Bagger != null)
                    LISTBOX_Edit.SetItems(m_Liste, m_Workspace.Bagger.WerkzeugerkennungTyp.Name);
                else
                    LISTBOX_Edit.SetItems(m_Liste);
            }
            else
            {
                LISTBOX_Edit.SetItems(new List<string>());
            }

            m_IPrevControl.Wire_Next(LISTBOX_Edit);
            LISTBOX_Edit.PerformNextDelegate       += new DelegatePerformNext(LISTBOX_Save_Werkzeugerkennung);
            LISTBOX_Edit.PerformNextDelegateCancel += new DelegatePerformNext(LISTBOX_Cancel_Werkzeugerkennung);
            LISTBOX_Edit.Visible = true;
        }

        /// <summary>
        /// Any list item not yet known is registered as a new tool-detection type before the
        /// selection is applied. A type typed into the list therefore exists in m_AllObjekte before
        /// it is assigned to the workspace machine.
        /// </summary>
        private void LISTBOX_Edit_AfterSelect_Werkzeugerkennung(object sender, EventArgs e)
        {
            foreach (string item in LISTBOX_Edit.Items)
            {
                if (!m_AllObjekte.WerkzeugerkennungsTypen.ContainsKey(item))
                    m_AllObjekte.WerkzeugerkennungsTypen.Add(item, new Cl_WerkzeugerkennungTyp(item));
            }
            if (LISTBOX_Edit.SelectedString != string.Empty)
            {
                m_Workspace.Bagger.WerkzeugerkennungTyp = m_AllObjekte.WerkzeugerkennungsTypen[LISTBOX_Edit.SelectedString];
            }

            LISTBOX_Edit.AfterSelect -= new EventHandler(LISTBOX_Edit_AfterSelect_Werkzeugerkennung);
            LISTBOX_Edit.Visible = false;
            SetLabelButtons_Visible(true);
            UpdateLabel();
        }

        /// <summary>
        /// Edit mode registers new items and assigns the selection as in the select handler.
        /// New-entry mode writes the current text into the name of m_Bagger's tool-detection type,
        /// which requires m_Bagger and that type object to exist.
        /// </summary>
        private void LISTBOX_Save_Werkzeugerkennung()
        {
            LISTBOX_Edit.PerformNextDelegate       -= new DelegatePerformNext(LISTBOX_Save_Werkzeugerkennung);
            LISTBOX_Edit.PerformNextDelegateCancel -= new DelegatePerformNext(LISTBOX_Cancel_Werkzeugerkennung);

            if (!m_NeuerEintrag)
            {
                foreach (string item in LISTBOX_Edit.Items)
                {
                    if (!m_AllObjekte.WerkzeugerkennungsTypen.ContainsKey(item))
                        m_AllObjekte.WerkzeugerkennungsTypen.Add(item, new Cl_WerkzeugerkennungTyp(item));
                }
                if (LISTBOX_Edit.SelectedString != string.Empty)
                {
                    m_Workspace.Bagger.WerkzeugerkennungTyp = m_AllObjekte.WerkzeugerkennungsTypen[LISTBOX_Edit.SelectedString];
                }
                UpdateLabel(false);
            }
            else
            {
                m_Bagger.WerkzeugerkennungTyp.Name = LISTBOX_Edit.CurSelection;
                UpdateLabel(true);
            }

            LISTBOX_Edit.Visible = false;
            m_IPrevControl.Unwire();
            SetLabelButtons_Visible(true);
        }

        /// <summary>
        /// Closes the list without changes and refreshes labels for the current mode.
        /// </summary>
        private void LISTBOX_Cancel_Werkzeugerkennung()
        {
            LISTBOX_Edit.PerformNextDelegate       -= new DelegatePerformNext(LISTBOX_Save_Werkzeugerkennung);
            LISTBOX_Edit.PerformNextDelegateCancel -= new DelegatePerformNext(LISTBOX_Cancel_Werkzeugerkennung);

            LISTBOX_Edit.Visible = false;
            m_IPrevControl.Unwire();
            SetLabelButtons_Visible(true);
            UpdateLabel(m_NeuerEintrag);
        }
        #endregion

        #region Funkmodem
        /// <summary>
        /// Same list pattern as tool detection, for radio-modem types; the button is disabled in
        /// Load.
        /// </summary>
        private void BUT_Funkmodem_Click(object sender, EventArgs e)
        {
            LISTBOX_Edit.SelectedString = string.Empty;
            m_Liste.Clear();
            SetLabelButtons_Visible(false);

            if (!m_NeuerEintrag)
            {
                if (m_AllObjekte != null)
                {
                    foreach (string aktWert in m_AllObjekte.FunkmodemTypen.Keys)
                        m_Liste.Add(aktWert);
                }
                if (m_Workspace.Bagger != null)
                    LISTBOX_Edit.SetItems(m_Liste, m_Workspace.Bagger.FunkmodemTyp.Name);
                else
                    LISTBOX_Edit.SetItems(m_Liste);
            }
            else
            {
                LISTBOX_Edit.SetItems(new List<string>());
            }

            m_IPrevControl.Wire_Next(LISTBOX_Edit);
            LISTBOX_Edit.PerformNextDelegate       += new DelegatePerformNext(LISTBOX_Save_Funkmodem);
            LISTBOX_Edit.PerformNextDelegateCancel += new DelegatePerformNext(LISTBOX_Cancel_Funkmodem);
            LISTBOX_Edit.Visible = true;
        }

        /// <summary>
        /// Registers unknown radio-modem names before assigning the selection to the workspace
        /// machine.
        /// </summary>
        private void LISTBOX_Edit_AfterSelect_Funkmodem(object sender, EventArgs e)
        {
            foreach (string item in LISTBOX_Edit.Items)
            {
                if (!m_AllObjekte.FunkmodemTypen.ContainsKey(item))
                    m_AllObjekte.FunkmodemTypen.Add(item, new Cl_FunkmodemTyp(item));
            }
            if (LISTBOX_Edit.SelectedString != string.Empty)
            {
                m_Workspace.Bagger.FunkmodemTyp = m_AllObjekte.FunkmodemTypen[LISTBOX_Edit.SelectedString];
            }

            LISTBOX_Edit.AfterSelect -= new EventHandler(LISTBOX_Edit_AfterSelect_Funkmodem);
            LISTBOX_Edit.Visible = false;
            SetLabelButtons_Visible(true);
            UpdateLabel();
        }

        /// <summary>
        /// Edit mode registers items and assigns the selected type. New-entry mode renames
        /// m_Bagger's radio-modem type to the current text.
        /// </summary>
        private void LISTBOX_Save_Funkmodem()
        {
            LISTBOX_Edit.PerformNextDelegate       -= new DelegatePerformNext(LISTBOX_Save_Funkmodem);
            LISTBOX_Edit.PerformNextDelegateCancel -= new DelegatePerformNext(LISTBOX_Cancel_Funkmodem);

            if (!m_NeuerEintrag)
            {
                foreach (string item in LISTBOX_Edit.Items)
                {
                    if (!m_AllObjekte.FunkmodemTypen.ContainsKey(item))
                        m_AllObjekte.FunkmodemTypen.Add(item, new Cl_FunkmodemTyp(item));
                }
                if (LISTBOX_Edit.SelectedString != string.Empty)
                {
                    m_Workspace.Bagger.FunkmodemTyp = m_AllObjekte.FunkmodemTypen[LISTBOX_Edit.SelectedString];
                }
                UpdateLabel(false);
            }
            else
            {
                m_Bagger.FunkmodemTyp.Name = LISTBOX_Edit.CurSelection;
                UpdateLabel(true);
            }

            LISTBOX_Edit.Visible = false;
            m_IPrevControl.Unwire();
            SetLabelButtons_Visible(true);
        }

        /// <summary>
        /// Closes the list; the if/else passes the same value as UpdateLabel(m_NeuerEintrag).
        /// </summary>
        private void LISTBOX_Cancel_Funkmodem()
        {
            LISTBOX_Edit.PerformNextDelegate       -= new DelegatePerformNext(LISTBOX_Save_Funkmodem);
            LISTBOX_Edit.PerformNextDelegateCancel -= new DelegatePerformNext(LISTBOX_Cancel_Funkmodem);

            LISTBOX_Edit.Visible = false;
            SetLabelButtons_Visible(true);
            m_IPrevControl.Unwire();
            if (!m_NeuerEintrag)
            {
                UpdateLabel(false);
            }
            else
            {
                UpdateLabel(true);
            }
        }
        #endregion

        #region GRSM Modem
        /// <summary>
        /// Same list pattern for GRSM modem types; the button is disabled in Load.
        /// </summary>
        private void BUT_GrsmModem_Click(object sender, EventArgs e)
        {
            m_Liste.Clear();
            SetLabelButtons_Visible(false);

            if (!m_NeuerEintrag)
            {
                if (m_AllObjekte != null)
                {
                    foreach (string aktWert in m_AllObjekte.GrsmModemTypen.Keys)
                        m_Liste.Add(aktWert);
                }
                if (m_Workspace.Bagger != null)
                    LISTBOX_Edit.SetItems(m_Liste, m_Workspace.Bagger.GRSMmodemTyp.Name);
                else
                    LISTBOX_Edit.SetItems(m_Liste);
            }
            else
            {
                LISTBOX_Edit.SetItems(new List<string>());
            }

            m_IPrevControl.Wire_Next(LISTBOX_Edit);
            LISTBOX_Edit.PerformNextDelegate       += new DelegatePerformNext(LISTBOX_Save_GrsmModem);
            LISTBOX_Edit.PerformNextDelegateCancel += new DelegatePerformNext(LISTBOX_Cancel_GrsmModem);
            LISTBOX_Edit.Visible = true;
        }

        /// <summary>
        /// Registers unknown GRSM modem names before assigning the selection.
        /// </summary>
        private void LISTBOX_Edit_AfterSelect_GrsmModem(object sender, EventArgs e)
        {
            foreach (string item in LISTBOX_Edit.Items)
            {
                if (!m_AllObjekte.GrsmModemTypen.ContainsKey(item))
                    m_AllObjekte.GrsmModemTypen.Add(item, new Cl_GRSMmodemTyp(item));
            }
            if (LISTBOX_Edit.SelectedString != string.Empty)
            {
                m_Workspace.Bagger.GRSMmodemTyp = m_AllObjekte.GrsmModemTypen[LISTBOX_Edit.SelectedString];
            }

            LISTBOX_Edit.AfterSelect -= new EventHandler(LISTBOX_Edit_AfterSelect_GrsmModem);
            LISTBOX_Edit.Visible = false;
            SetLabelButtons_Visible(true);
            UpdateLabel();
        }

        /// <summary>
        /// Edit mode registers items and assigns the selected type. New-entry mode renames
        /// m_Bagger's GRSM modem type to the current text.
        /// </summary>
        private void LISTBOX_Save_GrsmModem()
        {
            LISTBOX_Edit.PerformNextDelegate       -= new DelegatePerformNext(LISTBOX_Save_GrsmModem);
            LISTBOX_Edit.PerformNextDelegateCancel -= new DelegatePerformNext(LISTBOX_Cancel_GrsmModem);

            if (!m_NeuerEintrag)
            {
                foreach (string item in LISTBOX_Edit.Items)
                {
                    if (!m_AllObjekte.GrsmModemTypen.ContainsKey(item))
                        m_AllObjekte.GrsmModemTypen.Add(item, new Cl_GRSMmodemTyp(item));
                }
                if (LISTBOX_Edit.SelectedString != string.Empty)
                {
                    m_Workspace.Bagger.GRSMmodemTyp = m_AllObjekte.GrsmModemTypen[LISTBOX_Edit.SelectedString];
                }
                UpdateLabel(false);
            }
            else
            {
                m_Bagger.GRSMmodemTyp.Name = LISTBOX_Edit.CurSelection;
                UpdateLabel(true);
            }

            LISTBOX_Edit.Visible = false;
            m_IPrevControl.Unwire();
            SetLabelButtons_Visible(true);
        }

        /// <summary>
        /// Closes the list and refreshes labels for the current mode.
        /// </summary>
        private void LISTBOX_Cancel_GrsmModem()
        {
            LISTBOX_Edit.PerformNextDelegate       -= new DelegatePerformNext(LISTBOX_Save_GrsmModem);
            LISTBOX_Edit.PerformNextDelegateCancel -= new DelegatePerformNext(LISTBOX_Cancel_GrsmModem);

            LISTBOX_Edit.Visible = false;
            m_IPrevControl.Unwire();
            SetLabelButtons_Visible(true);
            UpdateLabel(m_NeuerEintrag);
        }
        #endregion

        #region Verstellausleger
        private void BUT_Verstellausleger_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// "Ja" sets the flag and any other text clears it; an empty selection leaves it unchanged.
        /// The new-item button hidden by other editors is made visible again.
        /// </summary>
        private void LISTBOX_Edit_AfterSelect_Verstellausleger(object sender, EventArgs e)
        {
            LISTBOX_Edit.But_Neu_Visible = true;
            if (LISTBOX_Edit.SelectedString != string.Empty)
            {
                Cl_Global.MachineUserConfig.Machine.Attributes.Verstellausleger = LISTBOX_Edit.SelectedString == "Ja";
            }

            LISTBOX_Edit.AfterSelect -= new EventHandler(LISTBOX_Edit_AfterSelect_Verstellausleger);
            LISTBOX_Edit.Visible = false;
            SetLabelButtons_Visible(true);
            UpdateLabel();
        }

        /// <summary>
        /// Edit mode writes to the machine in the global user configuration and logs a real change.
        /// New-entry mode writes to m_actualMachine using the current text, where "Ja" means true.
        /// </summary>
        private void LISTBOX_Save_Verstellausleger()
        {
            LISTBOX_Edit.PerformNextDelegate       -= new DelegatePerformNext(LISTBOX_Save_Verstellausleger);
            LISTBOX_Edit.PerformNextDelegateCancel -= new DelegatePerformNext(LISTBOX_Cancel_Verstellausleger);

            if (!m_NeuerEintrag)
            {
                if (LISTBOX_Edit.SelectedString != string.Empty)
                {
                    bool oldValue = Cl_Global.MachineUserConfig.Machine.Attributes.Verstellausleger;
                    Cl_Global.MachineUserConfig.Machine.Attributes.Verstellausleger = LISTBOX_Edit.SelectedString == "Ja";
                    if (!oldValue.Equals(Cl_Global.MachineUserConfig.Machine.Attributes.Verstellausleger))
                    {
                        AnythingChanged = true;
                        ChangeLogText += "Attribut Verstellausleger changed from : " + oldValue.ToString() + " to: " + Cl_Global.MachineUserConfig.Machine.Attributes.Verstellausleger.ToString() + "                \r\n";
                    }
                    UpdateLabel(false);
                }
            }
            else
            {
                m_actualMachine.Attributes.Verstellausleger = LISTBOX_Edit.CurSelection == "Ja";
                UpdateLabel(true);
            }

            LISTBOX_Edit.Visible = false;
            SetLabelButtons_Visible(true);
        }

        /// <summary>
        /// Closes the list and refreshes labels for the current mode.
        /// </summary>
        private void LISTBOX_Cancel_Verstellausleger()
        {
            LISTBOX_Edit.PerformNextDelegate       -= new DelegatePerformNext(LISTBOX_Save_Verstellausleger);
            LISTBOX_Edit.PerformNextDelegateCancel -= new DelegatePerformNext(LISTBOX_Cancel_Verstellausleger);

            LISTBOX_Edit.Visible = false;
            m_IPrevControl.Unwire();
            SetLabelButtons_Visible(true);
            UpdateLabel(m_NeuerEintrag);
        }
        #endregion

        /// <summary>
        /// Opens the dimensions editor for the current machine or rover on top of this panel. It
        /// copies the current values in now, and the close handler copies them back. It returns
        /// early when the listed machine entities have no machine object or when a rover entity has
        /// no rover.
        /// </summary>
        private void BUT_Baggerabmessungen_Click(object sender, EventArgs e)
        {
            if (((m_actualEntity == GalvoNix_Data_Navi.eEntity.Hybrid) ||
                (m_actualEntity == GalvoNix_Data_Navi.eEntity.BaggerSimulator) ||
                (m_actualEntity == GalvoNix_Data_Navi.eEntity.RadbaggerSimulator) ||
                (m_actualEntity == GalvoNix_Data_Navi.eEntity.SchiffsBaggerSimulator) ||
                (m_actualEntity == GalvoNix_Data_Navi.eEntity.LaderaupeSimulator) ||
                (m_actualEntity == GalvoNix_Data_Navi.eEntity.Bagger)) && (m_actualMachine == null))
                return;

            if (((m_actualEntity == GalvoNix_Data_Navi.eEntity.Rover) ||
                 (m_actualEntity == GalvoNix_Data_Navi.eEntity.RoverSimulator)) && (m_actualRover == null)) return;

            Cl_Baggerabmessungen_Config ctrl = new Cl_Baggerabmessungen_Config(m_TFRM, m_actualMachine, m_actualEntity);
            m_IPrevControl.Wire_Next(ctrl);

            ctrl.DialogClose += new EventHandler(ctrl_DialogClose_Baggerabmessungen);
            // Define Messgröße
            ctrl.Abmessung = new Cl_Baggerabmessungen();
            // A property cannot be passed by ref, so the dimensions object goes through a local,
            // is filled by reference and is assigned back afterwards.
            Cl_Baggerabmessungen abm = ctrl.Abmessung;
            // Machines take their values from the machine's dimensions; rovers take them from the
            // rover and its stab.
            if ((m_actualEntity != GalvoNix_Data_Navi.eEntity.RoverSimulator) &&
                (m_actualEntity != GalvoNix_Data_Navi.eEntity.Rover))
            {
                GalvoNix_Data_Navi.CopyValuesNewToOldDimensions(ref abm, m_actualMachine.Dimensions);
            }
            else
            {
                GalvoNix_Data_Navi.CopyValuesNewToOldDimensionsRover(ref abm, m_actualRover, ref m_actualStab);
            }

            ctrl.Abmessung = abm;

            // The editor is added as a child of this panel and brought in front of the buttons,
            // which stay underneath while it is open.
            this.Controls.Add(ctrl);
            ctrl.BringToFront();

            // OKButtonProblem
            m_treatNormal = true;
            m_TFRM.OkButton.Text = "Ok";
        }

        /// <summary>
        /// Takes the edited values back into the working objects: machine dimensions for Bagger-
        /// and Raupe-kind entities, rover and stab for everything else. The editor is detached and
        /// removed first, then navigation returns to this panel and the labels are refreshed.
        /// </summary>
        private void ctrl_DialogClose_Baggerabmessungen(object sender, EventArgs e)
        {
            Cl_Baggerabmessungen_Config ctrlincom = sender as Cl_Baggerabmessungen_Config;
            // Unsubscribing prevents a second close from copying values into the working objects
            // again.
            ctrlincom.DialogClose -= new EventHandler(ctrl_DialogClose_Baggerabmessungen);

            this.Controls.Remove(ctrlincom);
            // übergebene Controlwerte umwandeln

            if ((GalvoNix_Data_Navi.GeneralizedEntity[m_actualEntity] == GalvoNix_Data_Navi.eGeneralizedEntity.Bagger) ||
                (GalvoNix_Data_Navi.GeneralizedEntity[m_actualEntity] == GalvoNix_Data_Navi.eGeneralizedEntity.Raupe) ||
                (GalvoNix_Data_Navi.GeneralizedEntity[m_actualEntity] == GalvoNix_Data_Navi.eGeneralizedEntity.Bagger))
                GalvoNix_Data_Navi.CopyValuesOldToNewDimensions(ctrlincom.Abmessung, ref m_actualMachine);
            else
                GalvoNix_Data_Navi.CopyValuesOldToNewDimensionsRover(ctrlincom.Abmessung, ref m_actualRover, ref m_actualStab);

            ctrlincom = null;

            LISTBOX_Edit.Visible = false;
            m_IPrevControl.Unwire();
            m_IPrevControl.Wire_Next(this);
            SetLabelButtons_Visible(true);
            UpdateLabel(m_NeuerEintrag);
        }


        /// <summary>
        /// The sensor configuration needs complete machine dimensions and an existing entry. While
        /// the dimensions are incomplete, or during a new entry not yet confirmed with OK, a
        /// message is shown and nothing opens. Because the new-entry branch always returns,
        /// FRM_SensorConfig is always constructed with false here.
        /// </summary>
        private void BUT_Sensoren_Click(object sender, EventArgs e)
        {
            if (!m_actualMachine.DefComplete())
            {
                // Alarm
                using (ObmenoMessageBox msgB =
                       new ObmenoMessageBox(MsgTitle.INFORMATION, ButLayout.OK, "\r\nMaschinen-Abmessungen unvollständig!\r\n", new Point(0, 0), new Size(720, 560)))
                {
                    if (msgB.ShowDialog() == DialogResult.OK)
                    {
                        msgB.Dispose();
                    }
                }
                return;
            }

            if (m_NeuerEintrag)
            {
                //Alarm
                using (ObmenoMessageBox msgB =
                                                   new ObmenoMessageBox(MsgTitle.RECORD_ATTENTION, ButLayout.OK, "\r\nBitte aktuell eingegebene Daten\r\n zuerst mit Ok quittieren", new Point(0, 0), new Size(720, 560)))
                {
                    if (msgB.ShowDialog() == DialogResult.OK)
                    {
                        msgB.Dispose();
                        return;
                    }
                }
                return;
            }

            FRM_SensorConfig cfgFrm = new FRM_SensorConfig(m_NeuerEintrag);

            cfgFrm.FormClosing += new FormClosingEventHandler(ctrl_DialogClose_Sensoren);
            cfgFrm.Owner = m_TFRM;
            // Shown modeless and owned by the host form; the close handler restores the
            // installation-mode OK text.
            cfgFrm.Show();

            // OKButtonProblem
            m_treatNormal = true;
            m_TFRM.OkButton.Text = "Ok";
        }

        /// <summary>
        /// Runs when the sensor form is closing. It detaches itself, and in installation mode it
        /// returns the OK button to "Weiter" and m_treatNormal to false.
        /// </summary>
        private void ctrl_DialogClose_Sensoren(object sender, EventArgs e)
        {
            FRM_SensorConfig ctrlincom = sender as FRM_SensorConfig;
            ctrlincom.FormClosing -= new FormClosingEventHandler(ctrl_DialogClose_Sensoren);

            // OKButtonProblem
            if (Cl_Global.InstallationMode)
            {
                m_treatNormal = false;
                m_TFRM.OkButton.Text = "Weiter";
            }
        }

        /// <summary>
        /// Opens the GNSS measurement form modeless, owned by the host form, and switches the OK
        /// button to "Ok" while it is open.
        /// </summary>
        private void BUT_Gnss_Messung_Click(object sender, EventArgs e)
        {
            FRM_Gnss_Messung GnssCfgFrm = new FRM_Gnss_Messung();

            GnssCfgFrm.FormClosing += new FormClosingEventHandler(ctrl_DialogClose_Gnss_Messung);
            GnssCfgFrm.Owner = m_TFRM;
            GnssCfgFrm.Show();

            // OKButtonProblem
            m_treatNormal = true;
            m_TFRM.OkButton.Text = "Ok";
        }

        /// <summary>
        /// Runs when the GNSS form is closing, with the same detach and installation-mode restore
        /// as the sensor form.
        /// </summary>
        private void ctrl_DialogClose_Gnss_Messung(object sender, EventArgs e)
        {
            FRM_Gnss_Messung ctrlincom = sender as FRM_Gnss_Messung;
            ctrlincom.FormClosing -= new FormClosingEventHandler(ctrl_DialogClose_Gnss_Messung);

            // OKButtonProblem
            if (Cl_Global.InstallationMode)
            {
                m_treatNormal = false;
                m_TFRM.OkButton.Text = "Weiter";
            }
        }

        #region Eventhandling OK/Cancel Button
        /// <summary>
        /// Second OK subscriber after OkButton_Click. It removes itself and its cancel partner, so
        /// it runs only once, and it refreshes labels for the current mode.
        /// </summary>
        private void CheckNewValues()
        {
            PerformNextDelegate -= new DelegatePerformNext(CheckNewValues);
            PerformNextDelegateCancel -= new DelegatePerformNext(IgnoreNewValues);

            if (m_NeuerEintrag)
            {
                UpdateLabel(true);
            }
            else
            {
                UpdateLabel(false);
            }
        }

        /// <summary>
        /// Second cancel subscriber. It removes both one-shot handlers, drops the unsaved Cl_Bagger
        /// of a new entry and blanks the labels.
        /// </summary>
        private void IgnoreNewValues()
        {
            PerformNextDelegate -= new DelegatePerformNext(CheckNewValues);
            PerformNextDelegateCancel -= new DelegatePerformNext(IgnoreNewValues);

            if (m_NeuerEintrag)
            {
                m_Bagger = null;
            }
            ClearLabel();
        }

        /// <summary>
        /// Finishes the panel. For a new entry it serializes the new machine or rover and registers
        /// it as the current entity. It then checks the feature combination, writes any change log
        /// and calls PerformOk. Existing entries only have their handlers removed before the check.
        /// </summary>
        private void OkButton_Click()
        {
            // A new entry is saved only once newEntityCreated is set, i.e. both name and type have
            // been chosen. Until then the type warning shows, no entity is saved, and the OK and
            // Cancel handlers stay subscribed.
            if (m_NeuerEintrag)
            {
                // neue Maschine anlegen
                {
                    if (!newEntityCreated)
                    {
                        using (ObmenoMessageBox msgB =
                           new ObmenoMessageBox(MsgTitle.WARNING, ButLayout.OK,
                               "Maschinentyp ist Pflichtfeld!\r\nBitte gewünschten Typ auswählen.\r\n", new Point(0, 0), new Size(720, 560)))
                        {
                            if (msgB.ShowDialog() == DialogResult.OK)
                            {
                                msgB.Dispose();
                            }
                        }
                        PerformNextDelegate += new DelegatePerformNext(OkButton_Click);
                        PerformNextDelegateCancel += new DelegatePerformNext(CancelButton_Click);
                        return;
                    }

                    // The global entity is set before anything is serialized, so the UpdateConfig
                    // call further down uses the new entity's kind.
                    Cl_Global.MachineUserConfig.ActualEntity = m_actualEntity;
                    // Neue Maschine
                    if ((GalvoNix_Data_Navi.GeneralizedEntity[m_actualEntity] == GalvoNix_Data_Navi.eGeneralizedEntity.Bagger) ||
                        (GalvoNix_Data_Navi.GeneralizedEntity[m_actualEntity] == GalvoNix_Data_Navi.eGeneralizedEntity.Raupe))
                    {

                        // Writes attributes, dimensions, sensors and connections in turn.
                        bool created = m_actualMachine.SerializeAttributes();
                        m_actualMachine.SerializeDimensions();
                        m_actualMachine.SerializeSensors();
                        m_actualMachine.SerializeConnections();
                        // After registration, m_actualMachine is replaced by the object
                        // GalvoNix_Data_Navi returns for the temporarily current Bagger, so later
                        // edits go to that instance.
                        if (GalvoNix_Data_Navi.GeneralizedEntity[m_actualEntity] == GalvoNix_Data_Navi.eGeneralizedEntity.Bagger)
                        {
                            GalvoNix_Data_Navi.SetEntityObject(GalvoNix_Data_Navi.eEntity.Bagger, GalvoNix_Data_Navi.eStatus.Current,
                                                                string.Empty, string.Empty, m_actualMachine.Name, string.Empty, GalvoNix_Data_Navi.eModus.temporarily);
                            m_actualMachine = GalvoNix_Data_Navi.GetEntityObject(GalvoNix_Data_Navi.eGeneralizedEntity.Bagger, GalvoNix_Data_Navi.eModus.temporarily) as CL_Machine;
                        }
                        else
                        {
                            GalvoNix_Data_Navi.SetEntityObject(GalvoNix_Data_Navi.eEntity.Raupe, GalvoNix_Data_Navi.eStatus.Current,
                                                                string.Empty, string.Empty, m_actualMachine.Name, string.Empty, GalvoNix_Data_Navi.eModus.temporarily);
                            m_actualMachine = GalvoNix_Data_Navi.GetEntityObject(GalvoNix_Data_Navi.eGeneralizedEntity.Raupe, GalvoNix_Data_Navi.eModus.temporarily) as CL_Machine;
                            // A Raupe needs a shield. If none is registered yet, one named
                            // "SCHILD" is created with height 1.6 and written out; otherwise the
                            // existing shield is used. Either way the machine's sensors are
                            // initialised and the shield is registered as current.
                            CL_Shield shield = GalvoNix_Data_Navi.GetEntityObject(GalvoNix_Data_Navi.eGeneralizedEntity.Schild, GalvoNix_Data_Navi.eModus.temporarily) as CL_Shield;
                            if (shield == null)
                            {
                                CL_Shield shieldNew = new CL_Shield(m_actualMachine.Name, "SCHILD"); 
                                Cl_Global.MachineUserConfig.Schild = shieldNew;
                                m_actualMachine.Sensors.Sensoren.InitSensoren();
                                shieldNew.Dimensions.Height = 1.6;
                                shieldNew.SerializeAttributes();
                                shieldNew.SerializeDimensions();
                                shieldNew.SerializeSensors();
                            }
                            else
                            {
                                Cl_Global.MachineUserConfig.Schild = shield;
                                m_actualMachine.Sensors.Sensoren.InitSensoren();
                            }

                            GalvoNix_Data_Navi.SetEntityObject(GalvoNix_Data_Navi.eEntity.Schild, GalvoNix_Data_Navi.eStatus.Current,
                                                                string.Empty, string.Empty, m_actualMachine.Name, "SCHILD", GalvoNix_Data_Navi.eModus.temporarily);
                        }
                    }
                    else
                    {
                        if (!typeDetermined)
                        {
                            using (ObmenoMessageBox msgB =
                               new ObmenoMessageBox(MsgTitle.WARNING, ButLayout.OK,
                                   "Maschinentyp ist Pflichtfeld!\r\nBitte gewünschten Typ auswählen.\r\n", new Point(0, 0), new Size(720, 560)))
                            {
                                if (msgB.ShowDialog() == DialogResult.OK)
                                {
                                    msgB.Dispose();
                                }
                            }
                            PerformNextDelegate += new DelegatePerformNext(OkButton_Click);
                            PerformNextDelegateCancel += new DelegatePerformNext(CancelButton_Click);
                            return;
                        }

                        // The rover is cloned and written as Rover.xml in its folder, which is
                        // created if missing. A serialization error is logged, not thrown, and
                        // saving continues.
                        CL_Rover clonedRover = m_actualRover.Clone();
                        if (!Directory.Exists(m_actualRover.Path)) Directory.CreateDirectory(m_actualRover.Path);
                        try
                        {
                            Cl_XmlSerDeser<CL_Rover>.SerializeXmlFile(Path.Combine(m_actualRover.Path, "Rover.xml"), clonedRover);
                        }
                        catch (Exception ee)
                        {
                            Logger.writeToLogFile("*** Serializing to " + Path.Combine(m_actualRover.Path, "Rover.xml") + " fehlgeschlagen!\r\nReason: " + ee.Message);
                        }

                        // The stab is always saved as "Default", as Default.xml in the stab root
                        // where SetEntityObject reads it. Its height is 2.0 unless an existing
                        // stab supplies one.
                        CL_Stab newStab = new CL_Stab { Name = "Default" };
                        newStab.Hoehe = 2.0;
                        if (m_actualStab != null) newStab.Hoehe = m_actualStab.Hoehe;
                        CL_Stab clonedStab = newStab.Clone();
                        
                        if (!Directory.Exists(newStab.Path)) Directory.CreateDirectory(newStab.Path);
                        try
                        {
                            Cl_XmlSerDeser<CL_Stab>.SerializeXmlFile(Path.Combine(newStab.Path, "Default.xml"), clonedStab);
                        }
                        catch (Exception ee)
                        {
                            Logger.writeToLogFile("*** Serializing to " + Path.Combine(newStab.Path, "Default.xml") + " fehlgeschlagen!\r\nReason: " + ee.Message);
                        }
                        // Registers rover and stab as current, then reloads both working fields
                        // from the data layer so they hold the registered instances.
                        GalvoNix_Data_Navi.SetEntityObject(GalvoNix_Data_Navi.eEntity.Rover,    GalvoNix_Data_Navi.eStatus.Current,
                                                            string.Empty, string.Empty, m_actualRover.Name, m_actualStab.Name, GalvoNix_Data_Navi.eModus.temporarily);
                        GalvoNix_Data_Navi.SetEntityObject(GalvoNix_Data_Navi.eEntity.Stab,     GalvoNix_Data_Navi.eStatus.Current,
                                                            string.Empty, string.Empty, string.Empty, m_actualStab.Name, GalvoNix_Data_Navi.eModus.temporarily);
                        m_actualRover = GalvoNix_Data_Navi.GetEntityObject(GalvoNix_Data_Navi.eGeneralizedEntity.Rover, GalvoNix_Data_Navi.eModus.temporarily) as CL_Rover;
                        m_actualStab  = GalvoNix_Data_Navi.GetEntityObject(GalvoNix_Data_Navi.eGeneralizedEntity.Stab,  GalvoNix_Data_Navi.eModus.temporarily) as CL_Stab;
                    }

                    // A successful save removes the OK and Cancel subscriptions here;
                    // CheckNewValues, subscribed after this handler, still runs.
                    PerformNextDelegate    -= new DelegatePerformNext(OkButton_Click);
                    PerformNextDelegateCancel -= new DelegatePerformNext(CancelButton_Click);
                }
            }
            else
            {
                // alte Maschine
                PerformNextDelegate    -= new DelegatePerformNext(OkButton_Click);
                PerformNextDelegateCancel -= new DelegatePerformNext(CancelButton_Click);
            }

            // Example: Stielverlängerung on with Verstellausleger off shows an error and returns
            // without PerformOk. For a new entry the entity has already been serialized and
            // registered by this point, and the OK/Cancel subscriptions are already gone.
            if (CTRL_Stielverlängerung.Existent && (!CTRL_Verstellausleger.Existent))
            {
                using (ObmenoMessageBox msgB =
                    new ObmenoMessageBox(MsgTitle.RECORD_ERROR, ButLayout.OK,
                     "Stielverlängerung erfordert einen Verstellausleger!\r\nEntweder Stielverlängerung deaktivieren\r\noder Verstellausleger aktivieren.", new Point(0, 0), new Size(720, 560)))
                {
                    if (msgB.ShowDialog() == DialogResult.OK)
                    {
                        msgB.Dispose();
                    }
                }
                return;
            }
            // Eigenschaften der Maschine
            // ChangeLog
            //########################################
            //anything been changed then create changeLog entry
            if (AnythingChanged)
            {
                GalvoNix_Data_Navi.UpdateConfig(GalvoNix_Data_Navi.GeneralizedEntity[Cl_Global.MachineUserConfig.ActualEntity],
                                                 GalvoNix.eFileContentType.Connections, ChangeLogText, string.Empty, m_NeuerEintrag ? GalvoNix_Data_Navi.eModus.temporarily : GalvoNix_Data_Navi.eModus.permanently);

                // A rover also passes the log to its stab, as Default content.
                if (GalvoNix_Data_Navi.GeneralizedEntity[Cl_Global.MachineUserConfig.ActualEntity] == GalvoNix_Data_Navi.eGeneralizedEntity.Rover)
                {
                    GalvoNix_Data_Navi.UpdateConfig(GalvoNix_Data_Navi.eGeneralizedEntity.Stab,
                                                     GalvoNix.eFileContentType.Default, ChangeLogText, string.Empty, m_NeuerEintrag ? GalvoNix_Data_Navi.eModus.temporarily : GalvoNix_Data_Navi.eModus.permanently);
                }
            }

            // Hands control back through the inherited OK path once all checks have passed.
            PerformOk();
            //########################################
        }

        /// <summary>
        /// Removes all four OK/Cancel subscriptions at once, then leaves through the inherited
        /// cancel path.
        /// </summary>
        private void CancelButton_Click()
        {
            UndefineDelegates();
            PerformCancel();
        }

        #endregion

        /// <summary>
        /// Opens the on-screen keypad modally for the clicked text box; the keypad receives the
        /// text box itself. The check prevents a second keypad while one exists, and the keypad is
        /// disposed as soon as the dialog closes. A sender that is not a TextBox reaches the keypad
        /// as null.
        /// </summary>
        private void TXT_Box_Click(object sender, EventArgs e)
        {
            if (m_frm == null || m_frm.IsDisposed)
            {
                // Übergabewert: TextBox
                m_frm = new TastaturNum(sender as TextBox);

                m_frm.TopMost = true;
                m_frm.ShowDialog();
                m_frm.Dispose();
            }
        }

        /// <summary>
        /// Keeps both object names in step with the text box: every change is copied into whichever
        /// of m_actualMachine and m_actualRover is non-null, so a new entry's name follows each
        /// keystroke.
        /// </summary>
        private void TXT_Box_GeraeteName_TextChanged(object sender, EventArgs e)
        {
            if (m_actualMachine != null) m_actualMachine.Name  = (sender as TextBox).Text;
            if (m_actualRover   != null) m_actualRover.Name    = (sender as TextBox).Text;
            TXT_Box_GeraeteName.BorderStyle = BorderStyle.None;
        }


        /// <summary>
        /// Generic picker driven by a LinkList node. The node's button name selects the list
        /// contents, title and target label; a modal simple list then asks for the choice.
        /// Cancelling returns without changes. The type choice goes into m_Bagger's type name, and
        /// Verstellausleger accepts "Ja" or "Yes" as true; the modem and tool entries only update
        /// the label.
        /// </summary>
        private void ShowChoices(object sender, EventArgs e)
        {
            List<string> liste = new List<string>();
            string title;

            switch ((sender as Cl_Baggereinstellungen_Node).Button.Name)
            {
                case "BUT_BaggerTyp":
                    // Type choices come from the global machine object catalogue, unlike the fixed
                    // translated list in BUT_BaggerTyp_Click.
                    foreach (string aktWert in Cl_Global.All_Objekte_Maschine.BaggerTypen.Keys)
                        liste.Add(aktWert);
                    title = "Gerätetyp";
                    m_aktlbl = LBL_BaggerTyp;
                    break;
                case "BUT_Verstellausleger":
                    liste.AddRange(new string[] { "Ja", "Nein"});
                    title = "Verstellausleger vorhanden";
                    break;
                case "BUT_Funkmodem":
                    liste.AddRange(new string[] { "n.def." });
                    title = "Funkmodem";
                    m_aktlbl = LBL_Funkmodem;
                    break;
                case "BUT_GrsmModem":
                    liste.AddRange(new string[] { "n.def." });
                    title = "Grsm Modem";
                    m_aktlbl = LBL_GrsmModem;
                    break;
                case "BUT_Werkzeugerkennung":
                    liste.AddRange(new string[] { "n.def." });
                    title = "Werkzeugerkennung";
                    m_aktlbl = LBL_Werkzeugerkennung;
                    break;
                default:
                    title = "Empty";
                    break;
            }

            using (FRM_SimpleList frm = new FRM_SimpleList(title, liste, string.Empty, false))
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // The picked text is written to the label before the second switch stores it
                    // in the model, so the model value is always read back from the label.
                    m_aktlbl.Text = frm.Selected;
                    frm.Dispose();
                }
                else
                {
                    frm.Dispose();
                    return;
                }
            }
            switch ((sender as Cl_Baggereinstellungen_Node).Button.Name)
            {
                case "BUT_BaggerTyp":
                    m_Bagger.BaggerTyp.Name = m_aktlbl.Text;
                    return;
                case "BUT_Verstellausleger":
                    m_actualMachine.Attributes.Verstellausleger = (m_aktlbl.Text == "Ja" ||
                                                        m_aktlbl.Text == "Yes") ? true : false;
                    return;
                case "BUT_Funkmodem":
                    break;
                case "BUT_GrsmModem":
                    break;
                case "BUT_Werkzeugerkennung":
                    break;
                default:
                    break;
            }
        }

        private void LISTBOX_Edit_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Copies a toggle's new state into the matching machine attribute and logs real changes.
        /// Example: Schnellwechsler from off to on appends "Attribut Schnellwechsler changed from :
        /// False to: True" and sets AnythingChanged. Setting the same value again logs nothing. It
        /// needs a non-null m_actualMachine.
        /// </summary>
        private void Element_Existent_Changed(object sender, LabelBoolValueEventArgs e)
        {
            bool oldValue = false;
            switch ((sender as Control).Name)
            {
                case "CTRL_Schnellwechsler":
                    oldValue = m_actualMachine.Attributes.Schnellwechsler;
                    m_actualMachine.Attributes.Schnellwechsler = e.Exists;
                    if (!oldValue.Equals(e.Exists))
                    {
                        AnythingChanged = true;
                        ChangeLogText += "Attribut Schnellwechsler changed from : " + oldValue.ToString() + " to: " + e.Exists.ToString() + "                \r\n";
                    }
                    break;
                case "CTRL_Stielverlängerung":
                    oldValue = m_actualMachine.Attributes.Stielverlaengerung;
                    m_actualMachine.Attributes.Stielverlaengerung = e.Exists;
                    if (!oldValue.Equals(e.Exists))
                    {
                        AnythingChanged = true;
                        ChangeLogText += "Attribut Stielverlaengerung changed from : " + oldValue.ToString() + " to: " + e.Exists.ToString() + "                \r\n";
                    }
                    break;
                case "CTRL_Verstellausleger":
                    oldValue = m_actualMachine.Attributes.Verstellausleger;
                    m_actualMachine.Attributes.Verstellausleger = e.Exists;
                    if (!oldValue.Equals(e.Exists))
                    {
                        AnythingChanged = true;
                        ChangeLogText += "Attribut Verstellausleger changed from : " + oldValue.ToString() + " to: " + e.Exists.ToString() + "                \r\n";
                    }
                    break;
                case "CTRL_Schwenkausleger":
                    oldValue = m_actualMachine.Attributes.Schwenkausleger;
                    m_actualMachine.Attributes.Schwenkausleger = e.Exists;
                    if (!oldValue.Equals(e.Exists))
                    {
                        AnythingChanged = true;
                        ChangeLogText += "Attribut Schwenkausleger changed from : " + oldValue.ToString() + " to: " + e.Exists.ToString() + "                \r\n";
                    }
                    break;
                case "CTRL_Baggerunabhängig":
                    oldValue = m_actualMachine.Attributes.LoeffelBaggerunabhaengig;
                    m_actualMachine.Attributes.LoeffelBaggerunabhaengig = e.Exists;
                    if (!oldValue.Equals(e.Exists))
                    {
                        AnythingChanged = true;
                        ChangeLogText += "Attribut LoeffelBaggerunabhaengig changed from : " + oldValue.ToString() + " to: " + e.Exists.ToString() + "                \r\n";
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Sets every caption from the resource table, with the German text as fallback. Button
        /// captions also go through DefLinesCrLf, the toggle labels do not. It is rerun through the
        /// global language delegate whenever the language changes.
        /// </summary>
        private void SetControlTexts()
        {
            string lblBaggerabmessungen = CL_aldenorString.DefLinesCrLf(Cl_Global.m_clResources.Translate("Panel_Baggereinstellungen_BUT_Abmessungen", "Maschinenabmessungen"));
            BUT_Baggerabmessungen.Text = lblBaggerabmessungen;
            string lblBUT_Gnss_Messung = CL_aldenorString.DefLinesCrLf(Cl_Global.m_clResources.Translate("Panel_Baggereinstellungen_BUT_GnssMessung", "GNSS Messung"));
            BUT_Gnss_Messung.Text = lblBUT_Gnss_Messung;
            string lblBUT_Merkmale = CL_aldenorString.DefLinesCrLf(Cl_Global.m_clResources.Translate("Panel_Baggereinstellungen_BUT_Merkmale", "Besonderheiten"));
            LBL_Baggermerkmale.Text = lblBUT_Merkmale;
            string lblBUT_Name = CL_aldenorString.DefLinesCrLf(Cl_Global.m_clResources.Translate("Panel_Baggereinstellungen_BUT_Name", "Maschinenname"));
            BUT_GeraeteName.Text = lblBUT_Name;
            string lblBUT_Sensoren = CL_aldenorString.DefLinesCrLf(Cl_Global.m_clResources.Translate("Panel_Baggereinstellungen_BUT_Sensoren", "Sensoren"));
            BUT_Sensoren.Text = lblBUT_Sensoren;
            string lblBUT_Typ = CL_aldenorString.DefLinesCrLf(Cl_Global.m_clResources.Translate("Panel_Baggereinstellungen_BUT_Typ", "Maschinentyp"));
            BUT_BaggerTyp.Text = lblBUT_Typ;
            string lblBUT_Werkzeugerkennung = CL_aldenorString.DefLinesCrLf(Cl_Global.m_clResources.Translate("Panel_Baggereinstellungen_BUT_Werkzeugerkennung", "Werkzeugerkennung"));
            BUT_Werkzeugerkennung.Text = lblBUT_Werkzeugerkennung;

            string lblCTRL_Schnellwechsler = Cl_Global.m_clResources.Translate("Glossar_Schnellwechsler", "Schnellwechsler");
            CTRL_Schnellwechsler.LabelName = lblCTRL_Schnellwechsler;
            string lblCTRL_Schwenkausleger = Cl_Global.m_clResources.Translate("Glossar_Schwenkausleger", "Schwenkausleger");
            CTRL_Schwenkausleger.LabelName = lblCTRL_Schwenkausleger;
            string lblCTRL_Stielverlängerung = Cl_Global.m_clResources.Translate("Glossar_Stielverlaengerung", "Stielverlängerung");
            CTRL_Stielverlängerung.LabelName = lblCTRL_Stielverlängerung;
            string lblCTRL_Verstellausleger = Cl_Global.m_clResources.Translate("Glossar_Verstellausleger", "Verstellausleger");
            CTRL_Verstellausleger.LabelName = lblCTRL_Verstellausleger;
            string lblCTRL_Baggerunabhaengig = Cl_Global.m_clResources.Translate("Glossar_Baggerunabhängig", "Löffel baggerunabhängig");
        }

        #region New entity
        /// <summary>
        /// Builds the new machine once both name and type are known. The constructor gets a Raupe
        /// for any Raupe variant, but Attributes.Typ receives the exact type chosen. Example:
        /// RaupeSimulator is constructed as Raupe and then has its Typ set to RaupeSimulator.
        /// </summary>
        private void InitNewMachine()
        {
            MaschinenTyp machineType = ((mtypSelected == MaschinenTyp.Raupe) ||
                                        (mtypSelected == MaschinenTyp.RaupeSimulator) ||
                                        (mtypSelected == MaschinenTyp.RaupeAutomatisiert)) ? MaschinenTyp.Raupe : mtypSelected;
            m_actualMachine = new CL_Machine(nameSelected, machineType);

            if (GalvoNix_Data_Navi.GeneralizedEntity[GalvoNix_Data_Navi.dictMaschinentypEntity[mtypSelected]] == GalvoNix_Data_Navi.eGeneralizedEntity.Bagger)
            {
                // A Bagger kind gets a fresh Modbus sensor set with one calibrated sensor per
                // listed type, published globally and attached to the machine.
                m_Bagger = new Cl_Bagger();
                m_Bagger.Sensoren.Sensoren_Modbus = new CL_Sensor_Modbus_Container();
                m_Bagger.Sensoren.AdjustToNewAddressing();
                Cl_Global.m_clAllSensoren = m_Bagger.Sensoren;

                List<eSensor> sensTypes = new List<eSensor>() {eSensor.IDW_VERLAENGERUNG,
                                                               eSensor.IDW_AUSGANG_VERSTELL,
                                                               eSensor.IDW_AUSGANG_SCHWENKE,
                                                               eSensor.IDW_AUSGANG_AUSLEGER,
                                                               eSensor.IDW_AUSGANG_STIEL,
                                                               eSensor.IDW_CYL_STATUS,
                                                               eSensor.IDW_VEL_AUSGAUNG };

                foreach (eSensor sensType in sensTypes)
                {
                    if (sensType != eSensor.IDW_VERSTELLAUSLEGER)
                    {
                        CL_Sensor_Modbus newSensor = new CL_Sensor_Modbus(sensType);
                        newSensor.CalibrationContainer = new Cl_AngleCalibrationContainer();
                        m_Bagger.Sensoren.Sensoren_Modbus.Sensoren.Add(newSensor);
                    }
                }
                m_actualMachine.Sensors.Sensoren = m_Bagger.Sensoren;
            }
            else if (GalvoNix_Data_Navi.GeneralizedEntity[GalvoNix_Data_Navi.dictMaschinentypEntity[mtypSelected]] == GalvoNix_Data_Navi.eGeneralizedEntity.Raupe)
            {
                // A Raupe kind gets a single shield sensor whose Modbus address is its sensor
                // type's numeric value cast to byte.
                m_Raupe = new Cl_Raupe();
                m_Raupe.Sensoren.Sensoren_Modbus = new CL_Sensor_Modbus_Container();
                CL_Sensor_Modbus shieldSensor = new CL_Sensor_Modbus(eSensor.IDW_SCHILD);
                shieldSensor.Adresse = (byte)shieldSensor.SensorTyp;
                m_Raupe.Sensoren.Sensoren_Modbus.Sensoren.Add(shieldSensor);
                m_actualMachine.Sensors.Sensoren = m_Raupe.Sensoren;
            }

            m_actualMachine.Attributes.Name = nameSelected;
            m_actualMachine.Attributes.Typ  = mtypSelected;
            // Both connections default to TCP, the receiver and sensor connections differing only
            // in the first port.
            m_actualMachine.Connections.ReceiverConnection = new Cl_Connection(Cl_Connection.ConnectionMode.ConnTcp, "169.254.1.200", 10001, 10003, "COM45", 19200, false, false, true);
            m_actualMachine.Connections.SensorConnection   = new Cl_Connection(Cl_Connection.ConnectionMode.ConnTcp, "169.254.1.200", 10002, 10003, "COM45", 19200, false, false, true);
            // From here on the entity follows the chosen type, which UpdateLabel's guard and
            // OkButton_Click rely on.
            m_actualEntity   = GalvoNix_Data_Navi.dictMaschinentypEntity[mtypSelected];
            newEntityCreated = true;
        }

        /// <summary>
        /// Builds the new rover from the chosen name with a default TCP connection. The simulator
        /// flag is set from the chosen entity, and m_actualEntity follows the chosen type.
        /// </summary>
        private void InitNewRover()
        {
            m_Rover = new Cl_Rover();
            m_actualRover = new CL_Rover(nameSelected);
            // The simulator flag follows the chosen entity.
            m_actualRover.IsSimulator = typeSelected == GalvoNix_Data_Navi.eEntity.RoverSimulator;
            m_actualRover.Connection  = new Cl_Connection(Cl_Connection.ConnectionMode.ConnTcp, "169.254.1.0", 2021, 2023, "COM45", 19200, false, true, false);
            newEntityCreated = true;
            m_actualEntity   = GalvoNix_Data_Navi.dictMaschinentypEntity[mtypSelected];
            newEntityCreated = true;
        }
        #endregion

        #region Translation
        /// <summary>
        /// Static because it is called from the translationTable field initializer, where C# does
        /// not allow instance methods. It reads the key's text in all four languages at once.
        /// </summary>
        private static TranslationEntry NewTranslationEntry(MaschinenTyp mt, string key)
        {
            TranslationEntry entry = new TranslationEntry();
            entry.mt = mt;
            entry.de = Cl_Global.m_clResources.GetTranslation(key, eAldenorLanguage.GERMAN);
            entry.en = Cl_Global.m_clResources.GetTranslation(key, eAldenorLanguage.ENGLISH);
            entry.fr = Cl_Global.m_clResources.GetTranslation(key, eAldenorLanguage.FRENCH);
            entry.cz = Cl_Global.m_clResources.GetTranslation(key, eAldenorLanguage.CZECH);
            return entry;
        }

        /// <summary>
        /// Turns a displayed type name back into a type by matching it against the current
        /// language's column, with German as the fallback column. No match returns the enum's zero
        /// value from the default entry. An exception in the search, such as a null translation in
        /// that column, returns BaggerSimulator.
        /// </summary>
        private MaschinenTyp GetMachineType(string typestr)
        {
            TranslationEntry entry = default(TranslationEntry);
            try
            {
                switch (Cl_Global.Language)
                {
                    case eAldenorLanguage.ENGLISH:
                        entry = translationTable.Find(o => o.en.Equals(typestr));
                        break;
                    case eAldenorLanguage.GERMAN:
                        entry = translationTable.Find(o => o.de.Equals(typestr));
                        break;
                    case eAldenorLanguage.FRENCH:
                        entry = translationTable.Find(o => o.fr.Equals(typestr));
                        break;
                    case eAldenorLanguage.CZECH:
                        entry = translationTable.Find(o => o.cz.Equals(typestr));
                        break;
                    default:
                        entry = translationTable.Find(o => o.de.Equals(typestr));
                        break;
                }
            }
            catch (Exception)
            {
                return MaschinenTyp.BaggerSimulator;
            }
            return entry.mt;
        }

        /// <summary>
        /// Picks the display text of an entry in the current language; languages outside the four
        /// known ones show the English text here, while GetMachineType falls back to German.
        /// </summary>
        private string GetMachineTypeSelectionStr(TranslationEntry te)
        {
            switch (Cl_Global.Language)
            {
                case eAldenorLanguage.ENGLISH:
                    return te.en;
                case eAldenorLanguage.GERMAN:
                    return te.de;
                case eAldenorLanguage.FRENCH:
                    return te.fr;
                case eAldenorLanguage.CZECH:
                    return te.cz;
                default:
                    return te.en;
            }
        }
        #endregion

        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Designer layout: creates and positions the controls and wires their events. The
        /// inherited list box is configured here too. Each SetChildIndex(…, 0) moves a control to
        /// the front, so the last one moved, LBL_Baggermerkmale, ends on top of the z-order.
        /// </summary>
        private void InitializeComponent()
        {
            this.LBL_Baggerabmessungen = new System.Windows.Forms.Label();
            this.LBL_GrsmModem = new System.Windows.Forms.Label();
            this.LBL_Funkmodem = new System.Windows.Forms.Label();
            this.LBL_Sensoren = new System.Windows.Forms.Label();
            this.LBL_Werkzeugerkennung = new System.Windows.Forms.Label();
            this.LBL_BaggerTyp = new System.Windows.Forms.Label();
            this.LBL_GeraeteName = new System.Windows.Forms.Label();
            this.BUT_Baggerabmessungen = new jaltaVan.CL_Button_Simple();
            this.BUT_GrsmModem = new jaltaVan.CL_Button_Simple();
            this.BUT_Funkmodem = new jaltaVan.CL_Button_Simple();
            this.BUT_Sensoren = new jaltaVan.CL_Button_Simple();
            this.BUT_Werkzeugerkennung = new jaltaVan.CL_Button_Simple();
            this.BUT_BaggerTyp = new jaltaVan.CL_Button_Simple();
            this.BUT_GeraeteName = new jaltaVan.CL_Button_Simple();
            this.BUT_Gnss_Messung = new jaltaVan.CL_Button_Simple();
            this.LBL_Gnss_Messung = new System.Windows.Forms.Label();
            this.TXT_Box_GeraeteName = new System.Windows.Forms.TextBox();
            this.PNL_Merkmale = new System.Windows.Forms.Panel();
            this.CTRL_Schnellwechsler = new jaltaVan.LabelBoolValue_Control();
            this.CTRL_Stielverlängerung = new jaltaVan.LabelBoolValue_Control();
            this.CTRL_Schwenkausleger = new jaltaVan.LabelBoolValue_Control();
            this.CTRL_Verstellausleger = new jaltaVan.LabelBoolValue_Control();
            this.LBL_Baggermerkmale = new System.Windows.Forms.Label();
            this.PNL_Merkmale.SuspendLayout();
            this.SuspendLayout();
            // 
            // LISTBOX_Edit
            // 
            this.LISTBOX_Edit.But_Neu_Visible = true;
            this.LISTBOX_Edit.Location = new System.Drawing.Point(3, 20);
            this.LISTBOX_Edit.Size = new System.Drawing.Size(723, 675);
            this.LISTBOX_Edit.Load += new System.EventHandler(this.LISTBOX_Edit_Load);
            // 
            // LBL_Baggerabmessungen
            // 
            this.LBL_Baggerabmessungen.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Baggerabmessungen.Location = new System.Drawing.Point(378, 370);
            this.LBL_Baggerabmessungen.Name = "LBL_Baggerabmessungen";
            this.LBL_Baggerabmessungen.Size = new System.Drawing.Size(190, 41);
            this.LBL_Baggerabmessungen.TabIndex = 35;
            this.LBL_Baggerabmessungen.Text = "label9";
            this.LBL_Baggerabmessungen.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LBL_GrsmModem
            // 
            this.LBL_GrsmModem.AllowDrop = true;
            this.LBL_GrsmModem.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_GrsmModem.Location = new System.Drawing.Point(378, 523);
            this.LBL_GrsmModem.Name = "LBL_GrsmModem";
            this.LBL_GrsmModem.Size = new System.Drawing.Size(190, 41);
            this.LBL_GrsmModem.TabIndex = 34;
            this.LBL_GrsmModem.Text = "label8";
            this.LBL_GrsmModem.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LBL_Funkmodem
            // 
            this.LBL_Funkmodem.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Funkmodem.Location = new System.Drawing.Point(378, 472);
            this.LBL_Funkmodem.Name = "LBL_Funkmodem";
            this.LBL_Funkmodem.Size = new System.Drawing.Size(190, 41);
            this.LBL_Funkmodem.TabIndex = 33;
            this.LBL_Funkmodem.Text = "label7";
            this.LBL_Funkmodem.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LBL_Sensoren
            // 
            this.LBL_Sensoren.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.LBL_Sensoren.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Sensoren.Location = new System.Drawing.Point(378, 421);
            this.LBL_Sensoren.Name = "LBL_Sensoren";
            this.LBL_Sensoren.Size = new System.Drawing.Size(190, 41);
            this.LBL_Sensoren.TabIndex = 31;
            this.LBL_Sensoren.Text = "label5";
            this.LBL_Sensoren.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LBL_Werkzeugerkennung
            // 
            this.LBL_Werkzeugerkennung.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Werkzeugerkennung.Location = new System.Drawing.Point(378, 574);
            this.LBL_Werkzeugerkennung.Name = "LBL_Werkzeugerkennung";
            this.LBL_Werkzeugerkennung.Size = new System.Drawing.Size(190, 41);
            this.LBL_Werkzeugerkennung.TabIndex = 30;
            this.LBL_Werkzeugerkennung.Text = "label4";
            this.LBL_Werkzeugerkennung.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LBL_BaggerTyp
            // 
            this.LBL_BaggerTyp.AllowDrop = true;
            this.LBL_BaggerTyp.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_BaggerTyp.Location = new System.Drawing.Point(378, 58);
            this.LBL_BaggerTyp.Name = "LBL_BaggerTyp";
            this.LBL_BaggerTyp.Size = new System.Drawing.Size(348, 41);
            this.LBL_BaggerTyp.TabIndex = 28;
            this.LBL_BaggerTyp.Text = "label2";
            this.LBL_BaggerTyp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LBL_GeraeteName
            // 
            this.LBL_GeraeteName.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.LBL_GeraeteName.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_GeraeteName.Location = new System.Drawing.Point(378, 0);
            this.LBL_GeraeteName.Name = "LBL_GeraeteName";
            this.LBL_GeraeteName.Size = new System.Drawing.Size(315, 41);
            this.LBL_GeraeteName.TabIndex = 27;
            this.LBL_GeraeteName.Text = "label1";
            this.LBL_GeraeteName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // BUT_Baggerabmessungen
            // 
            this.BUT_Baggerabmessungen.BackColor = System.Drawing.Color.White;
            this.BUT_Baggerabmessungen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BUT_Baggerabmessungen.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BUT_Baggerabmessungen.Location = new System.Drawing.Point(19, 366);
            this.BUT_Baggerabmessungen.Name = "BUT_Baggerabmessungen";
            this.BUT_Baggerabmessungen.Size = new System.Drawing.Size(286, 45);
            this.BUT_Baggerabmessungen.TabIndex = 26;
            this.BUT_Baggerabmessungen.Text = "Maschinenabmessungen";
            this.BUT_Baggerabmessungen.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.BUT_Baggerabmessungen.UseVisualStyleBackColor = true;
            this.BUT_Baggerabmessungen.Click += new System.EventHandler(this.BUT_Baggerabmessungen_Click);
            // 
            // BUT_GrsmModem
            // 
            this.BUT_GrsmModem.BackColor = System.Drawing.Color.White;
            this.BUT_GrsmModem.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.BUT_GrsmModem.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BUT_GrsmModem.Location = new System.Drawing.Point(19, 519);
            this.BUT_GrsmModem.Name = "BUT_GrsmModem";
            this.BUT_GrsmModem.Size = new System.Drawing.Size(286, 45);
            this.BUT_GrsmModem.TabIndex = 25;
            this.BUT_GrsmModem.Text = "GRSM Modem";
            this.BUT_GrsmModem.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.BUT_GrsmModem.UseVisualStyleBackColor = true;
            this.BUT_GrsmModem.Click += new System.EventHandler(this.BUT_GrsmModem_Click);
            // 
            // BUT_Funkmodem
            // 
            this.BUT_Funkmodem.BackColor = System.Drawing.Color.White;
            this.BUT_Funkmodem.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.BUT_Funkmodem.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BUT_Funkmodem.Location = new System.Drawing.Point(19, 468);
            this.BUT_Funkmodem.Name = "BUT_Funkmodem";
            this.BUT_Funkmodem.Size = new System.Drawing.Size(286, 45);
            this.BUT_Funkmodem.TabIndex = 24;
            this.BUT_Funkmodem.Text = "Funkmodem";
            this.BUT_Funkmodem.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.BUT_Funkmodem.UseVisualStyleBackColor = true;
            this.BUT_Funkmodem.Click += new System.EventHandler(this.BUT_Funkmodem_Click);
            // 
            // BUT_Sensoren
            // 
            this.BUT_Sensoren.BackColor = System.Drawing.Color.White;
            this.BUT_Sensoren.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.BUT_Sensoren.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BUT_Sensoren.Location = new System.Drawing.Point(19, 417);
            this.BUT_Sensoren.Name = "BUT_Sensoren";
            this.BUT_Sensoren.Size = new System.Drawing.Size(286, 45);
            this.BUT_Sensoren.TabIndex = 22;
            this.BUT_Sensoren.Text = "Sensoren";
            this.BUT_Sensoren.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.BUT_Sensoren.UseVisualStyleBackColor = true;
            this.BUT_Sensoren.Click += new System.EventHandler(this.BUT_Sensoren_Click);
            // 
            // BUT_Werkzeugerkennung
            // 
            this.BUT_Werkzeugerkennung.BackColor = System.Drawing.Color.White;
            this.BUT_Werkzeugerkennung.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.BUT_Werkzeugerkennung.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BUT_Werkzeugerkennung.Location = new System.Drawing.Point(19, 570);
            this.BUT_Werkzeugerkennung.Name = "BUT_Werkzeugerkennung";
            this.BUT_Werkzeugerkennung.Size = new System.Drawing.Size(286, 45);
            this.BUT_Werkzeugerkennung.TabIndex = 21;
            this.BUT_Werkzeugerkennung.Text = "Werkzeugerkennung";
            this.BUT_Werkzeugerkennung.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.BUT_Werkzeugerkennung.UseVisualStyleBackColor = true;
            this.BUT_Werkzeugerkennung.Click += new System.EventHandler(this.BUT_Werkzeugerkennung_Click);
            // 
            // BUT_BaggerTyp
            // 
            this.BUT_BaggerTyp.BackColor = System.Drawing.Color.White;
            this.BUT_BaggerTyp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BUT_BaggerTyp.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BUT_BaggerTyp.Location = new System.Drawing.Point(19, 54);
            this.BUT_BaggerTyp.Name = "BUT_BaggerTyp";
            this.BUT_BaggerTyp.Size = new System.Drawing.Size(286, 45);
            this.BUT_BaggerTyp.TabIndex = 19;
            this.BUT_BaggerTyp.Text = "Maschinentyp";
            this.BUT_BaggerTyp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.BUT_BaggerTyp.UseVisualStyleBackColor = true;
            this.BUT_BaggerTyp.Click += new System.EventHandler(this.BUT_BaggerTyp_Click);
            // 
            // BUT_GeraeteName
            // 
            this.BUT_GeraeteName.BackColor = System.Drawing.Color.White;
            this.BUT_GeraeteName.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BUT_GeraeteName.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BUT_GeraeteName.Location = new System.Drawing.Point(19, 3);
            this.BUT_GeraeteName.Name = "BUT_GeraeteName";
            this.BUT_GeraeteName.Size = new System.Drawing.Size(286, 45);
            this.BUT_GeraeteName.TabIndex = 18;
            this.BUT_GeraeteName.Text = "Maschinenname";
            this.BUT_GeraeteName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.BUT_GeraeteName.UseVisualStyleBackColor = true;
            this.BUT_GeraeteName.Click += new System.EventHandler(this.BUT_GeraeteName_Click);
            // 
            // BUT_Gnss_Messung
            // 
            this.BUT_Gnss_Messung.BackColor = System.Drawing.Color.White;
            this.BUT_Gnss_Messung.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.BUT_Gnss_Messung.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BUT_Gnss_Messung.Location = new System.Drawing.Point(19, 621);
            this.BUT_Gnss_Messung.Name = "BUT_Gnss_Messung";
            this.BUT_Gnss_Messung.Size = new System.Drawing.Size(286, 45);
            this.BUT_Gnss_Messung.TabIndex = 38;
            this.BUT_Gnss_Messung.Text = "GNSS Messung";
            this.BUT_Gnss_Messung.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.BUT_Gnss_Messung.UseVisualStyleBackColor = true;
            this.BUT_Gnss_Messung.Click += new System.EventHandler(this.BUT_Gnss_Messung_Click);
            // 
            // LBL_Gnss_Messung
            // 
            this.LBL_Gnss_Messung.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Gnss_Messung.Location = new System.Drawing.Point(378, 625);
            this.LBL_Gnss_Messung.Name = "LBL_Gnss_Messung";
            this.LBL_Gnss_Messung.Size = new System.Drawing.Size(190, 41);
            this.LBL_Gnss_Messung.TabIndex = 39;
            this.LBL_Gnss_Messung.Text = "label10";
            this.LBL_Gnss_Messung.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TXT_Box_GeraeteName
            // 
            this.TXT_Box_GeraeteName.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TXT_Box_GeraeteName.Location = new System.Drawing.Point(382, 3);
            this.TXT_Box_GeraeteName.Multiline = true;
            this.TXT_Box_GeraeteName.Name = "TXT_Box_GeraeteName";
            this.TXT_Box_GeraeteName.Size = new System.Drawing.Size(311, 41);
            this.TXT_Box_GeraeteName.TabIndex = 40;
            this.TXT_Box_GeraeteName.Click += new System.EventHandler(this.TXT_Box_Click);
            this.TXT_Box_GeraeteName.TextChanged += new System.EventHandler(this.TXT_Box_GeraeteName_TextChanged);
            // 
            // PNL_Merkmale
            // 
            this.PNL_Merkmale.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.PNL_Merkmale.Controls.Add(this.CTRL_Schnellwechsler);
            this.PNL_Merkmale.Controls.Add(this.CTRL_Stielverlängerung);
            this.PNL_Merkmale.Controls.Add(this.CTRL_Schwenkausleger);
            this.PNL_Merkmale.Controls.Add(this.CTRL_Verstellausleger);
            this.PNL_Merkmale.Location = new System.Drawing.Point(341, 105);
            this.PNL_Merkmale.Name = "PNL_Merkmale";
            this.PNL_Merkmale.Size = new System.Drawing.Size(421, 233);
            this.PNL_Merkmale.TabIndex = 41;
            // 
            // CTRL_Schnellwechsler
            // 
            this.CTRL_Schnellwechsler.BackColor = System.Drawing.Color.White;
            this.CTRL_Schnellwechsler.Existent = false;
            this.CTRL_Schnellwechsler.LabelName = "Element";
            this.CTRL_Schnellwechsler.Location = new System.Drawing.Point(3, 138);
            this.CTRL_Schnellwechsler.Name = "CTRL_Schnellwechsler";
            this.CTRL_Schnellwechsler.Size = new System.Drawing.Size(415, 43);
            this.CTRL_Schnellwechsler.TabIndex = 3;
            // 
            // CTRL_Stielverlängerung
            // 
            this.CTRL_Stielverlängerung.BackColor = System.Drawing.Color.White;
            this.CTRL_Stielverlängerung.Existent = false;
            this.CTRL_Stielverlängerung.LabelName = "Element";
            this.CTRL_Stielverlängerung.Location = new System.Drawing.Point(3, 93);
            this.CTRL_Stielverlängerung.Name = "CTRL_Stielverlängerung";
            this.CTRL_Stielverlängerung.Size = new System.Drawing.Size(415, 43);
            this.CTRL_Stielverlängerung.TabIndex = 2;
            // 
            // CTRL_Schwenkausleger
            // 
            this.CTRL_Schwenkausleger.BackColor = System.Drawing.Color.White;
            this.CTRL_Schwenkausleger.Existent = false;
            this.CTRL_Schwenkausleger.LabelName = "Element";
            this.CTRL_Schwenkausleger.Location = new System.Drawing.Point(3, 48);
            this.CTRL_Schwenkausleger.Name = "CTRL_Schwenkausleger";
            this.CTRL_Schwenkausleger.Size = new System.Drawing.Size(415, 43);
            this.CTRL_Schwenkausleger.TabIndex = 1;
            // 
            // CTRL_Verstellausleger
            // 
            this.CTRL_Verstellausleger.BackColor = System.Drawing.Color.White;
            this.CTRL_Verstellausleger.Existent = false;
            this.CTRL_Verstellausleger.LabelName = "Element";
            this.CTRL_Verstellausleger.Location = new System.Drawing.Point(3, 3);
            this.CTRL_Verstellausleger.Name = "CTRL_Verstellausleger";
            this.CTRL_Verstellausleger.Size = new System.Drawing.Size(415, 43);
            this.CTRL_Verstellausleger.TabIndex = 0;
            // 
            // LBL_Baggermerkmale
            // 
            this.LBL_Baggermerkmale.BackColor = System.Drawing.Color.White;
            this.LBL_Baggermerkmale.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Baggermerkmale.Location = new System.Drawing.Point(19, 105);
            this.LBL_Baggermerkmale.Name = "LBL_Baggermerkmale";
            this.LBL_Baggermerkmale.Size = new System.Drawing.Size(286, 38);
            this.LBL_Baggermerkmale.TabIndex = 42;
            this.LBL_Baggermerkmale.Text = "Baggermerkmale";
            // 
            // Cl_Panel_Baggereinstellungen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.LBL_Baggermerkmale);
            this.Controls.Add(this.LBL_GeraeteName);
            this.Controls.Add(this.PNL_Merkmale);
            this.Controls.Add(this.LBL_Gnss_Messung);
            this.Controls.Add(this.BUT_Gnss_Messung);
            this.Controls.Add(this.LBL_Baggerabmessungen);
            this.Controls.Add(this.LBL_GrsmModem);
            this.Controls.Add(this.LBL_Funkmodem);
            this.Controls.Add(this.LBL_Sensoren);
            this.Controls.Add(this.LBL_Werkzeugerkennung);
            this.Controls.Add(this.LBL_BaggerTyp);
            this.Controls.Add(this.BUT_Baggerabmessungen);
            this.Controls.Add(this.BUT_GrsmModem);
            this.Controls.Add(this.BUT_Funkmodem);
            this.Controls.Add(this.BUT_Sensoren);
            this.Controls.Add(this.BUT_Werkzeugerkennung);
            this.Controls.Add(this.BUT_BaggerTyp);
            this.Controls.Add(this.BUT_GeraeteName);
            this.Controls.Add(this.TXT_Box_GeraeteName);
            this.Name = "Cl_Panel_Baggereinstellungen";
            this.Size = new System.Drawing.Size(954, 698);
            this.Load += new System.EventHandler(this.Cl_Panel_Baggereinstellungen_Load);
            this.SizeChanged += new System.EventHandler(this.Cl_Panel_Baggereinstellungen_SizeChanged);
            this.Controls.SetChildIndex(this.LISTBOX_Edit, 0);
            this.Controls.SetChildIndex(this.TXT_Box_GeraeteName, 0);
            this.Controls.SetChildIndex(this.BUT_GeraeteName, 0);
            this.Controls.SetChildIndex(this.BUT_BaggerTyp, 0);
            this.Controls.SetChildIndex(this.BUT_Werkzeugerkennung, 0);
            this.Controls.SetChildIndex(this.BUT_Sensoren, 0);
            this.Controls.SetChildIndex(this.BUT_Funkmodem, 0);
            this.Controls.SetChildIndex(this.BUT_GrsmModem, 0);
            this.Controls.SetChildIndex(this.BUT_Baggerabmessungen, 0);
            this.Controls.SetChildIndex(this.LBL_BaggerTyp, 0);
            this.Controls.SetChildIndex(this.LBL_Werkzeugerkennung, 0);
            this.Controls.SetChildIndex(this.LBL_Sensoren, 0);
            this.Controls.SetChildIndex(this.LBL_Funkmodem, 0);
            this.Controls.SetChildIndex(this.LBL_GrsmModem, 0);
            this.Controls.SetChildIndex(this.LBL_Baggerabmessungen, 0);
            this.Controls.SetChildIndex(this.BUT_Gnss_Messung, 0);
            this.Controls.SetChildIndex(this.LBL_Gnss_Messung, 0);
            this.Controls.SetChildIndex(this.PNL_Merkmale, 0);
            this.Controls.SetChildIndex(this.LBL_GeraeteName, 0);
            this.Controls.SetChildIndex(this.LBL_Baggermerkmale, 0);
            this.PNL_Merkmale.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
