/*
 * Hosts a configuration screen in which a column of buttons on the left each loads a different
 * settings panel into PANEL_Settings. When the hosted panel raises its next or cancel delegate,
 * the form closes. Load picks the first panel, which is either the system check or a tab popped
 * from the requested-tab stack, and takes the current Machine, Rover and Stab from the global user
 * configuration. m_panel and panelType record which panel is shown, so EinstellungenSelected and
 * Cancel can unhook the form's handlers with the right cast. Global language, connection-lost and
 * minimize delegates are hooked during construction and Load, and removed again in FormClosing.
 */
namespace garviLor
{
    using aldenor;
    using aldenor.Tools;
    using garviLor.Forms_Configuration;
    using jaltaVan;
    using zendeNia;
    using zendeNia.Global;
    using GalvoNix;
    using OBMENOMessageBoxen;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Derives from TFRM_BandeU_Buttons, which supplies the OK/Cancel buttons, panel1, the caption
    /// label, the active-button colours and the PerformNext delegates used below.
    /// </summary>
    public class FRM_KonfigInstallation : TFRM_BandeU_Buttons
    {
        /// <summary>
        /// Captured once at construction; the Cancel button reads its Maschine back into
        /// ActualMachine.
        /// </summary>
        private Cl_Workspace m_Workspace = Cl_Global.Workspace;
        private Button BUT_Version;
        private Button BUT_Fehlersuche;
        private Button BUT_Maschineneinstellungen;
        private Button BUT_Empfaengereinstellungen;
        private Button BUT_Anbaugeraete;
        private Button BUT_Benutzerkonfiguration;
        private Button BUT_AutomatikHydraulik;
        private Button BUT_Diagnosis;
        /// <summary>
        /// The panel currently hosted in PANEL_Settings, or null after ResetButtonFeedback or
        /// teardown.
        /// </summary>
        private Control m_panel = null;
        /// <summary>
        /// The tab name popped from m_tabsRequested in Load; it is compared against
        /// "Maschineneinstellungen" and "Anbaugeraete".
        /// </summary>
        private string m_tabRequested = string.Empty;
        /// <summary>
        /// Baseline size for the font and control scaling in SizeChanged; it is updated after each
        /// rescale so that the next factor is relative to it.
        /// </summary>
        private Size m_currSize;
        /// <summary>
        /// Window state at the last rescale; SizeChanged only acts when the state differs from
        /// this.
        /// </summary>
        private FormWindowState m_curr_windowState;
        /// <summary>
        /// Set only when Load serves a requested tab; it stops Load from disabling the attachments
        /// button for Bagger and Rover entities.
        /// </summary>
        private bool m_newEntry = false;
        private Cl_Maschine m_actualMachine = null;
        private CL_Machine m_actualMachineNew = null;
        private CL_Rover m_actualRoverNew = null;
        private CL_Stab m_actualStabNew = null;
        private BusyClose_delegate m_busyCloseDelegate = null;
        /// <summary>
        /// Tells EinstellungenSelected and Cancel which panel class m_panel must be cast to before
        /// its delegates are removed; none skips that step.
        /// </summary>
        private ePanelType panelType = ePanelType.none;
        private Panel PANEL_Settings;
        /// <summary>
        /// Ordered tab requests; Load pops one, and the rest of the stack is passed on to the
        /// machine-settings and attachments panels.
        /// </summary>
        private Stack<string> m_tabsRequested;
        /// <summary>
        /// Bound in Load to CloseFromAnywhere, so a BeginInvoke from another thread can close the
        /// form on the UI thread.
        /// </summary>
        private CloseCallback m_closeCallback = null;
        private IContainer components = null;

        /// <summary>
        /// InitializeComponent runs first, so the CenterParent set here replaces the Manual start
        /// position that the designer code assigns. The recorded size becomes the first scaling
        /// baseline, and WindowMinimize is chained onto the inherited MinimizeDelegate.
        /// </summary>
        public FRM_KonfigInstallation()
        {
            this.InitializeComponent();
            this.StartPosition = FormStartPosition.CenterParent;
            this.m_currSize = this.Size;
            this.MinimizeDelegate = (Minimize_Delegate)Delegate.Combine(this.MinimizeDelegate, new Minimize_Delegate(this.WindowMinimize));
        }



        /// <summary>
        /// Runs the parameterless constructor first, then keeps the caller's stack; Load pops from
        /// this same instance, so the caller sees it shrink.
        /// </summary>
        public FRM_KonfigInstallation(Stack<string> tabsRequested)
            : this()
        {
            this.m_tabsRequested = tabsRequested;
        }



