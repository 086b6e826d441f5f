/*
 * Finishes or abandons an entity-selection edit on the form. SelectFinishedEntity takes the
 * list-box choice for the entity kind in m_entity, which is a site, a design, a machine or an
 * attachment. It writes that choice with SetEntityObject, reads the object back with
 * GetEntityObject into the matching *New field and refreshes the labels. CancelEntity leaves the
 * edit without writing anything. Both unhook the same list-box callbacks, re-enable the buttons,
 * show the labels again, restore the highlighted button's colour, then call Unwire and switch back
 * to CancelMode.Config. BaustelleEntwurfCache and MaschineAnbauCache remember the last design per
 * site and the last attachment per machine, so that choice wins over the first list entry.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;

using jaltaVan;

using GalvoNix;

using obmeno.Util;
using zendeNia;
using Global = zendeNia.Global;
using zendeNia.Neigungen;
using zendeNia.Alarm;



namespace garviLor
{
    public partial class FRM_First : TFRM_BandeU_Buttons, jaltaVan.IHandles_Buttons
    {
        #region Einlesen, Setzen, Löschen, ....

        #region SelectFinishedEntity()
        /// <summary>
        /// Handles the list box's "next" callback. It branches on m_entity and then runs a shared
        /// cleanup. Only the machine case can return before that cleanup, when neither a machine
        /// nor a rover is set.
        /// </summary>
        private void SelectFinishedEntity()
        {
            // Removing with a new delegate instance still removes the registered one, because
            // delegate equality compares target and method. This unhooks the form, so a later
            // confirm or cancel does not call back into this edit again.
            LISTBOX_Edit.PerformNextDelegate -= new DelegatePerformNext(SelectFinishedEntity);
            LISTBOX_Edit.PerformNextDelegateCancel -= new DelegatePerformNext(CancelEntity);
            LISTBOX_Edit.NewButton.Click -= new EventHandler(ListBox_New_Click);
            EnableButtons(true);
            // Sized to m_Liste.Count so that CopyTo in the attachment case fits exactly; CopyTo
            // throws if the target array is too short.
            string[] lArr_Entitys = new string[m_Liste.Count];

            // Runs before the switch and uses the current m_entity, so only the extra handlers
            // registered for this entity kind are removed.
            DeregisterSpecialDelegates(m_entity);

            switch (m_entity)
            {
                case Global.Entity.Baustelle:
                    #region baustelle
                    // With an empty selection the site and design labels are cleared, and the
                    // case ends early. The label, button and Unwire cleanup at the end of the
                    // method still runs.
                    if (LISTBOX_Edit.SelectedString != String.Empty)
                    {
                        // 25.05.2017 nur dann setzen, wenn nicht dieselbe Baustelle gewählt wurde
                        if(LISTBOX_Edit.SelectedString != baustelleNew.Name)
                            GalvoNix_Data_Navi.SetEntityObject(GalvoNix_Data_Navi.eEntity.Baustelle, GalvoNix_Data_Navi.eStatus.Current, LISTBOX_Edit.SelectedString, string.Empty, string.Empty, string.Empty, GalvoNix.GalvoNix_Data_Navi.eModus.permanently);
                        // Reselecting the current site skips the write above. The label is still
                        // set, and the read-back below then returns the site that was already
                        // current.
                        LBL_Baustelle.Text = LISTBOX_Edit.SelectedString;
                    }
                    else
                    {
                        LBL_Baustelle.Text = String.Empty;
                        LBL_Entwurf.Text = String.Empty;
                        break;
                    }

                    // From here on the site comes from the data store, not from the list text, so
                    // every later design lookup uses the stored name.
                    baustelleNew = GalvoNix_Data_Navi.GetEntityObject(GalvoNix_Data_Navi.eGeneralizedEntity.Baustelle, GalvoNix.GalvoNix_Data_Navi.eModus.permanently) as CL_Baustelle;

                    // The design (Gewerk) names belong to the new site. An empty result leaves the
                    // design label blank.
                    var lList = GalvoNix_Data_Navi.GetNamesOfEntityObjects(GalvoNix_Data_Navi.eEntity.Gewerk, GalvoNix_Data_Navi.eStatus.Current, baustelleNew.Name, string.Empty, string.Empty);
                    if (lList.Count > 0)
                    {
                        string lTmp = String.Empty;
                        // A cached design wins over the first entry. For example, if the cache
                        // maps "SiteA" to "D2" and the list is ["D1","D2"], the label shows "D2";
                        // with no cache entry it shows "D1".
                        if (BaustelleEntwurfCache.TryGetValue(baustelleNew.Name, out lTmp))
                        {
                            LBL_Entwurf.Text = lTmp;
                        }
                        else
                            LBL_Entwurf.Text = lList[0];
                    }
                    else
                    {
                        LBL_Entwurf.Text = String.Empty;
                    }
                    // The design is made current only when a name was found. Otherwise gewerkNew
                    // is cleared, so a design from the previous site is not kept.
                    if (baustelleNew != null && LBL_Entwurf.Text != String.Empty)
                    {
                        GalvoNix_Data_Navi.SetEntityObject(GalvoNix_Data_Navi.eEntity.Gewerk, GalvoNix_Data_Navi.eStatus.Current, baustelleNew.Name, LBL_Entwurf.Text, string.Empty, string.Empty, GalvoNix.GalvoNix_Data_Navi.eModus.permanently);

                        gewerkNew =
                            GalvoNix_Data_Navi.GetEntityObject(GalvoNix_Data_Navi.eGeneralizedEntity.Gewerk, GalvoNix.GalvoNix_Data_Navi.eModus.permanently) as CL_Gewerk;
                    }
                    else
                        gewerkNew = null;
                    #endregion
                    break;
                case Global.Entity.Maschine:
                    #region eXCavate
                    #region Setzen der Maschine
                    // Filled by splitting the chosen entry at spaces.
                    string[] lState;
                    if (LISTBOX_Edit.SelectedString != String.Empty)
                    {
                        lState = LISTBOX_Edit.SelectedString.Split(' ');
                        LBL_Maschine.Text = LISTBOX_Edit.SelectedString;
                    }
                    else
                    {
                        // With nothing selected, the first list entry is used. An empty list
                        // ends the case without changing the machine.
                        if (LISTBOX_Edit.Items.Count == 0)
                            break;
                        // The fallback to the first entry does not change the selection. It only
                        // decides which machine name is applied below.
                        lState = LISTBOX_Edit.Items[0].Split(' ');
                        LBL_Maschine.Text = LISTBOX_Edit.Items[0];
                    }

                    // first is the machine type in use before this edit and second is the type of
                    // the chosen name. The full switch below runs when the type changes or the
                    // name differs from the current machine or rover of the same kind. For
                    // example, with excavator "B1" current, picking "B2" switches, and picking
                    // "B1" again goes to the branch that only refreshes labels.
                    GalvoNix.GalvoNix_Data_Navi.eEntity first = machineTypeNew;
                    GalvoNix.GalvoNix_Data_Navi.eEntity second = GalvoNix.GalvoNix_Data_Navi.GetMachineTypeOfEntityName(LBL_Maschine.Text);
                    // The global machine type is updated before the change test, so it follows the
                    // chosen name even when nothing is switched.
                    Global.Cl_Global.MachineType = second;
                    //only, if the tool was actually switched (new tool for bagger/shield or new bagger/shield),...
                    if ((GalvoNix.GalvoNix_Data_Navi.GeneralizedEntity[second] == GalvoNix_Data_Navi.eGeneralizedEntity.Bagger && machineNew != null && LBL_Maschine.Text != machineNew.Name) ||
                        (GalvoNix.GalvoNix_Data_Navi.GeneralizedEntity[second] == GalvoNix_Data_Navi.eGeneralizedEntity.Raupe && machineNew != null && LBL_Maschine.Text != machineNew.Name) ||
                        (GalvoNix.GalvoNix_Data_Navi.GeneralizedEntity[second] == GalvoNix_Data_Navi.eGeneralizedEntity.Rover && roverNew != null && LBL_Maschine.Text != roverNew.Name)
                        || first != second)
                    {
                        // Excavator path. It makes the machine current, then picks and sets its
                        // attachment, then derives machineTypeNew from the machine's own type.
                        if (second == GalvoNix.GalvoNix_Data_Navi.eEntity.Bagger)
                        {
                            GalvoNix.GalvoNix_Data_Navi.SetEntityObject(GalvoNix.GalvoNix_Data_Navi.eEntity.Bagger, GalvoNix.GalvoNix_Data_Navi.eStatus.Current, String.Empty, String.Empty, LBL_Maschine.Text, string.Empty, GalvoNix.GalvoNix_Data_Navi.eModus.permanently);
                            // The attachment button is shown for excavators and dozers; the rover
                            // branch hides it.
                            BUT_Löffel.Visible = true;

                            // Default mode for excavators. The two RTS machine types override it
                            // with eXCavate_Lkr further down.
                            mtype = eMachineType.eXCavate;

                            machineNew = GalvoNix.GalvoNix_Data_Navi.GetEntityObject(GalvoNix.GalvoNix_Data_Navi.eGeneralizedEntity.Bagger, GalvoNix.GalvoNix_Data_Navi.eModus.permanently) as GalvoNix.CL_Machine;

                            // RTS machine types take their attachment from the Anbaugeraet list too;
                            // every other machine type takes it from the eXCavate_Loeffel list.
                            // The same type test at line 142 must stay in step with this one, or
                            // the names looked up here will not match the entity set there.
                            if (machineNew.Attributes.Typ == GalvoNix.MaschinenTyp.Tieflöffeleinsatz_RTS || machineNew.Attributes.Typ == GalvoNix.MaschinenTyp.Schürfkübeleinsatz_RTS)
                                lList = GalvoNix.GalvoNix_Data_Navi.GetNamesOfEntityObjects(GalvoNix.GalvoNix_Data_Navi.eEntity.Anbaugeraet, GalvoNix.GalvoNix_Data_Navi.eStatus.Current, "", machineNew.Name, string.Empty);
                            else
                                lList = GalvoNix.GalvoNix_Data_Navi.GetNamesOfEntityObjects(GalvoNix.GalvoNix_Data_Navi.eEntity.Anbaugeraet, GalvoNix.GalvoNix_Data_Navi.eStatus.Current, String.Empty, machineNew.Name, string.Empty);

                            // arm stays empty when the machine has no attachments. Otherwise the
                            // cached attachment for this machine is preferred over the first name
                            // in the list.
                            String arm = String.Empty;
                            if (lList.Count > 0)
                            {
                                string lTmp = String.Empty;
                                if (MaschineAnbauCache.TryGetValue(machineNew.Name, out lTmp))
                                {
                                    arm = lTmp;
                                }
                                else
                                    arm = lList[0];
                            }

                            if (machineNew.Attributes.Typ == GalvoNix.MaschinenTyp.Tieflöffeleinsatz_RTS || machineNew.Attributes.Typ == GalvoNix.MaschinenTyp.Schürfkübeleinsatz_RTS)
                            {
                                mtype = eMachineType.eXCavate_Lkr;
                                // loeffelNew is replaced only when SetEntityObject reports
                                // success. On failure it keeps whatever attachment it held before.
                                if (GalvoNix.GalvoNix_Data_Navi.SetEntityObject(GalvoNix.GalvoNix_Data_Navi.eEntity.Anbaugeraet, GalvoNix.GalvoNix_Data_Navi.eStatus.Current, String.Empty, String.Empty, LBL_Maschine.Text, arm, GalvoNix.GalvoNix_Data_Navi.eModus.permanently))
                                    loeffelNew = GalvoNix.GalvoNix_Data_Navi.GetEntityObject(GalvoNix.GalvoNix_Data_Navi.eGeneralizedEntity.Anbaugeraet, GalvoNix.GalvoNix_Data_Navi.eModus.permanently) as CL_Löffel;
                            }
                            else
                            {
                                if (GalvoNix.GalvoNix_Data_Navi.SetEntityObject(GalvoNix.GalvoNix_Data_Navi.eEntity.Anbaugeraet, GalvoNix.GalvoNix_Data_Navi.eStatus.Current, String.Empty, String.Empty, LBL_Maschine.Text, arm, GalvoNix.GalvoNix_Data_Navi.eModus.permanently))
                                    loeffelNew = GalvoNix.GalvoNix_Data_Navi.GetEntityObject(GalvoNix.GalvoNix_Data_Navi.eGeneralizedEntity.Anbaugeraet, GalvoNix.GalvoNix_Data_Navi.eModus.permanently) as CL_Löffel;
                            }


                            // With no attachments for this machine, both the form field and the
                            // global user config are cleared, so an attachment from the previous
                            // machine does not carry over.
                            if (lList.Count == 0)
                            {
                                loeffelNew = null;
                                Global.Cl_Global.MachineUserConfig.Loeffel = null;
                            }

                            // The dictionary lookup is keyed by the machine's Attributes.Typ, so
                            // machineTypeNew follows the stored machine rather than the name-based
                            // type in second.
                            machineTypeNew = GalvoNix.GalvoNix_Data_Navi.dictMaschinentypEntity[machineNew.Attributes.Typ];

                            if (loeffelNew != null)
                                LBL_Löffel.Text = loeffelNew.Name;
                            else
                                LBL_Löffel.Text = String.Empty;
                        }
                        else if (second == GalvoNix.GalvoNix_Data_Navi.eEntity.Raupe)
                        {
                            // Dozer path. It follows the excavator path but uses the Schild list
                            // and fills shieldNew instead of loeffelNew.
                            GalvoNix.GalvoNix_Data_Navi.SetEntityObject(GalvoNix.GalvoNix_Data_Navi.eEntity.Raupe, GalvoNix.GalvoNix_Data_Navi.eStatus.Current, String.Empty, String.Empty, LBL_Maschine.Text, string.Empty, GalvoNix.GalvoNix_Data_Navi.eModus.permanently);
                            BUT_Löffel.Visible = true;

                            mtype = eMachineType.Schild;

                            machineNew = GalvoNix.GalvoNix_Data_Navi.GetEntityObject(GalvoNix.GalvoNix_Data_Navi.eGeneralizedEntity.Raupe, GalvoNix.GalvoNix_Data_Navi.eModus.permanently) as GalvoNix.CL_Machine;
                            lList = GalvoNix.GalvoNix_Data_Navi.GetNamesOfEntityObjects(GalvoNix.GalvoNix_Data_Navi.eEntity.Schild, GalvoNix.GalvoNix_Data_Navi.eStatus.Current, String.Empty, machineNew.Name, string.Empty);

                            String arm = String.Empty;
                            if (lList.Count > 0)
                            {
                                string lTmp = String.Empty;
                                if (MaschineAnbauCache.TryGetValue(machineNew.Name, out lTmp))
                                {
                                    arm = lTmp;
                                }
                                else
                                    arm = lList[0];
                            }
                            // As with the excavator attachment, shieldNew changes only when the
                            // set succeeds.
                            if (GalvoNix.GalvoNix_Data_Navi.SetEntityObject(GalvoNix.GalvoNix_Data_Navi.eEntity.Schild, GalvoNix.GalvoNix_Data_Navi.eStatus.Current, String.Empty, String.Empty, LBL_Maschine.Text, arm, GalvoNix.GalvoNix_Data_Navi.eModus.permanently))
                                shieldNew = GalvoNix.GalvoNix_Data_Navi.GetEntityObject(GalvoNix.GalvoNix_Data_Navi.eGeneralizedEntity.Schild, GalvoNix.GalvoNix_Data_Navi.eModus.permanently) as CL_Shield;

                            // No shields for this dozer: the form field and the global config
                            // entry are both cleared.
                            if (lList.Count == 0)
                            {
                                shieldNew = null;
                                Global.Cl_Global.MachineUserConfig.Schild = null;
                            }

                            machineTypeNew = GalvoNix.GalvoNix_Data_Navi.dictMaschinentypEntity[machineNew.Attributes.Typ];

                            if (shieldNew != null)
                                LBL_Löffel.Text = shieldNew.Name;
                            else
                                LBL_Löffel.Text = String.Empty;
                        }
                        else
                        {
                            // Rovers carry no attachment, so the button is hidden and the
                            // attachment label is cleared at the end of this branch.
                            BUT_Löffel.Visible = false;

                            GalvoNix.GalvoNix_Data_Navi.SetEntityObject(GalvoNix.GalvoNix_Data_Navi.eEntity.Rover, GalvoNix.GalvoNix_Data_Navi.eStatus.Current, String.Empty, String.Empty, LBL_Maschine.Text, string.Empty, GalvoNix.GalvoNix_Data_Navi.eModus.permanently);
                            roverNew = GalvoNix.GalvoNix_Data_Navi.GetEntityObject(GalvoNix.GalvoNix_Data_Navi.eGeneralizedEntity.Rover, GalvoNix.GalvoNix_Data_Navi.eModus.permanently) as CL_Rover;
                            // The Stab entity is set with all names empty and then read back into
                            // stabNew.
                            GalvoNix.GalvoNix_Data_Navi.SetEntityObject(GalvoNix.GalvoNix_Data_Navi.eEntity.Stab, GalvoNix.GalvoNix_Data_Navi.eStatus.Current, string.Empty, string.Empty, string.Empty, string.Empty, GalvoNix.GalvoNix_Data_Navi.eModus.permanently);
                            stabNew = GalvoNix.GalvoNix_Data_Navi.GetEntityObject(GalvoNix.GalvoNix_Data_Navi.eGeneralizedEntity.Stab, GalvoNix.GalvoNix_Data_Navi.eModus.permanently) as CL_Stab;

                            // A simulator rover gets the RoverSimulator type. This matters further
                            // down, where the disconnect step tests for Rover exactly.
                            if (roverNew.IsSimulator)
                                machineTypeNew = GalvoNix.GalvoNix_Data_Navi.eEntity.RoverSimulator;
                            else
                                machineTypeNew = GalvoNix.GalvoNix_Data_Navi.eEntity.Rover;

                            mtype = eMachineType.Rover;
                            LBL_Löffel.Text = String.Empty;
                        }

                        //Machine in UserConf ersetzen, wenn die Maschine aktive Maschine wird, muss noch ein alle Funktionsobjekte neu gesetzt werden
                        Global.Cl_Global.MachineUserConfig.ActualEntity = machineTypeNew;
                        // Kept in step with the global config, because the tests below read
                        // m_UserConfMachine.ActualEntity to choose between machine and rover
                        // handling.
                        m_UserConfMachine.ActualEntity = machineTypeNew;
                    }
                    else
                    {
                        //maschine wurde nicht getauscht aber eventuell wird nur der lfl getauscht
                        if (GalvoNix.GalvoNix_Data_Navi.GeneralizedEntity[m_UserConfMachine.ActualEntity] == GalvoNix_Data_Navi.eGeneralizedEntity.Bagger)
                        {
                            // No machine switch took place: the current machine is reread and only
                            // the label is refreshed. Unlike the switch path, this reads no cache
                            // and calls no SetEntityObject.
                            machineNew = GalvoNix.GalvoNix_Data_Navi.GetEntityObject(GalvoNix.GalvoNix_Data_Navi.eGeneralizedEntity.Bagger, GalvoNix.GalvoNix_Data_Navi.eModus.permanently) as GalvoNix.CL_Machine;
                            lList = GalvoNix.GalvoNix_Data_Navi.GetNamesOfEntityObjects(GalvoNix.GalvoNix_Data_Navi.eEntity.Anbaugeraet, GalvoNix.GalvoNix_Data_Navi.eStatus.Current, String.Empty, machineNew.Name, string.Empty);
                            machineTypeNew = GalvoNix.GalvoNix_Data_Navi.dictMaschinentypEntity[machineNew.Attributes.Typ];
                            // An attachment already held wins. Otherwise the label shows the first
                            // available name without making that attachment current.
                            if (loeffelNew != null)
                                LBL_Löffel.Text = loeffelNew.Name;
                            else
                            {
                                if (lList.Count > 0)
                                    LBL_Löffel.Text = lList[0];
                                else
                                    LBL_Löffel.Text = String.Empty;
                            }
                        }
                        else if (GalvoNix.GalvoNix_Data_Navi.GeneralizedEntity[m_UserConfMachine.ActualEntity] == GalvoNix_Data_Navi.eGeneralizedEntity.Raupe)
                        {
                            // Dozer counterpart of the refresh above, using the shield list and
                            // shieldNew.
                            machineNew = GalvoNix.GalvoNix_Data_Navi.GetEntityObject(GalvoNix.GalvoNix_Data_Navi.eGeneralizedEntity.Raupe, GalvoNix.GalvoNix_Data_Navi.eModus.permanently) as GalvoNix.CL_Machine;
                            lList = GalvoNix.GalvoNix_Data_Navi.GetNamesOfEntityObjects(GalvoNix.GalvoNix_Data_Navi.eEntity.Schild, GalvoNix.GalvoNix_Data_Navi.eStatus.Current, String.Empty, machineNew.Name, string.Empty);
                            machineTypeNew = GalvoNix.GalvoNix_Data_Navi.dictMaschinentypEntity[machineNew.Attributes.Typ];
                            if (shieldNew != null)
                                LBL_Löffel.Text = shieldNew.Name;
                            else
                            {
                                if (lList.Count > 0)
                                    LBL_Löffel.Text = lList[0];
                                else
                                    LBL_Löffel.Text = String.Empty;
                            }
                        }
                        else
                        {
                            // Rover refresh: only the rover object and its simulator or real type
                            // are updated.
                            roverNew = GalvoNix.GalvoNix_Data_Navi.GetEntityObject(GalvoNix.GalvoNix_Data_Navi.eGeneralizedEntity.Rover, GalvoNix.GalvoNix_Data_Navi.eModus.permanently) as CL_Rover;
                            if (roverNew.IsSimulator)
                                machineTypeNew = GalvoNix.GalvoNix_Data_Navi.eEntity.RoverSimulator;
                            else
                                machineTypeNew = GalvoNix.GalvoNix_Data_Navi.eEntity.Rover;

                            LBL_Löffel.Text = String.Empty;
                        }

                    }

                    // Excavators and dozers log machineNew; everything else logs the rover name
                    // through a null-conditional access.
                    if (GalvoNix.GalvoNix_Data_Navi.GeneralizedEntity[m_UserConfMachine.ActualEntity] == GalvoNix_Data_Navi.eGeneralizedEntity.Bagger ||
                        GalvoNix.GalvoNix_Data_Navi.GeneralizedEntity[m_UserConfMachine.ActualEntity] == GalvoNix_Data_Navi.eGeneralizedEntity.Raupe)
                    {
                        obmeno.Util.Logger.writeToLogFile("--- Last machine: " + m_last_machineName + " New machine: " + machineNew.Name);
                    }
                    else
                        obmeno.Util.Logger.writeToLogFile("--- Last machine: " + m_last_machineName + " New machine: " + roverNew?.Name);

                    // This return skips the label, button and Unwire cleanup at the end of the
                    // method. The machine log call above already dereferences machineNew before
                    // this null test runs; the rover one logs an empty name when no rover is set.
                    if (machineNew == null && roverNew == null)
                        return;

                    // In Details mode, an excavator or dozer gets its sensors readdressed,
                    // published globally and initialised. Then the GNSS and sensor connections are
                    // dropped.
                    if (m_editMode == editMode.Details && (GalvoNix.GalvoNix_Data_Navi.GeneralizedEntity[machineTypeNew] == GalvoNix.GalvoNix_Data_Navi.eGeneralizedEntity.Bagger ||
                       GalvoNix.GalvoNix_Data_Navi.GeneralizedEntity[machineTypeNew] == GalvoNix.GalvoNix_Data_Navi.eGeneralizedEntity.Raupe))
                    {
                        // Readdressing comes before the global assignment and InitSensoren after
                        // it, so the published set already uses the new addressing when it is
                        // initialised.
                        if (machineNew.Sensors.Sensoren != null)
                        {
                            machineNew.Sensors.Sensoren.AdjustToNewAddressing();
                            Global.Cl_Global.m_clAllSensoren = machineNew.Sensors.Sensoren;
                            machineNew.Sensors.Sensoren.InitSensoren();
                        }
                        // Connected becomes the negation of Disconnect's result. A true return
                        // marks the connection as not connected, and a false return leaves it
                        // marked connected.
                        if (m_lastReceiverConnection != null) m_lastReceiverConnection.Connected = Cl_Connections.Disconnect(Cl_Connections.ConnectionTarget.Gnss, Cl_Connections.eDisconnectReason.normal) == false;
                        if (m_lastSensorConnection != null) m_lastSensorConnection.Connected = Cl_Connections.Disconnect(Cl_Connections.ConnectionTarget.Sensors, Cl_Connections.eDisconnectReason.normal) == false;
                    }
                    else if (m_editMode == editMode.Details && machineTypeNew == GalvoNix.GalvoNix_Data_Navi.eEntity.Rover)
                    {
                        // This branch tests for Rover exactly, so a RoverSimulator in Details mode
                        // skips both disconnects.
                        if (m_lastReceiverConnection != null) m_lastReceiverConnection.Connected = Cl_Connections.Disconnect(Cl_Connections.ConnectionTarget.Gnss, Cl_Connections.eDisconnectReason.normal) == false;
                        if (m_lastSensorConnection != null) m_lastSensorConnection.Connected = Cl_Connections.Disconnect(Cl_Connections.ConnectionTarget.Sensors, Cl_Connections.eDisconnectReason.normal) == false;
                    }

                    #endregion
                    #endregion eXCavate
                    break;
                case Global.Entity.Löffel:
                    #region eXCavate_Loeffel
                    #region setze den aktuellen/selektierten Löffel

                    // Copies the current entity list into the array sized at the top of the
                    // method.
                    m_Liste.CopyTo(lArr_Entitys);

                    // Only the first space-separated token is used as the attachment name, for
                    // example "L1 600mm" gives "L1". Only an explicit selection updates
                    // MaschineAnbauCache.
                    if (LISTBOX_Edit.SelectedString != String.Empty)
                    {
                        lList = LISTBOX_Edit.SelectedString.Split(' ').ToList();
                        LBL_Löffel.Text = lList[0];
                        try
                        {
                            // Removing first lets Add store the new choice for a machine that
                            // already has a cache entry. The empty catch ignores any failure of
                            // the removal.
                            MaschineAnbauCache.Remove(machineNew.Name);
                        }
                        catch { }
                        MaschineAnbauCache.Add(machineNew.Name, LBL_Löffel.Text);
                    }
                    else
                    {
                        // With an empty list the label is cleared and lList holds a single empty
                        // string, so lList[0] stays valid.
                        if (LISTBOX_Edit.Items.Count == 0)
                        {
                            LBL_Löffel.Text = String.Empty;
                            lList = new List<string> { String.Empty };
                        }
                        else
                        {
                            lList = LISTBOX_Edit.Items[0].Split(' ').ToList();
                            LBL_Löffel.Text = lList[0];
                        }
                    }

                    // The excavator-or-dozer decision below is taken from the machine label, not
                    // from machineTypeNew.
                    GalvoNix.GalvoNix_Data_Navi.eEntity gText = GalvoNix.GalvoNix_Data_Navi.GetMachineTypeOfEntityName(LBL_Maschine.Text);
                    try
                    {
                        // These defaults describe an old attachment with no swivel sensor: no
                        // alarms, DoNotUse false, GetValuesAnyway true, feature keins. They are
                        // captured before loeffelNew is replaced.
                        Cl_Alarm ChangeAlarmSchwenk = null;
                        Cl_Alarm ChangealarmRotator = null;
                        bool ChangeDoNotUseSchwenk = false;
                        bool ChangeGetValuesAnyWaySchwenk = true;
                        eLöffelMerkmal ChangeLoeffelMerkmal = eLöffelMerkmal.keins;
                        if (loeffelNew != null)
                        {
                            ChangeLoeffelMerkmal = loeffelNew.Attributes.Merkmal;
                            if (loeffelNew.Sensors.SchwenkSensor != null)
                            {
                                ChangeAlarmSchwenk = loeffelNew.Sensors.SchwenkSensor.Alarm;
                                ChangeDoNotUseSchwenk = loeffelNew.Sensors.SchwenkSensor.DoNotUse;
                                ChangeGetValuesAnyWaySchwenk = loeffelNew.Sensors.SchwenkSensor.GetValuesAnyway;
                            }
                            if (loeffelNew.Sensors.RotatorSensor != null)
                                ChangealarmRotator = loeffelNew.Sensors.RotatorSensor.Alarm;
                        }


                        if (GalvoNix.GalvoNix_Data_Navi.GeneralizedEntity[gText] == GalvoNix_Data_Navi.eGeneralizedEntity.Bagger)
                        {
                            if (machineNew.Attributes.Typ == GalvoNix.MaschinenTyp.Tieflöffeleinsatz_RTS || machineNew.Attributes.Typ == GalvoNix.MaschinenTyp.Schürfkübeleinsatz_RTS)
                            {
                                GalvoNix.GalvoNix_Data_Navi.SetEntityObject(GalvoNix.GalvoNix_Data_Navi.eEntity.Anbaugeraet, GalvoNix.GalvoNix_Data_Navi.eStatus.Current, String.Empty, String.Empty, machineNew.Name, LBL_Löffel.Text, GalvoNix.GalvoNix_Data_Navi.eModus.permanently);
                                loeffelNew = GalvoNix.GalvoNix_Data_Navi.GetEntityObject(GalvoNix.GalvoNix_Data_Navi.eGeneralizedEntity.Anbaugeraet, GalvoNix.GalvoNix_Data_Navi.eModus.permanently) as CL_Löffel;
                            }
                            else
                            {
                                GalvoNix.GalvoNix_Data_Navi.SetEntityObject(GalvoNix.GalvoNix_Data_Navi.eEntity.Anbaugeraet, GalvoNix.GalvoNix_Data_Navi.eStatus.Current, String.Empty, String.Empty, machineNew.Name, LBL_Löffel.Text, GalvoNix.GalvoNix_Data_Navi.eModus.permanently);
                                loeffelNew = GalvoNix.GalvoNix_Data_Navi.GetEntityObject(GalvoNix.GalvoNix_Data_Navi.eGeneralizedEntity.Anbaugeraet, GalvoNix.GalvoNix_Data_Navi.eModus.permanently) as CL_Löffel;
                                // The swivel sensor's alarm and flags are carried over only when
                                // both the old and the new attachment have the LE feature. In
                                // every other case the new attachment keeps its own sensor
                                // settings.
                                if (loeffelNew.Attributes.Merkmal == eLöffelMerkmal.LE && ChangeLoeffelMerkmal == eLöffelMerkmal.LE)
                                {
                                    loeffelNew.Sensors.SchwenkSensor.Alarm = ChangeAlarmSchwenk;
                                    loeffelNew.Sensors.SchwenkSensor.GetValuesAnyway = ChangeGetValuesAnyWaySchwenk;
                                    loeffelNew.Sensors.SchwenkSensor.DoNotUse = ChangeDoNotUseSchwenk;
                                }
                            }
                            // For the two HLS980_GO types, the zero calibration is loaded from
                            // ZeroCalibration.xml in the attachment's folder. If that file is
                            // absent, the global calibration keeps its previous value.
                            if (machineTypeNew == GalvoNix.GalvoNix_Data_Navi.eEntity.HLS980_GO || machineTypeNew == GalvoNix.GalvoNix_Data_Navi.eEntity.HLS980_GO_Screw)
                            {
                                if (System.IO.File.Exists(System.IO.Path.Combine(loeffelNew.Path, "ZeroCalibration.xml")) == true)
                                {
                                    Global.Cl_Global.Zero_Calibration = obmeno.Util.Cl_XmlSerDeser<zendeNia.Neigungen.ZeroCalibration>.DeserializeXMLFile(System.IO.Path.Combine(loeffelNew.Path, "ZeroCalibration.xml"));
                                }
                            }
                        }
                        else
                        {
                            // Any machine not classed as an excavator gets the chosen name applied
                            // as its shield.
                            GalvoNix.GalvoNix_Data_Navi.SetEntityObject(GalvoNix.GalvoNix_Data_Navi.eEntity.Schild, GalvoNix.GalvoNix_Data_Navi.eStatus.Current, String.Empty, String.Empty, machineNew.Name, LBL_Löffel.Text, GalvoNix.GalvoNix_Data_Navi.eModus.permanently);
                            shieldNew = GalvoNix.GalvoNix_Data_Navi.GetEntityObject(GalvoNix.GalvoNix_Data_Navi.eGeneralizedEntity.Schild, GalvoNix.GalvoNix_Data_Navi.eModus.permanently) as CL_Shield;
                        }
                    }
                    catch
                    {
                        // Any exception in the block clears both attachment fields. The attachment
                        // label keeps the text set above.
                        loeffelNew = null;
                        shieldNew = null;
                    }
                    #endregion
                    #endregion
                    break;
                case Global.Entity.Entwurf:
                    #region GO_Simulation
                    // Reset on every design selection, whichever branch follows.
                    specialAdmin = false;
                    if (LISTBOX_Edit.SelectedString != String.Empty)
                    {
                        // The cache is updated only when the site has designs. The design entity
                        // itself is still set below from the selected text.
                        lList = GalvoNix.GalvoNix_Data_Navi.GetNamesOfEntityObjects(GalvoNix.GalvoNix_Data_Navi.eEntity.Gewerk, GalvoNix.GalvoNix_Data_Navi.eStatus.Current, baustelleNew.Name, string.Empty, string.Empty);
                        if (lList.Count > 0)
                        {
                            try
                            {
                                BaustelleEntwurfCache.Remove(baustelleNew.Name);
                            }
                            catch { }
                            BaustelleEntwurfCache.Add(baustelleNew.Name, LISTBOX_Edit.SelectedString);
                            LBL_Entwurf.Text = LISTBOX_Edit.SelectedString;
                        }
                        if (baustelleNew != null)
                        {
                            // Makes the chosen design current under the current site and reads it
                            // back into gewerkNew.
                            GalvoNix.GalvoNix_Data_Navi.SetEntityObject(GalvoNix.GalvoNix_Data_Navi.eEntity.Gewerk, GalvoNix.GalvoNix_Data_Navi.eStatus.Current, baustelleNew.Name, LISTBOX_Edit.SelectedString, string.Empty, string.Empty, GalvoNix.GalvoNix_Data_Navi.eModus.permanently);
                            gewerkNew =
                                GalvoNix.GalvoNix_Data_Navi.GetEntityObject(GalvoNix.GalvoNix_Data_Navi.eGeneralizedEntity.Gewerk, GalvoNix.GalvoNix_Data_Navi.eModus.permanently) as CL_Gewerk;
                        }
                        // Set again unconditionally, so the label shows the selection even when
                        // the design list was empty.
                        LBL_Entwurf.Text = LISTBOX_Edit.SelectedString;
                    }
                    else
                    {
                        // Clearing the selection blanks only the label. gewerkNew and the stored
                        // current design stay as they were.
                        LBL_Entwurf.Text = String.Empty;
                    }
                    #endregion
                    break;
            }

            // Shared cleanup: the labels and navigation picture return and the list box hides.
            // Every case reaches this except the machine case's early return.
            LBL_Baustelle.Visible = true;
            LBL_Entwurf.Visible = true;
            LBL_Löffel.Visible = true;
            LBL_Maschine.Visible = true;
            PBOX_Navi.Visible = true;
            LISTBOX_Edit.Visible = false;

            // The button that opened the edit gets its original colour back, and the reference is
            // dropped so the next edit starts clean.
            if (m_ActiveButton != null)
            {
                m_ActiveButton.BackColor = m_ButtonColor_Org;
                (m_ActiveButton as Button).UseVisualStyleBackColor = true;
                m_ActiveButton = null;
            }

            // Unwire runs before the cancel mode switches back to Config.
            Unwire();
            SwitchCancelMode(CancelMode.Config);
            // The edit mode is reset last, because the machine case above reads it to decide on
            // the Details-only sensor and connection steps.
            m_editMode = editMode.None;
        }
        #endregion
       
        #region CancelEntity()
        /// <summary>
        /// Abandons the edit. It writes nothing to the data store, changes no *New field and,
        /// unlike SelectFinishedEntity, leaves m_editMode unchanged.
        /// </summary>
        private void CancelEntity()
        {
            LISTBOX_Edit.PerformNextDelegate -= new DelegatePerformNext(SelectFinishedEntity);
            obmeno.Util.Logger.writeToLogFile("CancelEntity: Deregistering New_Click");
            // Same unhooking as on confirm, so neither callback fires again for this edit.
            LISTBOX_Edit.PerformNextDelegateCancel -= new DelegatePerformNext(CancelEntity);
            LISTBOX_Edit.NewButton.Click -= new EventHandler(ListBox_New_Click);


            // Entity-specific handlers are removed for the current m_entity, as on confirm.
            DeregisterSpecialDelegates(m_entity);

            EnableButtons(true);

            LBL_Baustelle.Visible = true;
            LBL_Entwurf.Visible = true;
            LBL_Löffel.Visible = true;
            LBL_Maschine.Visible = true;
            // The navigation picture is shown again only for an explicit cancel. When
            // m_CancelImplicit is true, the picture keeps its state and the flag is not cleared
            // here.
            if (!m_CancelImplicit)
            {
                PBOX_Navi.Visible = true;
                m_CancelImplicit = false;
            }
            LISTBOX_Edit.Visible = false;

            // Same button reset as on confirm, so the highlighted button returns to its stored
            // original colour.
            if (m_ActiveButton != null)
            {
                m_ActiveButton.BackColor = m_ButtonColor_Org;
                (m_ActiveButton as Button).UseVisualStyleBackColor = true;
                m_ActiveButton = null;
            }


            // Same closing order as on confirm, without the edit-mode reset.
            Unwire();
            SwitchCancelMode(CancelMode.Config);
        }
        #endregion

        #endregion
    }
}
