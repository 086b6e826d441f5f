/*
 * Handles the navigation form's button clicks, centred on the assistant chooser. That chooser
 * builds a choice dialog of wizard labels, maps the picked label back to a wizard type, and
 * creates or reopens the matching assistant. It then hooks the assistant's events to this form's
 * handlers and records it in assistantActive. The remaining handlers toggle form state: simulation
 * stop/start, centring and ending a pan, hatch visibility, pram status or tilt normalisation,
 * touched-point marking, the top-forward offset and the inclination unit. BUT_Prahm_Click and
 * BUT_MarkTouched_Click share Pram.Status and lastPramStatus, so the status one sets is the status
 * the other restores.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using zendeNia;
using zendeNia.Global;
using aldenor.Language;
using obmeno.PaL;
using obmeno.PaL.VDTools;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace garviLor
{
    public partial class FRM_Navi : TFRM_BandeU, jaltaVan.IHandles_Buttons
    {
        #region Button EventHandler
        #region Basisfunktionen
        private void BUT_Assistenten_Click(object sender, EventArgs e)
        {
            // Starts as null but is assigned in both branches below, so it is never null when the
            // using block runs.
            jaltaVan.FRM_Choice dlg = null;
            // The CoPilot entry is left out only when the CoPilot misc setting reads "off" or
            // "false" in any letter case; any other value, including an unexpected one, adds it
            // between the Kalibassi and Homogenbereich entries. The first array element is the
            // assistant button's own text; the wizard labels follow it.
            if (Cl_Global.All_Objekte_UserConfig.MiscEntries.GetValue(eMisc.CoPilotEnable).ToLower() == "off"
                || Cl_Global.All_Objekte_UserConfig.MiscEntries.GetValue(eMisc.CoPilotEnable).ToLower() == "false")
                dlg = new jaltaVan.FRM_Choice(new string[] {
                BUT_Assistenten.Text,
                NaviUtils.Assistenten.GetMachineTypeSelectionStr(NaviUtils.eWizard.eExcavationPit),
                NaviUtils.Assistenten.GetMachineTypeSelectionStr(NaviUtils.eWizard.eFillLayer),
                NaviUtils.Assistenten.GetMachineTypeSelectionStr(NaviUtils.eWizard.eVolume),
                NaviUtils.Assistenten.GetMachineTypeSelectionStr(NaviUtils.eWizard.eKalibassi),
                NaviUtils.Assistenten.GetMachineTypeSelectionStr(NaviUtils.eWizard.eHomogenbereich)
                });
            else
                dlg = new jaltaVan.FRM_Choice(new string[] {
                BUT_Assistenten.Text,
                NaviUtils.Assistenten.GetMachineTypeSelectionStr(NaviUtils.eWizard.eExcavationPit),
                NaviUtils.Assistenten.GetMachineTypeSelectionStr(NaviUtils.eWizard.eFillLayer),
                NaviUtils.Assistenten.GetMachineTypeSelectionStr(NaviUtils.eWizard.eVolume),
                NaviUtils.Assistenten.GetMachineTypeSelectionStr(NaviUtils.eWizard.eKalibassi),
                NaviUtils.Assistenten.GetMachineTypeSelectionStr(NaviUtils.eWizard.eCoPilot),
                NaviUtils.Assistenten.GetMachineTypeSelectionStr(NaviUtils.eWizard.eHomogenbereich)
                });

            // The using block disposes the dialog on every path, including the early return on
            // Cancel.
            using (dlg)
            {
                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
                { return; }

                // The chosen label is turned back into a wizard type, so these labels must match
                // what GetMachineTypeSelectionStr produced. A type with no case below leaves the
                // form unchanged.
                switch (NaviUtils.Assistenten.GetWizardType(dlg.ChoosenResult))
                {
                    #region Baugrube
                    case NaviUtils.eWizard.eExcavationPit:
                        // An excavation pit assistant that is already open is closed and dropped
                        // first, so each selection starts a fresh instance.
                        if (baugrube != null)
                        {
                            baugrube.Close();
                            baugrube = null;
                        }
                        // The current language name is parsed into eAldenorLanguage and used as
                        // the key into languagesDict. Enum.Parse throws if the stored name is not
                        // a member of that enum.
                        baugrube = new Sources.Assistenten.ExcavationPit(Cl_Global.languagesDict[(eAldenorLanguage)System.Enum.Parse(typeof(eAldenorLanguage), Cl_Global.LanguageSetting.ActualLanguage)],
                            m_vdDocument1, m_currBaustelle.Name, m_currGewerk.Name, m_allPointsAndLines, m_clTranformation.GetLocType(), m_clBaseUnit.ViewStatus);

                        // These subscriptions let the assistant drive the form: measurement button
                        // state, point or line selection, excavator visibility, split view,
                        // fixpoint height, large messages and its own closing.
                        baugrube.DisableMeasurementButton += DisableMeasurementButton;
                        baugrube.EnableMeasurementButton += EnableMeasurementButton;
                        baugrube.PointOrLineSelect += BUT_PointOrLineSelect_Click;
                        baugrube.DeletePointFromStack += DeletePointFromStack;
                        baugrube.ExcavatorHide += ExcavatorHide;
                        baugrube.ExcavatorShow += ExcavatorShow;
                        baugrube.SplitOn += SplitOn;
                        baugrube.SplitOff += SplitOff;
                        baugrube.FormBaugrubeClose += frmBaugrube_FormClosed;
                        baugrube.InfoChooseNextPoint += InfoChooseNextPoint;
                        baugrube.DetermineHeightOfFixpoint += Sidebar_Hoehenabnahme;
                        baugrube.ShowBigMessage += ShowBigMessage;

                        // Marks the excavation pit as the active assistant. DisableCustomButtons
                        // then receives the point-measure, line-measure and assistant button names
                        // with the Strong change mode.
                        assistantActive = eAssistantActive.baugrube;
                        DisableCustomButtons(new HashSet<string>() { BUT_PointMeasure.Name, BUT_LineMeasure.Name, BUT_Assistenten.Name }, buttonChange.Strong);
                        // Fill layer and homogeneous zone assistants that already exist get their
                        // measurements disabled while the excavation pit runs.
                        if (schuettlage != null) schuettlage.DisableMessungen = true;
                        if (homogenbereich != null) homogenbereich.DisableMessungen = true;
                        break;
                    #endregion

                    #region Schüttlage
                    case NaviUtils.eWizard.eFillLayer:
                        // BUT_Prahm is enabled with image 2 because, once schuettlage exists, its
                        // click handler reopens this assistant.
                        BUT_Prahm.ImageIndex = 2;
                        BUT_Prahm.Enabled = true;
                        // The fill layer assistant is created only once. It receives the machine
                        // name plus the sensor connection's IP address and CAN bus port.
                        if (schuettlage == null)
                        {
                            schuettlage = new Sources.Assistenten.Schuettlage(m_currBaustelle.Name, m_currGewerk.Name,
                                Cl_Global.MachineUserConfig.Machine.Name,
                                Cl_Global.MachineUserConfig.Machine.Connections.SensorConnection.ConnectionData.ipAddress,
                                Cl_Global.MachineUserConfig.Machine.Connections.SensorConnection.ConnectionData.ipPortCanbus,
                                m_clDgmApp, m_vdDocument1);
                            schuettlage.ReleaseDgm += ReleaseDgm;
                            schuettlage.DisableMeasurementButton += DisableMeasurementButton;
                            schuettlage.EnableMeasurementButton += EnableMeasurementButton;
                            schuettlage.SlaMaximizeButton += SlaMaximizeButton;
                            schuettlage.SlaPosition += SlaPosition;

                            // assistantActive is set only when the assistant is first created, not
                            // when an existing one is shown again.
                            assistantActive = eAssistantActive.schuettlage;                            
                        }
                        else
                        {
                            // On later selections the existing instance is shown again and the
                            // reopen button hidden, matching what BUT_Prahm_Click does.
                            schuettlage.Show();
                            BUT_Prahm.Hide();
                        }
                        break;

                    #endregion

                    #region Volume
                    case NaviUtils.eWizard.eVolume:
                        // A new volume assistant is built on every selection; it gets the drawing
                        // control so it can handle rubber-band lines and count the points of the
                        // current line.
                        volumen = new Sources.Assistenten.Volume(Cl_Global.languagesDict[(eAldenorLanguage)System.Enum.Parse(typeof(eAldenorLanguage), Cl_Global.LanguageSetting.ActualLanguage)],
                            m_vdDocument1, vdBaseControl1);

                        volumen.ClearRubberband += ClearRubberBand;
                        volumen.DrawRubberband += DrawRubberband;
                        volumen.SetLastPointOfLine += SetLastPointOfLine;
                        volumen.SetCurNrOfPointsInLine += SetCurNrOfPointsInLine;

                        assistantActive = eAssistantActive.volumen;
                        break;

                    #endregion

                    #region Kalibassi
                    case NaviUtils.eWizard.eKalibassi:
                        // Marks Kalibassi as active before it is built; it receives the machine
                        // configuration path, the transformation's location type and the point,
                        // line, fix and stake-out collections.
                        assistantActive = eAssistantActive.kalibassi;
                        kalibassi = new Sources.Assistenten.Kalibassi(
                            m_BaggerConfig.Path,
                            Cl_Global.languagesDict[(eAldenorLanguage)System.Enum.Parse(typeof(eAldenorLanguage), Cl_Global.LanguageSetting.ActualLanguage)],
                            m_clTranformation.GetLocType(),
                            m_allPointsAndLines,
                            m_allFixAndStakeOutPoints
                    );
                        // Passes the form's current point/line selection state to the assistant
                        // before its events are wired.
                        kalibassi.PointOrLineSelectActive = PointLineSelectActive;
                        kalibassi.PointOrLineSelect += BUT_PointOrLineSelect_Click;
                        kalibassi.ChangeBucketTipLocation += ChangeBucketTipLocation;
                        kalibassi.PolyCoefficientsSaved += PolyCoefficientsSaved;
                        kalibassi.PolyCoefficientsReset += PolyCoefficientsReset;
                        kalibassi.SetPoint += SetPoint;
                        kalibassi.ActivateBUT_PointOrLineSelect += ActivateBUT_PointOrLineSelect;
                        kalibassi.KBPointDefine += KBPointDefine;

                        break;
                    #endregion

                    #region CoPilot
                    case NaviUtils.eWizard.eCoPilot:
                        assistantActive = eAssistantActive.copilot;
                        // The copilot receives the parsed language value itself, not a
                        // languagesDict entry.
                        copilot = new Sources.Assistenten.Copilot((eAldenorLanguage)System.Enum.Parse(typeof(eAldenorLanguage), Cl_Global.LanguageSetting.ActualLanguage));

                        // Hosts the copilot's WPF window in a WinForms ElementHost that fills
                        // panel6; the name "CoPilot" identifies the host among panel6's controls.
                        ElementHost host = new ElementHost();
                        host.Dock = System.Windows.Forms.DockStyle.Fill;
#pragma warning disable CS0618 // Type or member is obsolete
                        host.Child = copilot.CoPilotWindow;
#pragma warning restore CS0618 // Type or member is obsolete
                        host.Name = "CoPilot";
                        panel6.Controls.Add(host);
                        host.Visible = true;

                        copilot.Close += closeCoPilotPanel;
                        copilot.CopilotStartPointDelegate += CopilotStartPoint;
                        copilot.CopilotAlbDelegate += CopilotAlb;
                        copilot.PointOrLineSelect += BUT_PointOrLineSelect_Click;

                        // Sets the bucket tip display to arrow and tip before the copilot panel is
                        // shown.
                        ChangeBucketTipLocation(ObviZa.eBucketTipLocation.bucketArrowandTip);
                        showCoPilotPanel();
                        break;
                    #endregion

                    #region Homogenbereich
                    case NaviUtils.eWizard.eHomogenbereich:
                        try
                        {
                            log.Debug("Case Homogenbereich");

                            // A homogeneous zone assistant that is already open is torn down
                            // first. Its icon is looked up by name across all nested controls of
                            // panel1, only the first match is removed, then the assistant is
                            // closed and dropped.
                            if (homogenbereich != null)
                            {
                                log.Debug("Reset Homogenbereich");
                                System.Windows.Forms.Control[] homogenbereich_Icon = panel1.Controls.Find("IconHomogenbereich", true);
                                if (homogenbereich_Icon.Length > 0)
                                {
                                    panel1.Controls.Remove(homogenbereich_Icon[0]);
                                }
                                homogenbereich.Close();
                                homogenbereich = null;
                            }

                            // Licensing Homogenbereich
                            if (obmeno.LizenzServer.Model.LizenzServer_Model.Instance.Check_Lizenz(obmeno.LizenzServer.Model.eProgram.HOBA,
                                System.Reflection.Assembly.GetAssembly(typeof(OBMENO_HobA_Assistent.Sidebar)).GetName().Version,
                                zendeNia.Global.Cl_Global.Language,
                                obmeno.LizenzServer.Model.eParentAssembly.NONE))
                            {
                                // Reached only when the license check for HOBA passes, using the
                                // version of the assembly that holds the HobA Sidebar type. If the
                                // check fails, no new assistant is made and any earlier one is
                                // already gone.
                                log.Debug("New Homogenbereich");
                                // The assistant gets the minimised, normal and selection panels it
                                // will switch between.
                                homogenbereich
                                     = new Sources.Assistenten.Homogenbereich(
                                        Cl_Global.languagesDict[(eAldenorLanguage)Enum.Parse(typeof(eAldenorLanguage), Cl_Global.LanguageSetting.ActualLanguage)],
                                        m_vdDocument1,
                                        panel_HobA_Min, panel_HobA_Max_Normal, panel_HobA_Max_Auswahl);

                                // Marks the homogeneous zone as active before its event handlers
                                // are attached.
                                assistantActive = eAssistantActive.homogenbereich;

                                log.Debug("Homogenbereich - Set EventHandlers");
                                // The assistant uses these events to toggle measurement buttons,
                                // right-hand menu buttons, selection images and its own closing.
                                homogenbereich.DisableMeasurementButton += DisableMeasurementButton;
                                homogenbereich.EnableMeasurementButton += EnableMeasurementButton;
                                homogenbereich.MenuButtonsMenuRight += Hoba_ButtonsMenuRight;
                                homogenbereich.CloseHomogenbereich += CloseHomogenbereich;
                                homogenbereich.OpenSelectionImages += OpenSelectionImages;
                                homogenbereich.CloseSelectionImages += CloseSelectionImages;

                                log.Debug("Homogenbereich - Add Sidebar");
                                // AddSidebar runs before the main control is hosted below.
                                homogenbereich.AddSidebar();

                                log.Debug("Homogenbereich - Integration in Navi");
                                // create and insert WPF UserControl in .Net Form
                                ElementHost host_homogenbereich = new ElementHost();
                                // The host fills the normal panel with a transparent background
                                // and sizes itself automatically.
                                host_homogenbereich.Dock = System.Windows.Forms.DockStyle.Fill;
                                host_homogenbereich.BackColor = System.Drawing.Color.Transparent;
                                host_homogenbereich.AutoSize = true;
                                // The hosted WPF control is the shared mainControl of the HobA
                                // Maincontroller, not an element created here.
                                host_homogenbereich.Child = OBMENO_HobA_Assistent.Maincontroller.mainControl;
                                host_homogenbereich.Name = "Homogenbereich";
                                // Clearing the normal panel first leaves this host as its only
                                // control; the panel is then shown and brought above its siblings.
                                panel_HobA_Max_Normal.Controls.Clear();
                                panel_HobA_Max_Normal.Controls.Add(host_homogenbereich);
                                host_homogenbereich.Visible = true;
                                panel_HobA_Max_Normal.Visible = true;
                                panel_HobA_Max_Normal.BringToFront();

                                // Once the assistant is integrated, the right-hand menu buttons
                                // handler is called with false.
                                Hoba_ButtonsMenuRight(false);
                            }
                        }
                        catch (EvviVel.ObmenoMessageException mmc)
                        {
                            // Meldung wird vom ObmenoMessageHandler verworfen -> Eigenen MessagePanel
                            EvviVel.EvviVel.UpdateMessageManager(mmc.FullMessage,
                                new EvviVel.ObmenoMessageDisplayTypeBox());

                        }
                        catch (Exception moe)
                        {
                            // A message exception is shown in its own message box and goes no
                            // further. Any other exception has its message and stack trace logged,
                            // and the bare throw rethrows it with the original stack.
                            log.Error(moe.Message);
                            log.Error(moe.StackTrace);
                            throw;
                        }
                        break;
                        #endregion

                }
            
            }
        }
        /// <summary>
        /// Menu for aufmassblatt and dxf export.
        /// Opens a new subform with different options which can be selected.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BUT_Aufmassblatt_Click(object sender, System.EventArgs e)
        {            
            // The first entry is the export button's text. The two options use translated labels,
            // falling back to the German or English defaults given here.
            using (jaltaVan.FRM_Choice dlg = new jaltaVan.FRM_Choice(new string[] {
                BUT_ExportPlan.Text,
                Cl_Global.m_clResources.Translate("Glossar_Aufmass", "Aufmaß"),
                "DXF " + Cl_Global.m_clResources.Translate("Glossar_Export", "Export")
                }))
            {
                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
                {
                    return;
                }

                // The chosen label is mapped back to an export type; only the measurement sheet
                // and DXF export cases act, and any other value does nothing.
                switch (NaviUtils.ExportPlan.GetSelectedType(dlg.ChoosenResult))
                {
                    case NaviUtils.eExportWhat.eAufmass:
                        AufmassBlatt();
                        break;
                    case NaviUtils.eExportWhat.eDxf:
                        DxfExport();
                        break;
                }
            }           
        }
        /// <summary>
        /// Starten und Stoppen der Simulation.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BUT_Simulation_Stop_Start_Click(object sender, EventArgs e)
        {
            // The image alternates between 3 and 2 while the flag below is inverted on each click.
            // The two stay in step only if they start in step.
            if (BUT_Simulation_Stop_Start.ImageIndex == 3)
            {
                BUT_Simulation_Stop_Start.ImageIndex = 2;
            }
            else
            {
                BUT_Simulation_Stop_Start.ImageIndex = 3;
            }

            m_SimulationUpDownStop = !m_SimulationUpDownStop;
        }

        private void BUT_Center_Click(object sender, EventArgs e)
        {
            // After centring the machine, an active pan is ended so that queued pan keys are
            // discarded.
            MachineToCenter();

            // nach dem Zentrieren alle Keyboard-Eingaben für PAN löschen
            if (this.m_PanActive)
            {
                // Focus moves to the drawing panel and then the drawing control, so the Escape key
                // sent below reaches the drawing control.
                this.PNL_Drawing.Focus();
                this.vdBaseControl1.Focus();
                // In the top-forward view, auto-zoom to centre is switched back on.
                if (this.m_eAktView == talreLia.eView.Top_Forward) this.m_clBaseMaschine.AutoZoomToCenter = true;
                // The running drawing command is cancelled, then Escape is sent. The pan button is
                // reset to white and the pan flag cleared, so the next click starts a new pan.
                this.m_vdDocument1.CommandAction.Cancel1();
                SendKeys.Send("{ESC}");
                this.BUT_Pan.BackColor = System.Drawing.Color.White;
                this.m_PanActive = false;
            }
        } 

        private void BUT_Schraffur_Click(object sender, EventArgs e)
        {
            // Each click flips the hatch flag. Visible hatches show an amber button (255, 204, 0);
            // hidden hatches show white, and every hatch in the document follows the flag.
            Schraffur = !Schraffur;
            if (Schraffur)
            {
                BUT_Schraffur.BackColor = System.Drawing.Color.FromArgb(255, 204, 0);
                CL_obmenoVDRAW.SetVisibilityOfAllHatches(this.m_vdDocument1, true);
            }
            else
            {
                BUT_Schraffur.BackColor = System.Drawing.Color.White;
                CL_obmenoVDRAW.SetVisibilityOfAllHatches(this.m_vdDocument1, false);
            }
        } 
        #endregion

        #region Core
        private void BUT_Prahm_Click(object sender, EventArgs e)
        {
            // The button has three roles, checked in order: reopen the fill layer assistant if it
            // exists, else cycle the pram status on machines with a pram, else toggle tilt
            // normalisation.
            if (schuettlage != null)
            {
                schuettlage.Show();
                this.BUT_Prahm.Hide();
            }
            else
            {                
                if (IstBaggerWithPrahm)
                {
                    // Pram cycle: Undefinied goes to Moving with the normal colour, Moving goes to
                    // Anchored with the golden colour, and any other status, such as Anchored,
                    // goes back to Moving.
                    if (m_clBagger.Pram.Status == talreLia.ePramStatus.Undefinied)
                    {
                        BUT_Prahm.ImageIndex = 0;
                        BUT_Prahm.BackColor = m_StateDepColor[buttonModeColors.NormalEnabled];
                        m_clBagger.Pram.Status = talreLia.ePramStatus.Moving;
                    }
                    else if (m_clBagger.Pram.Status == talreLia.ePramStatus.Moving)
                    {
                        BUT_Prahm.ImageIndex = 0;
                        BUT_Prahm.BackColor = m_StateDepColor[buttonModeColors.GoldenEnabled];
                        m_clBagger.Pram.Status = talreLia.ePramStatus.Anchored;
                    }
                    else
                    {
                        BUT_Prahm.ImageIndex = 0;
                        BUT_Prahm.BackColor = m_StateDepColor[buttonModeColors.NormalEnabled];
                        m_clBagger.Pram.Status = talreLia.ePramStatus.Moving;
                    }
                    // The new status is remembered so BUT_MarkTouched_Click can restore it after
                    // it has set the status to Undefinied.
                    lastPramStatus = m_clBagger.Pram.Status;
                }
                else
                {
                    // Without a pram the button flips tilt normalisation. Image 1 means the tilt
                    // sensor is being normalised; image 0 means weights are shown.
                    m_clBagger.Loeffel.TiltNormalizeNull = !m_clBagger.Loeffel.TiltNormalizeNull;
                    if (m_clBagger.Loeffel.TiltNormalizeNull)  // Neigungssensor normieren
                    {
                        BUT_Prahm.ImageIndex = 1;
                    }
                    else // Gewichte anzeigen
                    {
                        BUT_Prahm.ImageIndex = 0;
                    }
                }
            }
        }
        
        private void BUT_MarkTouched_Click(object sender, EventArgs e)
        {
            // If marking is on, the click turns it off, resets the button colour and sets the pram
            // status to Undefinied. If marking is off, it turns it on with a green button and
            // restores lastPramStatus. The flag is flipped last.
            if (markPointsTouched) 
            {
                BUT_MarkTouched.BackColor = m_StateDepColor[buttonModeColors.NormalEnabled];
                m_clBagger.Pram.Status = talreLia.ePramStatus.Undefinied;
            }
            else
            {
                BUT_MarkTouched.BackColor = m_StateDepColor[buttonModeColors.GreenEnabled];
                m_clBagger.Pram.Status = lastPramStatus;
            }
            markPointsTouched = !markPointsTouched;
        }

        private void BUT_ProvokeCrash2_Click(object sender, EventArgs e)
        {
            // Switching between the fixed and free position happens only in the top-forward view.
            // In any other view the click just reapplies the current distance.
            if (m_eAktView == talreLia.eView.Top_Forward)
            {
                if (this.TfPosition == eTfPosition.fix)
                {
                    // Fixed to free: the Y distance becomes half the view size (a view size of 40
                    // gives an offset of 20) and the button shows image 7.
                    this.TfYdistance = this.m_vdDocument1.ViewSize / 2;
                    this.TfPosition = eTfPosition.free;
                    this.BUT_ProvokeCrash2.ImageIndex = 7;
                    this.BUT_ProvokeCrash2.Visible = true;
                }
                else
                {
                    // Free to fixed: the distance goes back to 0 and the button shows image 6.
                    this.TfYdistance = 0;
                    this.TfPosition = eTfPosition.fix;
                    this.BUT_ProvokeCrash2.ImageIndex = 6;
                    this.BUT_ProvokeCrash2.Visible = true;
                }
            }
            // The offset is passed to the machine view on every click, whatever the current view.
            this.m_clBaseMaschine.TopForwardOffsetY = this.TfYdistance;
        }

        private void BUT_Neigung_Click(object sender, EventArgs e)
        {
            // The image index and the inclination unit both step through 0, 1, 2 and wrap, so from
            // 2 the next click gives 0. They stay paired only if they start on the same index.
            BUT_Neigung.ImageIndex = (BUT_Neigung.ImageIndex + 1) % 3;
            inclinationUnit = (unit_inclination)(((int)inclinationUnit + 1) % 3);
            // The shield sensor angle is shown when m_bShowRaupe is set; otherwise the tilt bucket
            // sensor angle is used. The text is formatted in the new unit for the swivel bucket
            // feature.
            var wkl = m_bShowRaupe ? m_dWklShieldsensor : m_dWklSchwenkloeffelsensor;
            BUT_Neigung.Text = GetNeigungText(wkl, inclinationUnit, GalvoNix.eLöffelMerkmal.schwenken);
        }

        #endregion
        #endregion
    }
}