        /// <summary>
        /// Lays out the form, chooses the initial panel and subscribes to global delegates; the
        /// steps that set the window state, call the busy-close delegate and hook the delegates run
        /// last, after a panel is in place.
        /// </summary>
        private void FRM_KonfigInstallation_Load(object sender, EventArgs e)
        {
            this.Location = new Point(0, 0);
            this.AutoScaleMode = AutoScaleMode.None;
            this.AutoSize = false;
            this.ControlBox = false;
            this.Text = string.Empty;
            // Starts the settings panel 6 px above the first left-hand button and stretches it
            // down to the top of panel1. For example, with BUT_Version at Y 98 and panel1 at Y
            // 700, the panel gets Y 92 and height 602.
            this.PANEL_Settings.Location = new Point(this.PANEL_Settings.Location.X, this.BUT_Version.Location.Y - 6);
            this.PANEL_Settings.Size = new Size(this.PANEL_Settings.Size.Width, this.panel1.Location.Y - this.BUT_Version.Location.Y);
            this.SetButtonTexts();
            // Re-applies the translated button texts whenever the language changes; FormClosing
            // removes this subscription.
            Cl_Global.SetLanguageDelegate = (SetLanguage_delegate)Delegate.Combine(Cl_Global.SetLanguageDelegate, new SetLanguage_delegate(this.SetButtonTexts));
            this.ShowInTaskbar = false;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.m_BUT_OK.Visible = false;
            this.m_BUT_Cancel.Enabled = true;
            this.BUT_Empfaengereinstellungen.Enabled = false;
            this.BUT_AutomatikHydraulik.Enabled = false;
            // The attachments button is enabled for an excavator only when a Loeffel with a
            // non-empty name exists, and for a dozer only when a Schild exists.
            if ((((GalvoNix_Data_Navi.GeneralizedEntity[Cl_Global.MachineUserConfig.ActualEntity] == GalvoNix_Data_Navi.eGeneralizedEntity.Bagger) && (Cl_Global.MachineUserConfig.Loeffel != null)) && (!string.IsNullOrEmpty(Cl_Global.MachineUserConfig.Loeffel.Name))) || ((GalvoNix_Data_Navi.GeneralizedEntity[Cl_Global.MachineUserConfig.ActualEntity] == GalvoNix_Data_Navi.eGeneralizedEntity.Raupe) && (Cl_Global.MachineUserConfig.Schild != null)))
            {
                this.BUT_Anbaugeraete.Enabled = true;
            }
            else
            {
                this.BUT_Anbaugeraete.Enabled = false;
            }
            // With no requested tabs, the current machine (for Bagger or Raupe) or the current
            // Rover and Stab are loaded, and the system check is shown through the pseudo click,
            // which leaves panelType at none.
            if ((this.m_tabsRequested == null) || (this.m_tabsRequested.Count == 0))
            {
                if ((GalvoNix_Data_Navi.GeneralizedEntity[Cl_Global.MachineUserConfig.ActualEntity] == GalvoNix_Data_Navi.eGeneralizedEntity.Bagger) || (GalvoNix_Data_Navi.GeneralizedEntity[Cl_Global.MachineUserConfig.ActualEntity] == GalvoNix_Data_Navi.eGeneralizedEntity.Raupe))
                {
                    this.ActualMachineNew = Cl_Global.MachineUserConfig.Machine;
                }
                else
                {
                    this.ActualRoverNew = Cl_Global.UserConfig.Rover;
                    this.ActualStabNew = Cl_Global.UserConfig.Stab;
                }
                this.BUT_Fehlersuche_Pseudo_Click(this.BUT_Fehlersuche, e);
            }
            else
            {
                // A requested tab marks the entry as new; only the top entry is consumed here.
                this.m_newEntry = true;
                this.m_tabRequested = this.m_tabsRequested.Pop();
                switch (this.m_tabRequested)
                {
                    case "Maschineneinstellungen":
                        // Machine settings start from fresh, empty objects for all four entities
                        // rather than from the global configuration, and the attachments button
                        // stays disabled.
                        this.ActualMachine = new Cl_Maschine();
                        this.ActualMachineNew = new CL_Machine();
                        this.ActualRoverNew = new CL_Rover();
                        this.ActualStabNew = new CL_Stab();
                        this.BUT_Maschineneinstellungen_Click(this.BUT_Maschineneinstellungen, e);
                        this.BUT_Anbaugeraete.Enabled = false;
                        break;

                    case "Anbaugeraete":
                        // The attachments panel needs a machine; if neither field is set, the
                        // machine from the global configuration is used.
                        if ((this.ActualMachine == null) && (this.ActualMachineNew == null))
                        {
                            this.ActualMachineNew = Cl_Global.MachineUserConfig.Machine;
                        }
                        this.BUT_Anbaugeraete_Click(this.BUT_Anbaugeraete, e);
                        break;

                    default:
                        this.BUT_Fehlersuche_Pseudo_Click(this.BUT_Fehlersuche, e);
                        break;
                }
            }
            // Compares the exact entity rather than the generalized one, so this disabling applies
            // to Bagger and Rover only, and only when no tab was requested.
            if (!this.m_newEntry && ((Cl_Global.MachineUserConfig.ActualEntity == GalvoNix_Data_Navi.eEntity.Bagger) || (Cl_Global.MachineUserConfig.ActualEntity == GalvoNix_Data_Navi.eEntity.Rover)))
            {
                this.BUT_Anbaugeraete.Enabled = false;
            }
            // Setting WindowState can raise SizeChanged, which compares against
            // m_curr_windowState; the state is therefore recorded right after it is set.
            if (Cl_Global.DevMode)
            {
                this.WindowState = FormWindowState.Normal;
            }
            else
            {
                this.WindowState = FormWindowState.Maximized;
            }
            this.m_curr_windowState = this.WindowState;
            // The busy-close delegate is called once, after the first panel has been built.
            if (this.m_busyCloseDelegate != null)
            {
                this.m_busyCloseDelegate();
            }
            Cl_Connections.ConnectionLostCancelDelegate = (ConnectionLostCancel_delegate)Delegate.Combine(Cl_Connections.ConnectionLostCancelDelegate, new ConnectionLostCancel_delegate(this.Cancel));
            // EinstellungenSelected and Cancel each remove these two subscriptions before closing
            // the form.
            PerformNextDelegate += new DelegatePerformNext(this.EinstellungenSelected);
            PerformNextDelegateCancel += new DelegatePerformNext(this.Cancel);
            this.m_closeCallback = new CloseCallback(CloseFromAnywhere);
        }

        /// <summary>
        /// Delegate.Remove matches by target and method, so a new delegate wrapping the same
        /// instance method removes the one added earlier.
        /// </summary>
        private void FRM_KonfigInstallation_FormClosing(object sender, FormClosingEventArgs e)
        {
            Cl_Connections.ConnectionLostCancelDelegate = (ConnectionLostCancel_delegate)Delegate.Remove(Cl_Connections.ConnectionLostCancelDelegate, new ConnectionLostCancel_delegate(this.Cancel));
            Cl_Global.SetLanguageDelegate = (SetLanguage_delegate)Delegate.Remove(Cl_Global.SetLanguageDelegate, new SetLanguage_delegate(this.SetButtonTexts));
            this.MinimizeDelegate = (Minimize_Delegate)Delegate.Remove(this.MinimizeDelegate, new Minimize_Delegate(this.WindowMinimize));
        }

