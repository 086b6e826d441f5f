/*
 * Lets the user pick a site, machine, trade or attachment for FRM_First from the shared list box
 * LISTBOX_Edit. BUT_Entity_Click fills the list with names from GalvoNix_Data_Navi for the current
 * m_entity, preselects the current choice, wires the list's delegates and highlights the pressed
 * button. The FormClosed handlers of the configuration and drawing forms detach their own events,
 * refresh the machine or attachment list and dispose the form. All methods share m_Liste,
 * m_ActiveButton, machineNew, loeffelNew, shieldNew, Cl_Global.MachineUserConfig and
 * MaschineAnbauCache.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using GalvoNix;
using zendeNia.Global;

namespace garviLor {
	public partial class FRM_First : TFRM_BandeU_Buttons, jaltaVan.IHandles_Buttons {
		#region Methods (4) 
		 
		// Private Methods (4)  
		private void FRM_First_Activated_after_Loeffel_ListBoxEdit(object sender, EventArgs e) {
            // Rebuilds the attachment list for machineNew. A Raupe lists Schild entities, and any
            // other machine lists Anbaugeraet entities. If the user config already holds one, it
            // is preselected, stored as the temporary current object, and read back into shieldNew
            // or loeffelNew.
            m_Liste.Clear();
            List<string> poss_Error = new List<string>();
            if (GalvoNix_Data_Navi.GeneralizedEntity[m_UserConfMachine.ActualEntity] == GalvoNix.GalvoNix_Data_Navi.eGeneralizedEntity.Raupe) {
                m_Liste = GalvoNix_Data_Navi.GetNamesOfEntityObjects(GalvoNix.GalvoNix_Data_Navi.eEntity.Schild, GalvoNix.GalvoNix_Data_Navi.eStatus.Current, string.Empty, machineNew.Name, string.Empty);
                if (Cl_Global.MachineUserConfig.Schild != null) {
                    LISTBOX_Edit.SetItems(m_Liste, Cl_Global.MachineUserConfig.Schild.Name);
                    // The next line reads the object back in temporarily mode, so it must follow
                    // this call to see the chosen Schild; the as-cast leaves shieldNew null if the
                    // object is not a CL_Shield.
                    GalvoNix_Data_Navi.SetEntityObject(GalvoNix.GalvoNix_Data_Navi.eEntity.Schild, GalvoNix.GalvoNix_Data_Navi.eStatus.Current, string.Empty, string.Empty, machineNew.Name, Cl_Global.MachineUserConfig.Schild.Name, GalvoNix.GalvoNix_Data_Navi.eModus.temporarily);
                    shieldNew = GalvoNix_Data_Navi.GetEntityObject(GalvoNix.GalvoNix_Data_Navi.eGeneralizedEntity.Schild, GalvoNix.GalvoNix_Data_Navi.eModus.temporarily) as GalvoNix.CL_Shield;
                } else
                    LISTBOX_Edit.SetItems(m_Liste);
            } else {
                // Both A_Zange variants share the Anbaugeraet store and the Loeffel field of the user
                // config.
                if (Cl_Global.MachineUserConfig.Machine.Attributes.Typ == GalvoNix.MaschinenTyp.A_Zange || Cl_Global.MachineUserConfig.Machine.Attributes.Typ == GalvoNix.MaschinenTyp.A_Zange_Neigung) {
                    m_Liste = GalvoNix_Data_Navi.GetNamesOfEntityObjects(GalvoNix.GalvoNix_Data_Navi.eEntity.Anbaugeraet, GalvoNix.GalvoNix_Data_Navi.eStatus.Current, string.Empty, machineNew.Name, string.Empty);
                    if (Cl_Global.MachineUserConfig.Loeffel != null) {
                        LISTBOX_Edit.SetItems(m_Liste, Cl_Global.MachineUserConfig.Loeffel.Name);
                        GalvoNix_Data_Navi.SetEntityObject(GalvoNix.GalvoNix_Data_Navi.eEntity.Anbaugeraet, GalvoNix.GalvoNix_Data_Navi.eStatus.Current, string.Empty, string.Empty, machineNew.Name, Cl_Global.MachineUserConfig.Loeffel.Name, GalvoNix.GalvoNix_Data_Navi.eModus.temporarily);
                        loeffelNew = GalvoNix_Data_Navi.GetEntityObject(GalvoNix.GalvoNix_Data_Navi.eGeneralizedEntity.Anbaugeraet, GalvoNix.GalvoNix_Data_Navi.eModus.temporarily) as GalvoNix.CL_Löffel;
                    } else
                        LISTBOX_Edit.SetItems(m_Liste);
                } else {
                    // Same query and preselection as the A_Zange branch, keyed on the config's
                    // Loeffel name.
                    m_Liste = GalvoNix_Data_Navi.GetNamesOfEntityObjects(GalvoNix.GalvoNix_Data_Navi.eEntity.Anbaugeraet, GalvoNix.GalvoNix_Data_Navi.eStatus.Current, string.Empty, machineNew.Name, string.Empty);
                    if (Cl_Global.MachineUserConfig.Loeffel != null) {
                        LISTBOX_Edit.SetItems(m_Liste, Cl_Global.MachineUserConfig.Loeffel.Name);
                        GalvoNix_Data_Navi.SetEntityObject(GalvoNix.GalvoNix_Data_Navi.eEntity.Anbaugeraet, GalvoNix.GalvoNix_Data_Navi.eStatus.Current, string.Empty, string.Empty, machineNew.Name, Cl_Global.MachineUserConfig.Loeffel.Name, GalvoNix.GalvoNix_Data_Navi.eModus.temporarily);
                        loeffelNew = GalvoNix_Data_Navi.GetEntityObject(GalvoNix.GalvoNix_Data_Navi.eGeneralizedEntity.Anbaugeraet, GalvoNix.GalvoNix_Data_Navi.eModus.temporarily) as GalvoNix.CL_Löffel;
                    } else
                        LISTBOX_Edit.SetItems(m_Liste);
                }
            }

            foreach (string str in poss_Error) {
                LISTBOX_Edit.markAsIncomplete(str);
            }
            // The list is shown again, and ListBox_New_Click is subscribed on every call of this
            // method, with a log line for each subscription.
            LISTBOX_Edit.Visible = true;

            obmeno.Util.Logger.writeToLogFile("FRM_First_Activated_after_Loeffel_ListBoxEdit: Registering New_Click");
            LISTBOX_Edit.NewButton.Click += new EventHandler(ListBox_New_Click);
        }

        /// <summary>
        /// Runs when the configuration form closes. Its FormClosed and busy-close handlers are
        /// detached before anything else, so the form no longer calls back into this one.
        /// </summary>
        private void frmConf_FormClosed(object sender, EventArgs e) {
            frmConf.FormClosed -= new FormClosedEventHandler(frmConf_FormClosed);
            frmConf.BusyCloseDelegate -= new BusyClose_delegate(CloseBusyAnimation);
            // During application exit the handler stops after detaching, and frmConf is neither
            // disposed nor cleared.
            if (Cl_Global.ExitInProgress)
                return;

            // With a Rover as the actual entity, the machine list is refreshed whatever the active
            // button is.
            if (m_ActiveButton != null && (Cl_Global.MachineUserConfig.ActualEntity == GalvoNix.GalvoNix_Data_Navi.eEntity.Rover || Cl_Global.MachineUserConfig.ActualEntity == GalvoNix.GalvoNix_Data_Navi.eEntity.Rover)) {
                FRM_First_Activated_after_Machine_ListBoxEdit(sender, e);
                frmConf.Dispose();
                frmConf = null;
            } else {
                // Only the machine and attachment buttons trigger a refresh; any other button
                // name, or no active button, just disposes the form.
                if (m_ActiveButton != null)
                    switch (m_ActiveButton.Name) {
                        case "BUT_Maschine":
                            FRM_First_Activated_after_Machine_ListBoxEdit(sender, e);
                            break;
                        case "BUT_Löffel":
                            FRM_First_Activated_after_Loeffel_ListBoxEdit(sender, e);
                            break;
                    }

                frmConf.Dispose();
                frmConf = null;
            }
        }

        /// <summary>
        /// Runs when the drawing form closes. It detaches all three delegates first, then copies
        /// the chosen Schild (Raupe) or Loeffel (Bagger) into the label and the matching field.
        /// </summary>
        private void frmDrawing_FormClosed(object sender, EventArgs e) {
            frmDrawing.FormClosed -= new FormClosedEventHandler(frmDrawing_FormClosed);
            frmDrawing.BusyAnimationCloseDelegate -= new BusyAnimationClose_delegate(CloseBusyAnimation);
            frmDrawing.UpdateBaustelleDelegate -= new UpdateBaustelle_delegate(UpdateBaustelle);
            if (GalvoNix_Data_Navi.GeneralizedEntity[m_UserConfMachine.ActualEntity] == GalvoNix.GalvoNix_Data_Navi.eGeneralizedEntity.Raupe) {
                if (Cl_Global.MachineUserConfig.Schild != null) {
                    LBL_Löffel.Text = Cl_Global.MachineUserConfig.Schild.Name;
                    shieldNew = Cl_Global.MachineUserConfig.Schild;
                }
            }
            if (Cl_Global.MachineUserConfig.Loeffel != null && GalvoNix_Data_Navi.GeneralizedEntity[m_UserConfMachine.ActualEntity] == GalvoNix.GalvoNix_Data_Navi.eGeneralizedEntity.Bagger) {
                LBL_Löffel.Text = Cl_Global.MachineUserConfig.Loeffel.Name;
                // loeffelNew is taken from the drawing form rather than the user config, so this
                // read must happen before frmDrawing is disposed below.
                loeffelNew = frmDrawing.Loeffel;
                m_Liste = GalvoNix_Data_Navi.GetNamesOfEntityObjects(GalvoNix.GalvoNix_Data_Navi.eEntity.Anbaugeraet, GalvoNix.GalvoNix_Data_Navi.eStatus.Current, string.Empty, machineNew.Name, string.Empty);
                string tmpLoeffelName = string.Empty;
                // Preselection order: the cached attachment name for this machine first, then a
                // non-empty config Loeffel name, otherwise nothing. For example, a cache entry
                // mapping machineNew.Name to "B1" selects "B1" even when the config names another
                // attachment.
                if (MaschineAnbauCache.TryGetValue(machineNew.Name, out tmpLoeffelName))
                    LISTBOX_Edit.SetItems(m_Liste, tmpLoeffelName);
                else if (Cl_Global.MachineUserConfig.Loeffel != null && !string.IsNullOrEmpty(Cl_Global.MachineUserConfig.Loeffel.Name))
                    LISTBOX_Edit.SetItems(m_Liste, Cl_Global.MachineUserConfig.Loeffel.Name);
                else
                    LISTBOX_Edit.SetItems(m_Liste);
                // The list is refilled so its selection is current, but it stays hidden after the
                // drawing form closes.
                LISTBOX_Edit.Visible = false;
            }
            frmDrawing.Dispose();
            frmDrawing = null;
        }

        /// <summary>
        /// Handler for the entity buttons. It does nothing in Details mode. Otherwise it cancels
        /// any open edit, loads the list for m_entity, sets which buttons are visible and marks the
        /// pressed button as active.
        /// </summary>
        private void BUT_Entity_Click(object sender, EventArgs e) {
            if (m_editMode == editMode.Details)
                return;
            
            PBOX_Navi.Visible = false;
            LISTBOX_Edit.SelectedString = string.Empty;
            // When an edit is already open, its special delegates are removed (except for Target).
            // m_CancelImplicit is set before both cancel calls run.
            if (m_ActiveButton != null) {
                if (m_last_entity != Entity.Target) {
                    DeregisterSpecialDelegates(m_last_entity);
                }
                m_CancelImplicit = true;
                LISTBOX_Edit.PerformCancel();
                ListBox_EditCancel(sender, e);
                (sender as Button).BackColor = Color.LightGray;
            }
            // The list's New, Next, Cancel and next-wiring handlers are attached before the list
            // is loaded, so each early return below relies on CancelEntity to undo them.
            LISTBOX_Edit.NewButton.Click += new EventHandler(ListBox_New_Click);
            LISTBOX_Edit.PerformNextDelegate += new jaltaVan.DelegatePerformNext(SelectFinishedEntity);
            LISTBOX_Edit.PerformNextDelegateCancel += new jaltaVan.DelegatePerformNext(CancelEntity);
            LISTBOX_Edit.DetailsButton.Visible = true;
            Wire_Next(LISTBOX_Edit);
            m_Liste.Clear();
            RegisterSpecialDelegates(m_entity);
            // Reset for each click; the Baustelle, Entwurf and Löffel cases set it again, which
            // later shows Del and New for non-administrators.
            specialAdmin = false;

            List<string> poss_Error;
            string tmpLoeffelName;
            switch (m_entity) {
                case Entity.Baustelle:
                    specialAdmin = true;
                    m_Liste = GalvoNix.GalvoNix_Data_Navi.GetNamesOfEntityObjects(GalvoNix_Data_Navi.eEntity.Baustelle, GalvoNix_Data_Navi.eStatus.Current, string.Empty, string.Empty, string.Empty);
                    if (baustelleNew != null)
                        LISTBOX_Edit.SetItems(m_Liste, baustelleNew.Name);
                    else
                        LISTBOX_Edit.SetItems(m_Liste);
                    break;
                case Entity.Maschine:
                    // Keeps the receiver connection of the currently selected Bagger or Rover in
                    // m_lastReceiverConnection; other machine types leave it unchanged.
                    if (machineTypeNew == GalvoNix.GalvoNix_Data_Navi.eEntity.Bagger) {
                        if (machineNew != null)
                            m_lastReceiverConnection = machineNew.Connections.ReceiverConnection;
                    } else if (machineTypeNew == GalvoNix.GalvoNix_Data_Navi.eEntity.Rover) {
                        if (roverNew != null)
                            m_lastReceiverConnection = roverNew.Connection;
                    }
                    poss_Error = new List<string>();
                    // The machine list joins Bagger, Raupe and Rover names in that order.
                    // machineNew is preselected for Bagger or Raupe, and roverNew for Rover.
                    m_Liste = GalvoNix.GalvoNix_Data_Navi.GetNamesOfEntityObjects(GalvoNix_Data_Navi.eEntity.Bagger, GalvoNix_Data_Navi.eStatus.Current, string.Empty, string.Empty, string.Empty); ;
                    m_Liste.AddRange(GalvoNix_Data_Navi.GetNamesOfEntityObjects(GalvoNix_Data_Navi.eEntity.Raupe, GalvoNix_Data_Navi.eStatus.Current, string.Empty, string.Empty, string.Empty));
                    m_Liste.AddRange(GalvoNix_Data_Navi.GetNamesOfEntityObjects(GalvoNix_Data_Navi.eEntity.Rover, GalvoNix_Data_Navi.eStatus.Current, string.Empty, string.Empty, string.Empty));
                    if ((GalvoNix_Data_Navi.GeneralizedEntity[machineTypeNew] == GalvoNix.GalvoNix_Data_Navi.eGeneralizedEntity.Bagger || GalvoNix_Data_Navi.GeneralizedEntity[machineTypeNew] == GalvoNix.GalvoNix_Data_Navi.eGeneralizedEntity.Raupe) && machineNew != null)
                        LISTBOX_Edit.SetItems(m_Liste, machineNew.Name);
                    else if (GalvoNix_Data_Navi.GeneralizedEntity[machineTypeNew] == GalvoNix.GalvoNix_Data_Navi.eGeneralizedEntity.Rover && roverNew != null)
                        LISTBOX_Edit.SetItems(m_Liste, roverNew.Name);
                    else
                        LISTBOX_Edit.SetItems(m_Liste);
                    foreach (string str in poss_Error) {
                        LISTBOX_Edit.markAsIncomplete(str);
                    }
                    break;
                case Entity.Entwurf:
                    specialAdmin = true;
                    // The trade list is filtered by the selected site, so baustelleNew must be set
                    // before this case runs, or the dereference throws.
                    m_Liste = GalvoNix_Data_Navi.GetNamesOfEntityObjects(GalvoNix_Data_Navi.eEntity.Gewerk, GalvoNix_Data_Navi.eStatus.Current, baustelleNew.Name, string.Empty, string.Empty);
                    if (gewerkNew != null)
                        LISTBOX_Edit.SetItems(m_Liste, gewerkNew.Name);
                    else {
                        // With no trade chosen, the selection is cleared both by string and by
                        // index (-1), so no entry appears selected.
                        LISTBOX_Edit.SetItems(m_Liste);
                        LISTBOX_Edit.SelectedString = "";
                        LISTBOX_Edit.SelectedIndex = -1;
                    }
                    break;
                case Entity.Löffel:
                    specialAdmin = true;
                    LISTBOX_Edit.DetailsButton.Visible = false;
                    // An attachment needs a machine first. The method returns before
                    // SwitchCancelMode and before the button is highlighted, and the delegates
                    // wired above are removed first.
                    if (machineNew == null) {
                        // The warning text comes from the resource key with a built-in fallback,
                        // padded with line breaks and spaces for the fixed 720x560 box.
                        string msgText = "\r\n\r\n    " + aldenor.Tools.CL_aldenorString.DefLinesCrLf(zendeNia.Global.Cl_Global.m_clResources.Translate("FRM_First_Err_Maschine", "Bitte erst Maschine auswählen!")) + " \r\n\r\n";
                        using (OBMENOMessageBoxen.ObmenoMessageBox mBox = new OBMENOMessageBoxen.ObmenoMessageBox(OBMENOMessageBoxen.MsgTitle.WARNING, OBMENOMessageBoxen.ButLayout.STANDARD, msgText, new Point(0, 0), new Size(720, 560))) {
                            if (mBox.ShowDialog() == DialogResult.OK) {
                                mBox.Dispose();
                            }
                        }
                        CancelEntity();
                        return;
                    }
                    // Kran and Rover machines take no attachments. The edit is cancelled only when
                    // the dialog returns OK; any other result falls through and the attachment
                    // list loads.
                    if (machineNew.Attributes.Typ == GalvoNix.MaschinenTyp.Kran || machineNew.Attributes.Typ == GalvoNix.MaschinenTyp.Rover) {
                        using (OBMENOMessageBoxen.ObmenoMessageBox mBoxK = new OBMENOMessageBoxen.ObmenoMessageBox(OBMENOMessageBoxen.MsgTitle.INFO, OBMENOMessageBoxen.ButLayout.STANDARD, "\r\n\r\n    Maschinentyp \"Rover\" \r\n\r\n             erlaubt\r\n\r\n    keine Anbaugeräte!", new Point(0, 0), new Size(720, 560))) {
                            if (mBoxK.ShowDialog() == DialogResult.OK) {
                                mBoxK.Dispose();
                                CancelEntity();
                                return;
                            }
                        }
                    }
                    poss_Error = new List<string>();
                    // GK, GKKLA and Digger list Schild entities; every other type, A_Zange
                    // variants included, lists Anbaugeraet entities for machineNew.
                    if (machineNew.Attributes.Typ == GalvoNix.MaschinenTyp.GK || machineNew.Attributes.Typ == GalvoNix.MaschinenTyp.GKKLA || machineNew.Attributes.Typ == GalvoNix.MaschinenTyp.Digger)
                        m_Liste = GalvoNix_Data_Navi.GetNamesOfEntityObjects(GalvoNix_Data_Navi.eEntity.Schild, GalvoNix_Data_Navi.eStatus.Current, string.Empty, machineNew.Name, string.Empty);
                    else if (machineNew.Attributes.Typ == GalvoNix.MaschinenTyp.A_Zange || machineNew.Attributes.Typ == GalvoNix.MaschinenTyp.A_Zange_Neigung)
                        m_Liste = GalvoNix_Data_Navi.GetNamesOfEntityObjects(GalvoNix_Data_Navi.eEntity.Anbaugeraet, GalvoNix_Data_Navi.eStatus.Current, string.Empty, machineNew.Name, string.Empty);
                    else
                        m_Liste = GalvoNix_Data_Navi.GetNamesOfEntityObjects(GalvoNix_Data_Navi.eEntity.Anbaugeraet, GalvoNix_Data_Navi.eStatus.Current, string.Empty, machineNew.Name, string.Empty);

                    tmpLoeffelName = string.Empty;
                    // Same preselection order as after the drawing form closes: cache entry, then
                    // the config's Loeffel name, then none.
                    if (MaschineAnbauCache.TryGetValue(machineNew.Name, out tmpLoeffelName))
                        LISTBOX_Edit.SetItems(m_Liste, tmpLoeffelName);
                    else if (Cl_Global.MachineUserConfig.Loeffel != null && !string.IsNullOrEmpty(Cl_Global.MachineUserConfig.Loeffel.Name))
                        LISTBOX_Edit.SetItems(m_Liste, Cl_Global.MachineUserConfig.Loeffel.Name);
                    else
                        LISTBOX_Edit.SetItems(m_Liste);

                    foreach (string str in poss_Error) {
                        LISTBOX_Edit.markAsIncomplete(str);
                    }
                    break;
            }
            ListboxView_Init();
            // Del and New are shown to administrators, for the entities that set specialAdmin, or
            // when the configured machine (not machineNew) is a Raupe. A non-administrator
            // choosing Maschine on another machine type sees neither.
            if (Cl_Global.User.UserRole == zendeNia.eUserRole.Administrator || specialAdmin || Cl_Global.MachineUserConfig.Machine.Attributes.Typ == MaschinenTyp.Raupe) {
                LISTBOX_Edit.DelButton.Visible = true;
                LISTBOX_Edit.NewButton.Visible = true;
            } else {
                LISTBOX_Edit.DelButton.Visible = false;
                LISTBOX_Edit.NewButton.Visible = false;
            }

            SwitchCancelMode(CancelMode.Back);
            m_ActiveButton = sender as Button;
            // The button's color is saved before the feedback color is applied, so it can be
            // restored later; m_ActiveButton is what the next click and the FormClosed handlers
            // inspect.
            m_ButtonColor_Org = (sender as Button).BackColor;
            (sender as Button).BackColor = m_ButtonColor_Feedback;
            LISTBOX_Edit.Visible = true;
        }
        #endregion Methods 
	}
}
