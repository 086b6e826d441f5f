/*
 * Partial FRM_First code that opens a read-only detail view for the entry picked in LISTBOX_Edit
 * and fills that list again after machine editing. ListBox_Details_Click branches on the name of
 * m_ActiveButton, loads the selected entity through GalvoNix_Data_Navi in temporarily mode, copies
 * its fields into cl_Panel_Define_BaustelleEntwurf or cl_Panel_Connections1, hides the list, and
 * leaves the form buttons disabled until a save or cancel delegate runs. The small handlers add or
 * remove Click subscriptions on LISTBOX_Edit.NewButton.
 * FRM_First_Activated_after_Machine_ListBoxEdit gathers machine and rover names into m_Liste,
 * preselects the configured one, and in editMode.New also loads it and writes a change log entry.
 */
using System;
using System.Drawing;
using System.IO;
using System.Timers;
using System.Windows.Forms;
using jaltaVan;
using garviLor.Sources.Forms_Configuration;
using zendeNia.Global;
using OBMENOMessageBoxen;
using OBMENOTastatur;
using SELNOZO;
using GalvoNix;
using Log = obmeno.Util.Logger;
using VectorDraw.Actions;
using VectorDraw.Geometry;
using VectorDraw.Render;
using MathNet.Numerics;


namespace garviLor {
    public partial class FRM_First : TFRM_BandeU_Buttons, IHandles_Buttons {

        // START common variables and functions for ListView, Edit and Cancel