        /// <summary>
        /// Scales every top-level control and its font when the window changes between
        /// non-minimized states, for example Normal to Maximized. For example, a baseline of
        /// 800x600 resized to 1600x900 gives a factor of (2.0, 1.5); controls scale by that pair,
        /// and fonts grow by the smaller value, so 18 pt becomes 27 pt.
        /// </summary>
        private void FRM_KonfigInstallation_SizeChanged(object sender, EventArgs e)
        {
            if ((base.WindowState == FormWindowState.Minimized) || (base.WindowState == this.m_curr_windowState))
            {
                return;
            }
            // In DevMode the form stays Normal and no rescaling happens.
            if (Cl_Global.DevMode)
            {
                return;
            }
            Font font = this.Font;
            SizeF factor = SizeF.Empty;
            factor = new SizeF(((float)base.Width) / ((float)this.m_currSize.Width), ((float)base.Height) / ((float)this.m_currSize.Height));
            Font formFont = new Font(this.Font.Name, this.Font.Size * ((factor.Width < factor.Height) ? factor.Width : factor.Height));
            // Only direct children of the form are iterated; children of PANEL_Settings and panel1
            // are scaled through their parents' Scale call.
            foreach (Control ctr in this.Controls)
            {
                font = new Font(ctr.Font.Name, ctr.Font.Size * ((factor.Width < factor.Height) ? factor.Width : factor.Height));
                ctr.Scale(factor);
                ctr.Font = font;
            }
            this.Font = formFont;
            // The new size and state become the baseline, so the next transition's factor is
            // relative to this layout and not to the designer size.
            this.m_currSize = base.Size;
            this.m_curr_windowState = base.WindowState;
        }

        /// <summary>
        /// Sets the enabled state of every left-hand button except BUT_Diagnosis. The attachments
        /// button is then decided again with the same Loeffel and Schild rule used in Load, so
        /// enabling can still leave it disabled.
        /// </summary>
        protected override void EnableButtons(bool bEnable)
        {
            this.BUT_Anbaugeraete.Enabled = bEnable;
            this.BUT_AutomatikHydraulik.Enabled = bEnable;
            this.BUT_Maschineneinstellungen.Enabled = bEnable;
            this.BUT_Benutzerkonfiguration.Enabled = bEnable;
            this.BUT_Empfaengereinstellungen.Enabled = bEnable;
            this.BUT_Fehlersuche.Enabled = bEnable;
            this.BUT_Version.Enabled = bEnable;
            if (((bEnable && (GalvoNix_Data_Navi.GeneralizedEntity[Cl_Global.MachineUserConfig.ActualEntity] == GalvoNix_Data_Navi.eGeneralizedEntity.Bagger)) && ((Cl_Global.MachineUserConfig.Loeffel != null) && !string.IsNullOrEmpty(Cl_Global.MachineUserConfig.Loeffel.Name))) || ((bEnable && (GalvoNix_Data_Navi.GeneralizedEntity[Cl_Global.MachineUserConfig.ActualEntity] == GalvoNix_Data_Navi.eGeneralizedEntity.Raupe)) && (Cl_Global.MachineUserConfig.Schild != null)))
            {
                this.BUT_Anbaugeraete.Enabled = true;
            }
            else
            {
                this.BUT_Anbaugeraete.Enabled = false;
            }
        }

        /// <summary>
        /// Called when the hosted panel signals next. It unhooks and disposes that panel, reloads
        /// the current machine or Rover from the global configuration, and closes the form.
        /// </summary>
        private void EinstellungenSelected()
        {
            // With panelType none, as set by the pseudo system-check click, the hosted panel is
            // not unhooked or disposed here.
            if ((this.m_panel != null) && (this.panelType != ePanelType.none))
            {
                try
                {
                    // The casts can yield null when panelType does not match the hosted class; the
                    // empty catch blocks absorb the resulting exceptions so that teardown
                    // continues.
                    if (this.panelType == ePanelType.configList)
                    {
                        (this.m_panel as Cl_Panel_Config_List).Listbox.VisibleChanged -= new EventHandler(this.ToggleButtons);
                    }
                }
                catch
                {
                }
                try
                {
                    switch (this.panelType)
                    {
                        case ePanelType.alarm:
                            (this.m_panel as Cl_Panel_Alarm).PerformNextDelegate -= new DelegatePerformNext(this.EinstellungenSelected);
                            (this.m_panel as Cl_Panel_Alarm).PerformNextDelegateCancel -= new DelegatePerformNext(this.Cancel);
                            break;

                        case ePanelType.configBase:
                            (this.m_panel as Cl_Panel_Config_Base).PerformNextDelegate -= new DelegatePerformNext(this.EinstellungenSelected);
                            (this.m_panel as Cl_Panel_Config_Base).PerformNextDelegateCancel -= new DelegatePerformNext(this.Cancel);
                            break;

                        case ePanelType.configList:
                            (this.m_panel as Cl_Panel_Config_List).PerformNextDelegate -= new DelegatePerformNext(this.EinstellungenSelected);
                            (this.m_panel as Cl_Panel_Config_List).PerformNextDelegateCancel -= new DelegatePerformNext(this.Cancel);
                            break;
                    }
                }
                catch
                {
                }
                // The panel is hidden, detached from PANEL_Settings and then disposed, in that
                // order, before the field is cleared.
                this.m_panel.Visible = false;
                this.PANEL_Settings.Controls.Remove(this.m_panel);
                this.m_panel.Dispose();
                this.m_panel = null;
            }
            if ((GalvoNix_Data_Navi.GeneralizedEntity[Cl_Global.MachineUserConfig.ActualEntity] == GalvoNix_Data_Navi.eGeneralizedEntity.Bagger) || (GalvoNix_Data_Navi.GeneralizedEntity[Cl_Global.MachineUserConfig.ActualEntity] == GalvoNix_Data_Navi.eGeneralizedEntity.Raupe))
            {
                this.m_actualMachineNew = Cl_Global.MachineUserConfig.Machine;
                // The machine's sensor list is published globally as soon as it is reloaded.
                Cl_Global.m_clAllSensoren = this.m_actualMachineNew.Sensors.Sensoren;
            }
            else
            {
                this.m_actualRoverNew = Cl_Global.UserConfig.Rover;
            }
            // Removing the form-level subscriptions before closing means a second next or cancel
            // signal does not run this teardown again.
            PerformNextDelegate -= new DelegatePerformNext(this.EinstellungenSelected);
            PerformNextDelegateCancel -= new DelegatePerformNext(this.Cancel);
            this.CloseFromAnywhere();
            Cl_Global.ShowSkyPlot = false;
        }

        /// <summary>
        /// Like EinstellungenSelected, but the hosted panel is not hidden or disposed and no
        /// configuration is reloaded. The switch does nothing when panelType is none.
        /// </summary>
        private void Cancel()
        {
            switch (this.panelType)
            {
                case ePanelType.alarm:
                    (this.m_panel as Cl_Panel_Alarm).PerformNextDelegate -= new DelegatePerformNext(this.EinstellungenSelected);
                    (this.m_panel as Cl_Panel_Alarm).PerformNextDelegateCancel -= new DelegatePerformNext(this.Cancel);
                    break;

                case ePanelType.configBase:
                    (this.m_panel as Cl_Panel_Config_Base).PerformNextDelegate -= new DelegatePerformNext(this.EinstellungenSelected);
                    (this.m_panel as Cl_Panel_Config_Base).PerformNextDelegateCancel -= new DelegatePerformNext(this.Cancel);
                    break;

                case ePanelType.configList:
                    (this.m_panel as Cl_Panel_Config_List).PerformNextDelegate -= new DelegatePerformNext(this.EinstellungenSelected);
                    (this.m_panel as Cl_Panel_Config_List).PerformNextDelegateCancel -= new DelegatePerformNext(this.Cancel);
                    break;
            }
            PerformNextDelegate -= new DelegatePerformNext(this.EinstellungenSelected);
            PerformNextDelegateCancel -= new DelegatePerformNext(this.Cancel);
            this.CloseFromAnywhere();
            Cl_Global.ShowSkyPlot = false;
        }

        /// <summary>
        /// The form's buttons stay disabled while a panel's list box is loading its entries.
        /// </summary>
        private void Listbox_AfterLoad(object sender, EventArgs e)
        {
            this.EnableButtons(false);
        }

        /// <summary>
        /// Disables the form's buttons while the panel's edit list box is visible and re-enables
        /// them when it hides. The sender must be a garviLorListBox_Edit.
        /// </summary>
        private void ToggleButtons(object sender, EventArgs e)
        {
            if ((sender as garviLorListBox_Edit).Visible)
            {
                this.EnableButtons(false);
            }
            else
            {
                this.EnableButtons(true);
            }
        }

        private void Baggereinstellung_AfterSelect(object sender, EventArgs e)
        {
            this.EnableButtons(true);
        }

        private void Benutzerkonfiguration_AfterSelect(object sender, EventArgs e)
        {
            this.EnableButtons(true);
        }

        private void Anbaugeraete_AfterSelect(object sender, EventArgs e)
        {
            this.EnableButtons(true);
        }

        /// <summary>
        /// Moves the highlight to the clicked button, restoring the saved colour of the previous
        /// one first. The old panel is only detached, not disposed, and the handlers hooked on it
        /// stay in place.
        /// </summary>
        private void ResetButtonFeedback(object sender)
        {
            if (this.m_ActiveButton != null)
            {
                (this.m_ActiveButton as Button).BackColor = this.m_ButtonColor_Org;
            }
            this.m_ActiveButton = sender as Button;
            this.m_ButtonColor_Org = (sender as Button).BackColor;
            (sender as Button).BackColor = this.m_ButtonColor_Feedback;
            if (this.PANEL_Settings.Controls.Contains(this.m_panel))
            {
                this.PANEL_Settings.Controls.Remove(this.m_panel);
            }
            this.m_panel = null;
        }

        /// <summary>
        /// Builds the machine-settings panel. The Machine, Rover and Stab fields are passed by ref,
        /// so the panel can replace the objects this form holds.
        /// </summary>
        private void BUT_Maschineneinstellungen_Click(object sender, EventArgs e)
        {
            this.ResetButtonFeedback(sender);
            this.BUT_Fehlersuche.Enabled = true;
            Cl_Panel_Baggereinstellungen p = new Cl_Panel_Baggereinstellungen(this, this.m_tabsRequested, ref this.m_actualMachineNew, ref this.m_actualRoverNew, ref this.m_actualStabNew);
            this.m_panel = p;
            this.panelType = ePanelType.configList;
            // DefineDelegates is called before the form attaches its own handlers to the panel's
            // delegates.
            p.DefineDelegates();
            p.PerformNextDelegate += new DelegatePerformNext(this.EinstellungenSelected);
            p.PerformNextDelegateCancel += new DelegatePerformNext(this.Cancel);
            this.Wire_Next(p);
            p.Listbox.VisibleChanged += new EventHandler(this.ToggleButtons);
            p.Listbox.AfterLoad += new EventHandler(this.Listbox_AfterLoad);
            this.PANEL_Settings.Controls.Add(this.m_panel);
            // For an excavator, the attachments button is disabled when no attachments are stored
            // under the current machine's name.
            if (GalvoNix_Data_Navi.GeneralizedEntity[Cl_Global.MachineUserConfig.ActualEntity] == GalvoNix_Data_Navi.eGeneralizedEntity.Bagger)
            {
                List<string> anbauListe = GalvoNix_Data_Navi.GetNamesOfEntityObjects(GalvoNix_Data_Navi.eEntity.Anbaugeraet, GalvoNix_Data_Navi.eStatus.None, string.Empty, this.m_actualMachineNew.Name, string.Empty);
                if (anbauListe.Count == 0)
                {
                    this.BUT_Anbaugeraete.Enabled = false;
                }
            }
            Cl_Global.ShowSkyPlot = false;
        }

        /// <summary>
        /// Shows the alarm panel as a real selection. panelType alarm makes EinstellungenSelected
        /// and Cancel unhook it, unlike the pseudo click below.
        /// </summary>
        private void BUT_Fehlersuche_Click(object sender, EventArgs e)
        {
            this.ResetButtonFeedback(sender);
            Cl_Panel_Alarm p = new Cl_Panel_Alarm(this);
            this.Wire_Next(p);
            p.PerformNextDelegate += new DelegatePerformNext(this.EinstellungenSelected);
            p.PerformNextDelegateCancel += new DelegatePerformNext(this.Cancel);
            this.panelType = ePanelType.alarm;
            this.m_panel = p;
            this.PANEL_Settings.Controls.Add(this.m_panel);
            if (Cl_Global.m_clMesssystem != null)
            {
                // Tells the measuring system which form to use as its parent while the alarm panel
                // is shown.
                Cl_Global.m_clMesssystem.ParentForm = this;
            }
            // The system-check button stays disabled while its panel is up; every other panel
            // button re-enables it.
            this.BUT_Fehlersuche.Enabled = false;
        }