        private void ListBox_Details_Click(object sender, EventArgs e)
        {

            // Without an active button there is no branch to pick, so nothing changes: edit mode
            // and cancel mode are set only after this check.
            if (m_ActiveButton == null)
            {
                return;
            }

            // The mode and cancel mode are set before any branch runs, so a branch that returns
            // early must set m_editMode back to None itself where that matters, as the empty-list
            // branches do.
            m_editMode = editMode.Details;
            SwitchCancelMode(CancelMode.Cancel);

            Boolean success;

            // The switch keys on the control Name string, so renaming a button in the designer
            // silently sends it to the default branch, which only disables the buttons.
            switch (m_ActiveButton.Name)
            {
                case "BUT_Baustelle":
                #region BUT_Baustelle
                    // An empty list has nothing to select, so CurSelection would give no usable
                    // name; the message box is shown and the mode is reset before leaving.
                    if (LISTBOX_Edit.Items.Count == 0)
                    {
                        ObmenoMessageBox mbox = new ObmenoMessageBox(
                              MsgTitle.Achtung, ButLayout.Cancel, "\r\nKeine Baustelle gefunden!",  //hardcRet
                              new Point(0, 0), new Size(720, 560));
                        using (mbox)
                        {
                            if (mbox.ShowDialog() == DialogResult.OK)
                            {
                                mbox.Dispose();
                            }
                        }
                        m_editMode = editMode.None;
                        return;
                    }

                    // The Baustelle details need baustelleNew to be set; without it the panel is
                    // not opened at all.
                    if (this.baustelleNew==null){
                        ObmenoMessageBox mbox = new ObmenoMessageBox(
                              MsgTitle.Achtung, ButLayout.Cancel, "\r\n Keine Baustelle vorhanden!\r\n Vorgang nicht ausführbar!",  //hardcRet
                              new Point(0, 0), new Size(720, 560));
                        using (mbox)
                        {
                            if (mbox.ShowDialog() == DialogResult.OK)
                            {
                                mbox.Dispose();
                            }
                        }
                        m_editMode = editMode.None;
                        return;
                    }

                    // The selected list text goes into the first name slot; the other name slots
                    // stay empty for a Baustelle lookup. eModus.temporarily makes the following
                    // GetEntityObject call read back the object loaded here.
                    success = GalvoNix_Data_Navi.SetEntityObject
                            (
                                GalvoNix_Data_Navi.eEntity.Baustelle,
                                GalvoNix_Data_Navi.eStatus.None,
                                LISTBOX_Edit.CurSelection,
                                string.Empty,
                                string.Empty,
                                string.Empty,
                                GalvoNix_Data_Navi.eModus.temporarily
                            );

                    // On a failed lookup the panel is left untouched and the list stays visible;
                    // the method returns before EnableButtons(false), so the form buttons stay as
                    // they were.
                    if (!success)
                    {
                        ObmenoMessageBox mbox = new ObmenoMessageBox(
                              MsgTitle.Achtung, ButLayout.Cancel, "Baustelle: " + LISTBOX_Edit.CurSelection + " nicht gefunden!!",  //hardcRet
                              new Point(0, 0), new Size(720, 560));
                        using (mbox)
                        {
                            if (mbox.ShowDialog() == DialogResult.OK)
                            {
                                mbox.Dispose();
                            }
                        }
                        return;
                    }

                    // GetEntityObject is read with the same eModus.temporarily that
                    // SetEntityObject used; the as cast gives null if the returned object is not a
                    // CL_Baustelle.
                    baustelleNewSelected = GalvoNix_Data_Navi.GetEntityObject(GalvoNix_Data_Navi.eGeneralizedEntity.Baustelle, GalvoNix_Data_Navi.eModus.temporarily) as GalvoNix.CL_Baustelle;

                    // The Baustelle name box is made read-only and disabled, so the detail view
                    // shows the name but cannot change it.
                    this.cl_Panel_Define_BaustelleEntwurf.TXTBaustelle.Text = baustelleNewSelected.Name;
                    this.cl_Panel_Define_BaustelleEntwurf.TXTBaustelle.BorderStyle = BorderStyle.None;
                    this.cl_Panel_Define_BaustelleEntwurf.TXTBaustelle.ReadOnly = true;
                    this.cl_Panel_Define_BaustelleEntwurf.TXTBaustelle.Enabled = false;
                    // Path.GetFileName keeps only the part after the last directory separator, so
                    // a stored path such as C:\data\site.txt shows as site.txt; a null path gives
                    // null, which the TextBox shows as empty text.
                    this.cl_Panel_Define_BaustelleEntwurf.TXTLokalisierung.Text = Path.GetFileName(baustelleNewSelected.Lokalisierung);
                    this.cl_Panel_Define_BaustelleEntwurf.TXTLokalisierung.BorderStyle = BorderStyle.None;
                    this.cl_Panel_Define_BaustelleEntwurf.TXTLokalisierung.ReadOnly = true;
                    this.cl_Panel_Define_BaustelleEntwurf.TXTFestpunkte.Text = Path.GetFileName(baustelleNewSelected.Festpunkte);
                    this.cl_Panel_Define_BaustelleEntwurf.TXTFestpunkte.BorderStyle = BorderStyle.None;
                    this.cl_Panel_Define_BaustelleEntwurf.TXTFestpunkte.ReadOnly = true;

                    // Only one of the two inner panels is visible, so the shared
                    // cl_Panel_Define_BaustelleEntwurf shows the Baustelle fields here and the
                    // Entwurf fields in the BUT_Entwurf branch.
                    this.cl_Panel_Define_BaustelleEntwurf.PnlBaustelleDetails.Visible = true;
                    this.cl_Panel_Define_BaustelleEntwurf.PnlEntwurfDetails.Visible = false;
                    this.cl_Panel_Define_BaustelleEntwurf.Visible = true;
                    LISTBOX_Edit.Visible = false;

                    // The index and text are stored after the panel is filled, so they describe
                    // the row whose details are now on screen.
                    m_lastSelectedIndex = LISTBOX_Edit.SelectedIndex;
                    m_lastSelectedString = LISTBOX_Edit.CurSelection;

                    // The navigation labels and picture box are hidden while the detail panel is
                    // shown.
                    LBL_Baustelle.Visible = false;
                    LBL_Entwurf.Visible = false;
                    LBL_Löffel.Visible = false;
                    LBL_Maschine.Visible = false;
                    PBOX_Navi.Visible = false;

                    // wire it up only one time !!! later on 

                    if (cl_Panel_Define_BaustelleEntwurf.PerformNextDelegate == null)
                    {
                        // The null check on PerformNextDelegate keeps the Save and Cancel handlers
                        // from being added twice. BUT_Baustelle and BUT_Entwurf share
                        // cl_Panel_Define_BaustelleEntwurf, so once either branch has wired it,
                        // the other branch skips this block.
                        LISTBOX_Edit.Wire_Next(cl_Panel_Define_BaustelleEntwurf);
                        cl_Panel_Define_BaustelleEntwurf.Wire(LISTBOX_Edit);
                        cl_Panel_Define_BaustelleEntwurf.PerformNextDelegate += new DelegatePerformNext(Save_BaustelleEntwurf);
                        cl_Panel_Define_BaustelleEntwurf.PerformNextDelegateCancel += new DelegatePerformNext(Cancel_BaustelleEntwurf);
                    }
                    break;
                #endregion

                case "BUT_Entwurf":
                #region BUT_Entwurf
                    // Same empty-list guard as for BUT_Baustelle, with its own message text, and
                    // again m_editMode is reset to None before returning.
                    if (LISTBOX_Edit.Items.Count == 0)
                    {
                        ObmenoMessageBox mbox = new ObmenoMessageBox(
                              MsgTitle.Achtung, ButLayout.Cancel, "\r\nKein Gewerk gefunden!",  //hardcRet
                              new Point(0, 0), new Size(720, 560));
                        using (mbox)
                        {
                            if (mbox.ShowDialog() == DialogResult.OK)
                            {
                                mbox.Dispose();
                            }
                        }
                        m_editMode = editMode.None;
                        return;
                    }
                    // A Gewerk lookup is scoped by the Baustelle name taken from baustelleNew, so
                    // without it no lookup is possible and the method returns.
                    if (this.baustelleNew == null)
                    {
                        ObmenoMessageBox mbox = new ObmenoMessageBox(
                              MsgTitle.Achtung, ButLayout.Cancel, "\r\n Kein Gewerk vorhanden!\r\n Vorgang nicht ausführbar!",  //hardcRet
                              new Point(0, 0), new Size(720, 560));
                        using (mbox)
                        {
                            if (mbox.ShowDialog() == DialogResult.OK)
                            {
                                mbox.Dispose();
                            }
                        }
                        m_editMode = editMode.None;
                        return;
                    }

                    // Here the Baustelle name from baustelleNew fills the first name slot and the
                    // selected list text the second, so the Gewerk is searched under the current
                    // Baustelle, not under a Baustelle chosen in the list.
                    success = GalvoNix_Data_Navi.SetEntityObject
                               (
                                   GalvoNix_Data_Navi.eEntity.Gewerk,
                                   GalvoNix_Data_Navi.eStatus.None,
                                   this.baustelleNew.Name,
                                   LISTBOX_Edit.CurSelection,
                                   string.Empty,
                                   string.Empty,
                                   GalvoNix_Data_Navi.eModus.temporarily
                               );

                    if (!success)
                    {
                        ObmenoMessageBox mbox = new ObmenoMessageBox(
                              MsgTitle.Achtung, ButLayout.Cancel, "Gewerk: " + LISTBOX_Edit.CurSelection + " nicht gefunden!!",  //hardcRet
                              new Point(0, 0), new Size(720, 560));
                        using (mbox)
                        {
                            if (mbox.ShowDialog() == DialogResult.OK)
                            {
                                mbox.Dispose();
                            }
                        }
                        return;
                    }

                    // The result is cast to GalvoNix.CL_Gewerk; its Dgm1, Dgm2, Dxf and
                    // Absteckpunkte paths fill the Entwurf fields below.
                    gewerkNewSelected = GalvoNix_Data_Navi.GetEntityObject(GalvoNix_Data_Navi.eGeneralizedEntity.Gewerk, GalvoNix_Data_Navi.eModus.temporarily) as GalvoNix.CL_Gewerk;

                    // TXTBaustelle shows baustelleNew.Name, the Baustelle the Gewerk was looked up
                    // under, locked against edits like the Gewerk name below.
                    this.cl_Panel_Define_BaustelleEntwurf.TXTBaustelle.Text = baustelleNew.Name;
                    this.cl_Panel_Define_BaustelleEntwurf.TXTBaustelle.BorderStyle = BorderStyle.None;
                    this.cl_Panel_Define_BaustelleEntwurf.TXTBaustelle.Enabled = false;
                    this.cl_Panel_Define_BaustelleEntwurf.TXTBaustelle.ReadOnly = true;

                    // TXTBaustelleEntwurf shows the Gewerk name and is locked the same way as
                    // TXTBaustelle.
                    this.cl_Panel_Define_BaustelleEntwurf.TXTBaustelleEntwurf.Text = gewerkNewSelected.Name;
                    this.cl_Panel_Define_BaustelleEntwurf.TXTBaustelleEntwurf.BorderStyle = BorderStyle.None;
                    this.cl_Panel_Define_BaustelleEntwurf.TXTBaustelleEntwurf.ReadOnly = true;
                    this.cl_Panel_Define_BaustelleEntwurf.TXTBaustelleEntwurf.Enabled = false;

                    // The four file fields show only file names through Path.GetFileName, as in
                    // the Baustelle branch; a null path leaves the box empty.
                    this.cl_Panel_Define_BaustelleEntwurf.TXTDgm1.Text = Path.GetFileName(gewerkNewSelected.Dgm1);
                    this.cl_Panel_Define_BaustelleEntwurf.TXTDgm1.BorderStyle = BorderStyle.None;
                    this.cl_Panel_Define_BaustelleEntwurf.TXTDgm1.ReadOnly = true;

                    this.cl_Panel_Define_BaustelleEntwurf.TXTDgm2.Text = Path.GetFileName(gewerkNewSelected.Dgm2);
                    this.cl_Panel_Define_BaustelleEntwurf.TXTDgm2.BorderStyle = BorderStyle.None;
                    this.cl_Panel_Define_BaustelleEntwurf.TXTDgm2.ReadOnly = true;

                    this.cl_Panel_Define_BaustelleEntwurf.TXTDxf.Text = Path.GetFileName(gewerkNewSelected.Dxf);
                    this.cl_Panel_Define_BaustelleEntwurf.TXTDxf.BorderStyle = BorderStyle.None;
                    this.cl_Panel_Define_BaustelleEntwurf.TXTDxf.ReadOnly = true;

                    this.cl_Panel_Define_BaustelleEntwurf.TXTAbsteckpunkte.Text = Path.GetFileName(gewerkNewSelected.Absteckpunkte);
                    this.cl_Panel_Define_BaustelleEntwurf.TXTAbsteckpunkte.BorderStyle = BorderStyle.None;
                    this.cl_Panel_Define_BaustelleEntwurf.TXTAbsteckpunkte.ReadOnly = true;

                    // The visibility of the two inner panels is the reverse of the Baustelle
                    // branch, so the same panel now shows the Entwurf fields.
                    this.cl_Panel_Define_BaustelleEntwurf.PnlBaustelleDetails.Visible = false;
                    this.cl_Panel_Define_BaustelleEntwurf.PnlEntwurfDetails.Visible = true;
                    this.cl_Panel_Define_BaustelleEntwurf.Visible = true;

                    LISTBOX_Edit.Visible = false;

                    // Stored after the panel is filled, so they refer to the Gewerk row on screen.
                    m_lastSelectedIndex = LISTBOX_Edit.SelectedIndex;
                    m_lastSelectedString = LISTBOX_Edit.CurSelection;

                    LBL_Baustelle.Visible = false;
                    LBL_Entwurf.Visible = false;
                    LBL_Löffel.Visible = false;
                    LBL_Maschine.Visible = false;
                    PBOX_Navi.Visible = false;

                    // wire it up only one time !!! later on

                    if (cl_Panel_Define_BaustelleEntwurf.PerformNextDelegate == null)
                    {
                        // Reached only if BUT_Baustelle has not already wired the shared panel,
                        // because both branches test the same PerformNextDelegate.
                        LISTBOX_Edit.Wire_Next(cl_Panel_Define_BaustelleEntwurf);
                        cl_Panel_Define_BaustelleEntwurf.Wire(LISTBOX_Edit);
                        cl_Panel_Define_BaustelleEntwurf.PerformNextDelegate += new DelegatePerformNext(Save_BaustelleEntwurf);
                        cl_Panel_Define_BaustelleEntwurf.PerformNextDelegateCancel += new DelegatePerformNext(Cancel_BaustelleEntwurf);
                    }
                    break;
                #endregion

                case "BUT_Maschine":
                #region BUT_Maschine
                    // The machine kind is worked out from the selected name alone;
                    // GeneralizedEntity then maps that eEntity to Bagger, Raupe or something else,
                    // which picks the branch below.
                    GalvoNix.GalvoNix_Data_Navi.eEntity entity = GalvoNix.GalvoNix_Data_Navi.GetMachineTypeOfEntityName(LISTBOX_Edit.CurSelection);
                    // The connections panel is told to read its data in temporarily mode, matching
                    // the SetEntityObject calls that follow.
                    cl_Panel_Connections1.SelectionModus = GalvoNix_Data_Navi.eModus.temporarily;
                    // In all three branches the result of SetEntityObject is stored in success.
                    // Only the rover branch checks it: a name found in no machine folder ends up
                    // there, and a failed lookup leaves no rover to show.
                    success = false;

                    // The machine name goes into the third name slot, with eStatus.Current rather
                    // than None as used for Baustelle and Gewerk.
                    if (GalvoNix_Data_Navi.GeneralizedEntity[entity] == GalvoNix.GalvoNix_Data_Navi.eGeneralizedEntity.Bagger)
                    {
                        success = GalvoNix_Data_Navi.SetEntityObject(
                            GalvoNix.GalvoNix_Data_Navi.eEntity.Bagger,
                            GalvoNix.GalvoNix_Data_Navi.eStatus.Current,
                            string.Empty, string.Empty,
                            LISTBOX_Edit.CurSelection,
                            string.Empty,
                            GalvoNix_Data_Navi.eModus.temporarily);
                        machineNewSelected = GalvoNix_Data_Navi.GetEntityObject(GalvoNix.GalvoNix_Data_Navi.eGeneralizedEntity.Bagger, GalvoNix_Data_Navi.eModus.temporarily) as CL_Machine;
                        // For Bagger and Raupe the machine type comes from dictMaschinentypEntity
                        // keyed by the loaded machine's Attributes.Typ; a Typ missing from the
                        // dictionary makes the indexer throw KeyNotFoundException.
                        machineTypeNewSelected = GalvoNix_Data_Navi.dictMaschinentypEntity[machineNewSelected.Attributes.Typ];
                    }
                    else
                        if (GalvoNix_Data_Navi.GeneralizedEntity[entity] == GalvoNix.GalvoNix_Data_Navi.eGeneralizedEntity.Raupe)
                        {
                            success = GalvoNix_Data_Navi.SetEntityObject(
                                GalvoNix.GalvoNix_Data_Navi.eEntity.Raupe,
                                GalvoNix.GalvoNix_Data_Navi.eStatus.Current,
                                string.Empty, string.Empty,
                                LISTBOX_Edit.CurSelection,
                                string.Empty,
                                GalvoNix_Data_Navi.eModus.temporarily);
                            machineNewSelected = GalvoNix_Data_Navi.GetEntityObject(GalvoNix.GalvoNix_Data_Navi.eGeneralizedEntity.Raupe, GalvoNix_Data_Navi.eModus.temporarily) as CL_Machine;
                            machineTypeNewSelected = GalvoNix_Data_Navi.dictMaschinentypEntity[machineNewSelected.Attributes.Typ];
                        }
                        else
                        {
                            // Anything that is neither an excavator nor a dozer machine is
                            // handled as a rover. A rover sets its type from IsSimulator and does
                            // not use the dictionary.
                            success = GalvoNix_Data_Navi.SetEntityObject(
                                GalvoNix.GalvoNix_Data_Navi.eEntity.Rover,
                                GalvoNix.GalvoNix_Data_Navi.eStatus.Current,
                                string.Empty, string.Empty,
                                LISTBOX_Edit.CurSelection,
                                string.Empty,
                                GalvoNix_Data_Navi.eModus.temporarily);
                            // On failure the mode is reset and the method returns before the
                            // connections panel is shown or the buttons are disabled.
                            if (!success)
                            {
                                using (ObmenoMessageBox mbox = new ObmenoMessageBox(
                                      MsgTitle.Achtung, ButLayout.Cancel, "Maschine: " + LISTBOX_Edit.CurSelection + " nicht gefunden!!",  //hardcRet
                                      new Point(0, 0), new Size(720, 560)))
                                {
                                    mbox.ShowDialog();
                                }
                                m_editMode = editMode.None;
                                return;
                            }
                            roverNewSelected = GalvoNix_Data_Navi.GetEntityObject(GalvoNix.GalvoNix_Data_Navi.eGeneralizedEntity.Rover, GalvoNix_Data_Navi.eModus.temporarily) as CL_Rover;
                            // IsSimulator picks between the two rover entity kinds;
                            // machineNewSelected is not touched in this branch.
                            if (roverNewSelected.IsSimulator)
                                machineTypeNewSelected = GalvoNix.GalvoNix_Data_Navi.eEntity.RoverSimulator;
                            else
                                machineTypeNewSelected = GalvoNix.GalvoNix_Data_Navi.eEntity.Rover;
                        }
                    // The same type is given to both MachineType and Entity of the panel.
                    cl_Panel_Connections1.MachineType = machineTypeNewSelected;
                    cl_Panel_Connections1.Entity = machineTypeNewSelected;
                    // Both Machine and Rover are handed over; the one that the chosen branch did
                    // not load keeps whatever the field held from an earlier call.
                    cl_Panel_Connections1.Machine = machineNewSelected;
                    cl_Panel_Connections1.Rover = roverNewSelected;
                    // BringToFront puts the panel above the other controls it shares space with
                    // once the list is hidden.
                    cl_Panel_Connections1.Visible = true;
                    LISTBOX_Edit.Visible = false;
                    cl_Panel_Connections1.BringToFront();

                    // Stored after the panel setup, so they refer to the machine row shown in the
                    // connections panel.
                    m_lastSelectedIndex = LISTBOX_Edit.SelectedIndex;
                    m_lastSelectedString = LISTBOX_Edit.CurSelection;

                    LBL_Baustelle.Visible = false;
                    LBL_Entwurf.Visible = false;
                    LBL_Löffel.Visible = false;
                    LBL_Maschine.Visible = false;
                    PBOX_Navi.Visible = false;

                    // wire it up only one time !!! later on

                    if (cl_Panel_Connections1.PerformNextDelegate == null)
                    {
                        LISTBOX_Edit.Wire_Next(cl_Panel_Connections1); // this will (re)set the PerformNextDelegate allways to NULL !!
                        // The Save and Cancel handlers are added after Wire_Next, so they are the
                        // ones left attached to the panel.
                        cl_Panel_Connections1.PerformNextDelegate += new DelegatePerformNext(Save_Connections);
                        cl_Panel_Connections1.PerformNextDelegateCancel += new DelegatePerformNext(Cancel_Connections);
                    }
                    break;
                #endregion

                case "BUT_Löffel":
                #region BUT_Löffel
                    break;

                default:
                    break;
                #endregion
            }

            // Reached by every branch that did not return early, including BUT_Löffel and the
            // default branch, which show no panel.
            this.EnableButtons(false); // damit muss nun ein save oder cancel kommen
        }