        /// <summary>
        /// The same as BUT_Fehlersuche_Click except that panelType stays none, so teardown in
        /// EinstellungenSelected and Cancel leaves this panel alone. Load uses it for the default
        /// view.
        /// </summary>
        private void BUT_Fehlersuche_Pseudo_Click(object sender, EventArgs e)
        {
            this.ResetButtonFeedback(sender);
            Cl_Panel_Alarm p = new Cl_Panel_Alarm(this);
            this.Wire_Next(p);
            p.PerformNextDelegate += new DelegatePerformNext(this.EinstellungenSelected);
            p.PerformNextDelegateCancel += new DelegatePerformNext(this.Cancel);
            this.m_panel = p;
            this.panelType = ePanelType.none;
            this.PANEL_Settings.Controls.Add(this.m_panel);
            if (Cl_Global.m_clMesssystem != null)
            {
                Cl_Global.m_clMesssystem.ParentForm = this;
            }
            this.BUT_Fehlersuche.Enabled = false;
        }

        /// <summary>
        /// The user-configuration panel uses an edit list box, so it shares the configList wiring
        /// that toggles the form's buttons with that list's visibility.
        /// </summary>
        private void BUT_Benutzerkonfiguration_Click(object sender, EventArgs e)
        {
            this.ResetButtonFeedback(sender);
            this.BUT_Fehlersuche.Enabled = true;
            Cl_Panel_Config_User p = new Cl_Panel_Config_User(this);
            this.m_panel = p;
            this.panelType = ePanelType.configList;
            this.Wire_Next(p);
            p.PerformNextDelegate += new DelegatePerformNext(this.EinstellungenSelected);
            p.PerformNextDelegateCancel += new DelegatePerformNext(this.Cancel);
            p.Listbox.VisibleChanged += new EventHandler(this.ToggleButtons);
            p.Listbox.AfterLoad += new EventHandler(this.Listbox_AfterLoad);
            this.PANEL_Settings.Controls.Add(this.m_panel);
            Cl_Global.ShowSkyPlot = false;
        }

        /// <summary>
        /// The version panel is the only one registered as configBase.
        /// </summary>
        private void BUT_Version_Click(object sender, EventArgs e)
        {
            this.ResetButtonFeedback(sender);
            this.BUT_Fehlersuche.Enabled = true;
            Cl_Panel_VersionsInfo p = new Cl_Panel_VersionsInfo(this);
            this.Wire_Next(p);
            p.PerformNextDelegate += new DelegatePerformNext(this.EinstellungenSelected);
            p.PerformNextDelegateCancel += new DelegatePerformNext(this.Cancel);
            this.m_panel = p;
            this.panelType = ePanelType.configBase;
            this.PANEL_Settings.Controls.Add(this.m_panel);
            Cl_Global.ShowSkyPlot = false;
        }

        /// <summary>
        /// Builds a description of the next-control state and passes it, together with the form,
        /// active control and cancel image index, to the repeated-click check. PerformOk runs only
        /// if that check lets the click through.
        /// </summary>
        private void m_BUT_OK_Click(object sender, EventArgs e)
        {
            string iNextCtrl = "null";
            if (this.m_INextControl != null)
            {
                iNextCtrl = this.m_INextControl.ToString();
            }
            if (Util.MyClickController.alreadyClicked(sender, e, this.Name, iNextCtrl, this.ActiveControl.Name, ((ButtonBase)this.CancelButton).ImageIndex))
            {
                return;
            }
            this.PerformOk();
            this.EnableButtons(true);
            Cl_Global.ShowSkyPlot = false;
        }

        private void m_BUT_Cancel_Click(object sender, EventArgs e)
        {
            // The workspace machine is restored before the repeated-click check, so this
            // assignment happens even when the click is ignored.
            this.ActualMachine = this.m_Workspace.Maschine;
            string iNextCtrl = "null";
            if (this.m_INextControl != null)
            {
                iNextCtrl = this.m_INextControl.ToString();
            }
            if (Util.MyClickController.alreadyClicked(sender, e, this.Name, iNextCtrl, this.ActiveControl.Name, this.m_BUT_Cancel.ImageIndex))
            {
                return;
            }
            // The inherited cancel runs first; buttons are re-enabled, and then the form closes.
            this.PerformCancel();
            this.EnableButtons(true);
            Cl_Global.ShowSkyPlot = false;
            base.Close();
        }

        /// <summary>
        /// Opens the attachments panel for the current machine. The machine's Name is used to look
        /// up its attachments, so m_actualMachineNew must be set.
        /// </summary>
        private void BUT_Anbaugeraete_Click(object sender, EventArgs e)
        {
            GalvoNix_Data_Navi.eEntity anbauEntity = GalvoNix_Data_Navi.eEntity.Anbaugeraet;
            // KL and MOL machines list their drill tools, which are kept as Anbaugeraet objects too.
            if ((this.m_actualMachineNew.Attributes.Typ == GalvoNix.MaschinenTyp.KL) || (this.m_actualMachineNew.Attributes.Typ == GalvoNix.MaschinenTyp.MOL))
            {
                anbauEntity = GalvoNix_Data_Navi.eEntity.Anbaugeraet;
            }
            List<string> anbauListe = GalvoNix_Data_Navi.GetNamesOfEntityObjects(anbauEntity, GalvoNix_Data_Navi.eStatus.None, string.Empty, this.m_actualMachineNew.Name, string.Empty);
            // The no-attachments message appears only when a stack exists and is already empty.
            // With a null stack, or a pending request, the panel opens even when the list is
            // empty.
            if (((this.m_tabsRequested != null) && (this.m_tabsRequested.Count == 0)) && (anbauListe.Count == 0))
            {
                this.BUT_Anbaugeraete.Enabled = false;
                using (ObmenoMessageBox fMessage = new ObmenoMessageBox(MsgTitle.Message, ButLayout.OK_Close, "Noch keine Anbaugeräte vorhanden!", new Point(0, 0), new Size(720, 560)))
                {
                    // Only an OK result stops the method; any other dialog result falls through
                    // and opens the panel.
                    if (fMessage.ShowDialog() == DialogResult.OK)
                    {
                        fMessage.Dispose();
                        return;
                    }
                }
            }
            this.ResetButtonFeedback(sender);
            this.BUT_Fehlersuche.Enabled = true;
            Cl_Panel_Anbaugeraete p = new Cl_Panel_Anbaugeraete(this, this.m_tabsRequested);
            this.m_panel = p;
            this.panelType = ePanelType.configList;
            this.Wire_Next(p);
            p.Listbox.VisibleChanged += new EventHandler(this.ToggleButtons);
            p.Listbox.AfterLoad += new EventHandler(this.Listbox_AfterLoad);
            p.PerformNextDelegate += new DelegatePerformNext(this.EinstellungenSelected);
            p.PerformNextDelegateCancel += new DelegatePerformNext(this.Cancel);
            this.PANEL_Settings.Controls.Add(this.m_panel);
            Cl_Global.ShowSkyPlot = false;
        }

        /// <summary>
        /// Shows a "not available" message and does not change the hosted panel.
        /// </summary>
        private void BUT_Empfaengereinstellungen_Click(object sender, EventArgs e)
        {
            using (ObmenoMessageBox fMessage = new ObmenoMessageBox(MsgTitle.Message, ButLayout.OK_Close, "\r\nFunktion noch nicht verfügbar.", new Point(0, 0), new Size(720, 560)))
            {
                if (fMessage.ShowDialog() == DialogResult.OK)
                {
                    fMessage.Dispose();
                }
            }
            Cl_Global.ShowSkyPlot = false;
        }

        /// <summary>
        /// Shows the same "not available" message as the receiver-settings button.
        /// </summary>
        private void BUT_Lichtbalken_Click(object sender, EventArgs e)
        {
            using (ObmenoMessageBox fMessage = new ObmenoMessageBox(MsgTitle.Message, ButLayout.OK_Close, "\r\nFunktion noch nicht verfügbar.", new Point(0, 0), new Size(720, 560)))
            {
                if (fMessage.ShowDialog() == DialogResult.OK)
                {
                    fMessage.Dispose();
                }
            }
            Cl_Global.ShowSkyPlot = false;
        }

        /// <summary>
        /// The hydraulics button, which Load disables, shows the same "not available" message when
        /// clicked.
        /// </summary>
        private void But_AutomatikHydraulik1_Click(object sender, EventArgs e)
        {
            using (ObmenoMessageBox fMessage = new ObmenoMessageBox(MsgTitle.Message, ButLayout.OK_Close, "\r\nFunktion noch nicht verfügbar.", new Point(0, 0), new Size(720, 560)))
            {
                if (fMessage.ShowDialog() == DialogResult.OK)
                {
                    fMessage.Dispose();
                }
            }
            Cl_Global.ShowSkyPlot = false;
        }