        /// <summary>
        /// Shows the list and detaches the list's own BUT_New_Click from its New button.
        /// </summary>
        private void ListboxView_Init()
        {
            LISTBOX_Edit.Visible = true;
            // Removing with a newly created delegate works because delegates compare by target and
            // method; if that handler is not attached, the removal does nothing.
            LISTBOX_Edit.NewButton.Click -= new EventHandler(LISTBOX_Edit.BUT_New_Click);

        }

        /// <summary>
        /// Runs from the New button's Click; it detaches itself first, so it handles only one click
        /// per subscription, then disables the form buttons.
        /// </summary>
        private void ListBox_EditStarted(object sender, EventArgs e)
        {
            // After this removal a later click on New no longer reaches this handler unless it is
            // subscribed again.
            LISTBOX_Edit.NewButton.Click -= new EventHandler(ListBox_EditStarted);
            this.EnableButtons(false);
        }

        /// <summary>
        /// Cancel only detaches ListBox_EditStarted; it leaves the form buttons unchanged.
        /// </summary>
        private void ListBox_EditCancel(object sender, EventArgs e)
        {
            LISTBOX_Edit.NewButton.Click -= new EventHandler(ListBox_EditStarted);
        }

        /// <summary>
        /// Rebuilds the machine list and, in editMode.New, loads the configured machine or rover as
        /// the new selection and records the import in the change log.
        /// </summary>
        private void FRM_First_Activated_after_Machine_ListBoxEdit(object sender, EventArgs e)
        {
            // m_Liste is cleared first so names from an earlier run are not listed twice.
            m_Liste.Clear();

            // Names are gathered in this order: Bagger, then BaggerSimulator, then Rover, each
            // with eStatus.None and empty scope names.
            foreach (string machineName in GalvoNix_Data_Navi.GetNamesOfEntityObjects(
                GalvoNix.GalvoNix_Data_Navi.eEntity.Bagger,
                GalvoNix.GalvoNix_Data_Navi.eStatus.None,
                string.Empty, string.Empty, string.Empty))
                m_Liste.Add(machineName);

            foreach (string simulatorName in GalvoNix_Data_Navi.GetNamesOfEntityObjects(
                GalvoNix.GalvoNix_Data_Navi.eEntity.BaggerSimulator,
                GalvoNix.GalvoNix_Data_Navi.eStatus.None,
                string.Empty, string.Empty, string.Empty))
                m_Liste.Add(simulatorName);

            foreach (string roverName in GalvoNix_Data_Navi.GetNamesOfEntityObjects(
                GalvoNix.GalvoNix_Data_Navi.eEntity.Rover,
                GalvoNix.GalvoNix_Data_Navi.eStatus.None,
                string.Empty, string.Empty, string.Empty))
                m_Liste.Add(roverName);

            // The branch depends on the configured ActualEntity, mapped through GeneralizedEntity,
            // not on the row selected in the list.
            switch (GalvoNix_Data_Navi.GeneralizedEntity[zendeNia.Global.Cl_Global.MachineUserConfig.ActualEntity])
            {
                case GalvoNix_Data_Navi.eGeneralizedEntity.Bagger:
                    // The second argument of SetItems is the configured machine name, passed along
                    // with the list; the default branch calls SetItems without it.
                    LISTBOX_Edit.SetItems(m_Liste, zendeNia.Global.Cl_Global.MachineUserConfig.Machine.Name);
                    // Loading and logging happen only when a new entry was being made; in other
                    // modes only the list and the selection are refreshed.
                    if (m_editMode == editMode.New)
                    {

                        // The configured machine name goes into the third name slot so that the
                        // following GetEntityObject returns it as machineNew.
                        GalvoNix_Data_Navi.SetEntityObject(
                            GalvoNix.GalvoNix_Data_Navi.eEntity.Bagger,
                            GalvoNix.GalvoNix_Data_Navi.eStatus.None,
                            string.Empty,
                            string.Empty,
                            zendeNia.Global.Cl_Global.MachineUserConfig.Machine.Name,
                            string.Empty,
                            GalvoNix_Data_Navi.eModus.temporarily);
                        machineNew = GalvoNix_Data_Navi.GetEntityObject(GalvoNix.GalvoNix_Data_Navi.eGeneralizedEntity.Bagger, GalvoNix_Data_Navi.eModus.temporarily) as CL_Machine;
                        this.LBL_Maschine.Text = zendeNia.Global.Cl_Global.MachineUserConfig.Machine.Name;

                        // The change log records machineNew.Name as a Bagger with transfer mode
                        // imported; if GetEntityObject returned no CL_Machine, machineNew is null
                        // and reading Name throws.
                        GalvoNix_Data_Navi.WriteChangeLog(
                             GalvoNix_Data_Navi.eGeneralizedEntity.Bagger,
                             GalvoNix_Data_Navi.eTransferMode.imported,
                             machineNew.Name,
                             string.Empty,
                             string.Empty); 

                         // A MACHINECORRECTION object is loaded under the same machine name; its
                         // return value is not checked, and only the Bagger branch does this step.
                         GalvoNix_Data_Navi.SetEntityObject(GalvoNix.GalvoNix_Data_Navi.eEntity.MACHINECORRECTION, GalvoNix.GalvoNix_Data_Navi.eStatus.None,
                         string.Empty, string.Empty, zendeNia.Global.Cl_Global.MachineUserConfig.Machine.Name, string.Empty, GalvoNix_Data_Navi.eModus.temporarily);
                    }
                    break;

                // The simulator branch repeats the Bagger steps with the BaggerSimulator entity,
                // but reads the object back and logs it under the generalized Bagger kind and
                // loads no MACHINECORRECTION.
                case GalvoNix_Data_Navi.eGeneralizedEntity.SIMULATORMASCHINE:
                    LISTBOX_Edit.SetItems(m_Liste, zendeNia.Global.Cl_Global.MachineUserConfig.Machine.Name);
                    if (m_editMode == editMode.New)
                    {

                        GalvoNix_Data_Navi.SetEntityObject(
                            GalvoNix.GalvoNix_Data_Navi.eEntity.BaggerSimulator,
                            GalvoNix.GalvoNix_Data_Navi.eStatus.None,
                            string.Empty,
                            string.Empty,
                            zendeNia.Global.Cl_Global.MachineUserConfig.Machine.Name,
                            string.Empty,
                            GalvoNix_Data_Navi.eModus.temporarily);
                        // GetEntityObject is asked for the generalized Bagger, so the simulator
                        // loaded just above is expected to come back under that kind.
                        machineNew = GalvoNix_Data_Navi.GetEntityObject(GalvoNix.GalvoNix_Data_Navi.eGeneralizedEntity.Bagger, GalvoNix_Data_Navi.eModus.temporarily) as CL_Machine;
                        this.LBL_Maschine.Text = zendeNia.Global.Cl_Global.MachineUserConfig.Machine.Name;
                        GalvoNix_Data_Navi.WriteChangeLog(
                             GalvoNix_Data_Navi.eGeneralizedEntity.Bagger,
                             GalvoNix_Data_Navi.eTransferMode.imported,
                             machineNew.Name,
                             string.Empty,
                             string.Empty);
                    }
                    break;

                // Rover names come from UserConfig.Rover, while the two branches above read
                // MachineUserConfig.Machine.
                case GalvoNix_Data_Navi.eGeneralizedEntity.Rover:
                    if (m_editMode == editMode.New)
                    {
                        // The configured rover name is loaded in temporarily mode and read back as
                        // roverNew.
                        GalvoNix_Data_Navi.SetEntityObject
                            (
                                GalvoNix.GalvoNix_Data_Navi.eEntity.Rover,
                                GalvoNix.GalvoNix_Data_Navi.eStatus.None,
                                string.Empty,
                                string.Empty,
                                zendeNia.Global.Cl_Global.UserConfig.Rover.Name,
                                string.Empty,
                                GalvoNix_Data_Navi.eModus.temporarily
                            );
                        roverNew = GalvoNix_Data_Navi.GetEntityObject(GalvoNix.GalvoNix_Data_Navi.eGeneralizedEntity.Rover, GalvoNix_Data_Navi.eModus.temporarily) as CL_Rover;

                        // A Stab is loaded with every name slot empty, so its lookup does not
                        // depend on the rover name; the result is read back as stabNew.
                        GalvoNix_Data_Navi.SetEntityObject
                            (
                                GalvoNix.GalvoNix_Data_Navi.eEntity.Stab,
                                GalvoNix.GalvoNix_Data_Navi.eStatus.None,
                                string.Empty,
                                string.Empty,
                                string.Empty,
                                string.Empty,
                                GalvoNix_Data_Navi.eModus.temporarily
                            );
                        stabNew = GalvoNix_Data_Navi.GetEntityObject(GalvoNix.GalvoNix_Data_Navi.eGeneralizedEntity.Stab, GalvoNix_Data_Navi.eModus.temporarily) as CL_Stab;

                        // Only the rover is written to the change log with transfer mode imported;
                        // no entry is made for the Stab.
                        GalvoNix_Data_Navi.WriteChangeLog(
                            GalvoNix_Data_Navi.eGeneralizedEntity.Rover,
                            GalvoNix_Data_Navi.eTransferMode.imported,
                            roverNew.Name,
                            string.Empty,
                            string.Empty);
                    }
                    // Unlike the two machine branches, the rover branch fills the list after the
                    // loading step and sets LBL_Maschine in every mode, not only in editMode.New.
                    LISTBOX_Edit.SetItems(m_Liste, zendeNia.Global.Cl_Global.UserConfig.Rover.Name);
                    this.LBL_Maschine.Text = zendeNia.Global.Cl_Global.UserConfig.Rover.Name;
                    break;

                // Any other generalized kind fills the list without passing a name for selection.
                default:
                    LISTBOX_Edit.SetItems(m_Liste);
                    break;
            }

            // The list is shown again after it has been filled.
            LISTBOX_Edit.Visible = true;
            Log.writeToLogFile("FRM_First_Activated_after_Machine_ListBoxEdit: Registering New_Click");
            // Each run adds one more subscription of ListBox_New_Click; the handler then runs once
            // per subscription that is still attached to the New button.
            LISTBOX_Edit.NewButton.Click += new EventHandler(ListBox_New_Click);
        }
    }
}