        /// <summary>
        /// Callers on other threads queue the close through BeginInvoke with the callback set in
        /// Load; on the UI thread the form closes directly.
        /// </summary>
        private void CloseFromAnywhere()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(this.m_closeCallback);
            }
            else
            {
                this.Close();
            }
        }

        /// <summary>
        /// Each label is looked up by resource key, with the German or English text as the
        /// fallback, and then passed through DefLinesCrLf before being assigned.
        /// </summary>
        private void SetButtonTexts()
        {
            string sReturn = CL_aldenorString.DefLinesCrLf(Cl_Global.m_clResources.Translate("FRM_Konfig_BUT_Version", "Version"));
            this.BUT_Version.Text = sReturn;
            sReturn = CL_aldenorString.DefLinesCrLf(Cl_Global.m_clResources.Translate("FRM_Konfig_BUT_MaschinenEinstellungen", "Maschineneinstellungen"));
            this.BUT_Maschineneinstellungen.Text = sReturn;
            sReturn = CL_aldenorString.DefLinesCrLf(Cl_Global.m_clResources.Translate("FRM_Konfig_BUT_Fehlersuche", "System Check"));
            this.BUT_Fehlersuche.Text = sReturn;
            sReturn = CL_aldenorString.DefLinesCrLf(Cl_Global.m_clResources.Translate("FRM_Konfig_BUT_Benutzerkonfiguration", "Benutzerkonfiguration"));
            this.BUT_Benutzerkonfiguration.Text = sReturn;
            sReturn = CL_aldenorString.DefLinesCrLf(Cl_Global.m_clResources.Translate("FRM_Konfig_BUT_Anbaugeraete", "Anbaugeräte"));
            this.BUT_Anbaugeraete.Text = sReturn;
            sReturn = CL_aldenorString.DefLinesCrLf(Cl_Global.m_clResources.Translate("FRM_Konfig_BUT_Empfaengereinstellungen", "Empfängereinstellungen"));
            this.BUT_Empfaengereinstellungen.Text = sReturn;
            sReturn = CL_aldenorString.DefLinesCrLf(Cl_Global.m_clResources.Translate("FRM_Konfig_BUT_AutomatikHydraulik", "Automatik/Hydraulik"));
            this.BUT_AutomatikHydraulik.Text = sReturn;
            sReturn = CL_aldenorString.DefLinesCrLf(Cl_Global.m_clResources.Translate("FRM_Konfig_LBL_Caption", "Konfiguration und Installation"));
            this.LBL_Caption.Text = sReturn;
        }

        /// <summary>
        /// Minimizing this form minimizes its owner instead, so an owner must be set.
        /// </summary>
        private void WindowMinimize()
        {
            base.Owner.WindowState = FormWindowState.Minimized;
        }

        private void PBox_Home_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Registered as configList for teardown, but unlike the other configList panels, no
        /// list-box visibility or load handlers are attached.
        /// </summary>
        private void BUT_Diagnosis_Click(object sender, EventArgs e)
        {
            this.ResetButtonFeedback(sender);
            this.BUT_Fehlersuche.Enabled = true;
            Cl_Panel_Diagnosis p = new Cl_Panel_Diagnosis(this);
            this.m_panel = p;
            this.panelType = ePanelType.configList;
            this.Wire_Next(p);
            p.PerformNextDelegate += new DelegatePerformNext(this.EinstellungenSelected);
            p.PerformNextDelegateCancel += new DelegatePerformNext(this.Cancel);
            this.PANEL_Settings.Controls.Add(this.m_panel);
            Cl_Global.ShowSkyPlot = false;
        }

        /// <summary>
        /// Disposes the designer component container before the base form's own cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the left-hand buttons are 312 px wide, and the client area is 1434x972.
        /// Each SetChildIndex(…, 0) moves its control to the front, so BUT_Diagnosis, set last,
        /// ends up topmost.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FRM_KonfigInstallation));
            this.PANEL_Settings = new Panel();
            this.BUT_Version = new Button();
            this.BUT_Fehlersuche = new Button();
            this.BUT_Maschineneinstellungen = new Button();
            this.BUT_Empfaengereinstellungen = new Button();
            this.BUT_Anbaugeraete = new Button();
            this.BUT_Benutzerkonfiguration = new Button();
            this.BUT_AutomatikHydraulik = new Button();
            this.BUT_Diagnosis = new Button();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)this.pictureBox1).BeginInit();
            base.SuspendLayout();
            this.m_BUT_OK.Click += new EventHandler(this.m_BUT_OK_Click);
            this.m_BUT_Cancel.ImageIndex = 1;
            this.m_BUT_Cancel.Text = "";
            this.m_BUT_Cancel.Click += new EventHandler(this.m_BUT_Cancel_Click);
            this.pictureBox1.Image = Properties.Resources.Hauptlogo_RGB_183x45;
            this.pictureBox1.Location = new Point(12, 3);
            this.pictureBox1.Size = new Size(190, 70);
            this.LBL_Caption.Font = new Font("Microsoft Sans Serif", 24f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.LBL_Caption.Location = new Point(0x22c, 0x19);
            this.LBL_Caption.RightToLeft = RightToLeft.Yes;
            this.LBL_Caption.Size = new Size(0x1ce, 0x25);
            this.LBL_Caption.Text = "Konfiguration und Installation";
            this.PANEL_Settings.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.PANEL_Settings.Location = new Point(0x170, 0x58);
            this.PANEL_Settings.Name = "PANEL_Settings";
            this.PANEL_Settings.Size = new Size(0x41a, 0x273);
            this.PANEL_Settings.TabIndex = 11;
            this.BUT_Version.BackColor = Color.LightGray;
            this.BUT_Version.Font = new Font("Microsoft Sans Serif", 18f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.BUT_Version.Location = new Point(12, 98);
            this.BUT_Version.Name = "BUT_Version";
            this.BUT_Version.Size = new Size(0x138, 0x33);
            this.BUT_Version.TabIndex = 0xc;
            this.BUT_Version.Text = "Version";
            this.BUT_Version.UseVisualStyleBackColor = false;
            this.BUT_Version.Click += new EventHandler(this.BUT_Version_Click);
            this.BUT_Fehlersuche.BackColor = Color.LightGray;
            this.BUT_Fehlersuche.Font = new Font("Microsoft Sans Serif", 18f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.BUT_Fehlersuche.Location = new Point(12, 0xa9);
            this.BUT_Fehlersuche.Name = "BUT_Fehlersuche";
            this.BUT_Fehlersuche.Size = new Size(0x138, 0x37);
            this.BUT_Fehlersuche.TabIndex = 0xd;
            this.BUT_Fehlersuche.Text = "System Check";
            this.BUT_Fehlersuche.UseVisualStyleBackColor = false;
            this.BUT_Fehlersuche.Click += new EventHandler(this.BUT_Fehlersuche_Click);
            this.BUT_Maschineneinstellungen.AutoSize = true;
            this.BUT_Maschineneinstellungen.BackColor = Color.LightGray;
            this.BUT_Maschineneinstellungen.Font = new Font("Microsoft Sans Serif", 18f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.BUT_Maschineneinstellungen.Location = new Point(12, 0xf6);
            this.BUT_Maschineneinstellungen.Name = "BUT_Maschineneinstellungen";
            this.BUT_Maschineneinstellungen.Size = new Size(0x138, 0x3d);
            this.BUT_Maschineneinstellungen.TabIndex = 0xe;
            this.BUT_Maschineneinstellungen.Text = " Maschineneinstellungen";
            this.BUT_Maschineneinstellungen.UseVisualStyleBackColor = false;
            this.BUT_Maschineneinstellungen.Click += new EventHandler(this.BUT_Maschineneinstellungen_Click);
            this.BUT_Empfaengereinstellungen.BackColor = Color.LightGray;
            this.BUT_Empfaengereinstellungen.Font = new Font("Microsoft Sans Serif", 18f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.BUT_Empfaengereinstellungen.Location = new Point(12, 0x148);
            this.BUT_Empfaengereinstellungen.Name = "BUT_Empfaengereinstellungen";
            this.BUT_Empfaengereinstellungen.Size = new Size(0x138, 0x38);
            this.BUT_Empfaengereinstellungen.TabIndex = 0xf;
            this.BUT_Empfaengereinstellungen.Text = "Empfängereinstellungen";
            this.BUT_Empfaengereinstellungen.UseVisualStyleBackColor = false;
            this.BUT_Empfaengereinstellungen.Click += new EventHandler(this.BUT_Empfaengereinstellungen_Click);
            this.BUT_Anbaugeraete.BackColor = Color.LightGray;
            this.BUT_Anbaugeraete.Font = new Font("Microsoft Sans Serif", 18f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.BUT_Anbaugeraete.Location = new Point(12, 0x193);
            this.BUT_Anbaugeraete.Name = "BUT_Anbaugeraete";
            this.BUT_Anbaugeraete.Size = new Size(0x138, 0x38);
            this.BUT_Anbaugeraete.TabIndex = 0x11;
            this.BUT_Anbaugeraete.Text = "Anbaugeräte";
            this.BUT_Anbaugeraete.UseVisualStyleBackColor = false;
            this.BUT_Anbaugeraete.Click += new EventHandler(this.BUT_Anbaugeraete_Click);
            this.BUT_Benutzerkonfiguration.BackColor = Color.LightGray;
            this.BUT_Benutzerkonfiguration.Font = new Font("Microsoft Sans Serif", 18f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.BUT_Benutzerkonfiguration.Location = new Point(12, 0x1df);
            this.BUT_Benutzerkonfiguration.Name = "BUT_Benutzerkonfiguration";
            this.BUT_Benutzerkonfiguration.Size = new Size(0x138, 0x38);
            this.BUT_Benutzerkonfiguration.TabIndex = 0x12;
            this.BUT_Benutzerkonfiguration.Text = "Benutzerkonfiguration";
            this.BUT_Benutzerkonfiguration.UseVisualStyleBackColor = false;
            this.BUT_Benutzerkonfiguration.Click += new EventHandler(this.BUT_Benutzerkonfiguration_Click);
            this.BUT_AutomatikHydraulik.BackColor = Color.LightGray;
            this.BUT_AutomatikHydraulik.Font = new Font("Microsoft Sans Serif", 18f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.BUT_AutomatikHydraulik.Location = new Point(12, 0x228);
            this.BUT_AutomatikHydraulik.Name = "BUT_AutomatikHydraulik";
            this.BUT_AutomatikHydraulik.Size = new Size(0x138, 0x38);
            this.BUT_AutomatikHydraulik.TabIndex = 0x13;
            this.BUT_AutomatikHydraulik.Text = "Automatik/Hydraulik";
            this.BUT_AutomatikHydraulik.UseVisualStyleBackColor = false;
            this.BUT_AutomatikHydraulik.Click += new EventHandler(this.But_AutomatikHydraulik1_Click);
            this.BUT_Diagnosis.BackColor = Color.LightGray;
            this.BUT_Diagnosis.Font = new Font("Microsoft Sans Serif", 18f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.BUT_Diagnosis.Location = new Point(12, 0x27d);
            this.BUT_Diagnosis.Name = "BUT_Diagnosis";
            this.BUT_Diagnosis.Size = new Size(0x138, 0x38);
            this.BUT_Diagnosis.TabIndex = 20;
            this.BUT_Diagnosis.Text = "Diagnose";
            this.BUT_Diagnosis.UseVisualStyleBackColor = false;
            this.BUT_Diagnosis.Click += new EventHandler(this.BUT_Diagnosis_Click);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.ClientSize = new Size(0x59a, 0x3cc);
            base.Controls.Add(this.BUT_Diagnosis);
            base.Controls.Add(this.PANEL_Settings);
            base.Controls.Add(this.BUT_AutomatikHydraulik);
            base.Controls.Add(this.BUT_Benutzerkonfiguration);
            base.Controls.Add(this.BUT_Anbaugeraete);
            base.Controls.Add(this.BUT_Empfaengereinstellungen);
            base.Controls.Add(this.BUT_Maschineneinstellungen);
            base.Controls.Add(this.BUT_Fehlersuche);
            base.Controls.Add(this.BUT_Version);
            base.Icon = (Icon)resources.GetObject("$this.Icon");
            base.Name = "FRM_KonfigInstallation";
            base.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            base.FormClosing += new FormClosingEventHandler(this.FRM_KonfigInstallation_FormClosing);
            base.Load += new EventHandler(this.FRM_KonfigInstallation_Load);
            base.SizeChanged += new EventHandler(this.FRM_KonfigInstallation_SizeChanged);
            base.Controls.SetChildIndex(this.LBL_Caption, 0);
            base.Controls.SetChildIndex(this.panel1, 0);
            base.Controls.SetChildIndex(this.pictureBox1, 0);
            base.Controls.SetChildIndex(this.BUT_Version, 0);
            base.Controls.SetChildIndex(this.BUT_Fehlersuche, 0);
            base.Controls.SetChildIndex(this.BUT_Maschineneinstellungen, 0);
            base.Controls.SetChildIndex(this.BUT_Empfaengereinstellungen, 0);
            base.Controls.SetChildIndex(this.BUT_Anbaugeraete, 0);
            base.Controls.SetChildIndex(this.BUT_Benutzerkonfiguration, 0);
            base.Controls.SetChildIndex(this.BUT_AutomatikHydraulik, 0);
            base.Controls.SetChildIndex(this.PANEL_Settings, 0);
            base.Controls.SetChildIndex(this.BUT_Diagnosis, 0);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((ISupportInitialize)this.pictureBox1).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Only the member names are compared in this file; none marks a hosted panel that teardown
        /// must skip.
        /// </summary>
        private enum ePanelType
        {
            configBase = 2,
            configList = 0,
            alarm = 1,
            none = 3
        }



        /// <summary>
        /// Set to a new Cl_Maschine for a requested machine-settings tab and to the workspace
        /// machine on Cancel.
        /// </summary>
        public Cl_Maschine ActualMachine
        {
            get
            {
                return this.m_actualMachine;
            }
            set
            {
                this.m_actualMachine = value;
            }
        }

        /// <summary>
        /// The machine-settings panel receives the backing field by ref, so it can change this
        /// value without going through the setter.
        /// </summary>
        public CL_Machine ActualMachineNew
        {
            get
            {
                return this.m_actualMachineNew;
            }
            set
            {
                this.m_actualMachineNew = value;
            }
        }

        public CL_Rover ActualRoverNew
        {
            get
            {
                return this.m_actualRoverNew;
            }
            set
            {
                this.m_actualRoverNew = value;
            }
        }

        public CL_Stab ActualStabNew
        {
            get
            {
                return this.m_actualStabNew;
            }
            set
            {
                this.m_actualStabNew = value;
            }
        }

        /// <summary>
        /// Called once at the end of Load, when it is set.
        /// </summary>
        public BusyClose_delegate BusyCloseDelegate
        {
            get
            {
                return this.m_busyCloseDelegate;
            }
            set
            {
                this.m_busyCloseDelegate = value;
            }
        }
    }
}
