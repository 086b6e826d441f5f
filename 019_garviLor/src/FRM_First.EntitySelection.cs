/*
 * Lets the user pick the active site, machine, bucket, design or rover, keeps the list box's
 * export, import and delete handlers matched to that entity, removes machines and buckets from the
 * shared object store, and opens the navigation drawing form. Each entity's button,
 * select-finished and cancel methods first copy m_entity into m_last_entity, then set m_entity and
 * pass on to one shared handler. LoadDrawing checks that a site and a design are set, then either
 * reuses the existing FRM_Navi or builds a new one. Building one involves the rover or machine
 * branch, checks that the data is complete and that the sensors are calibrated, and wires up
 * callbacks before showing the form. Register and deregister are meant to be called in pairs with
 * the same entity, so that each removal matches an earlier addition.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using NaviSettings;

using aldenor.Tools;

using zendeNia.Global;
using zendeNia.Sensor;

using OBMENOMessageBoxen;

using Logger = obmeno.Util.Logger;

namespace garviLor
{
    public partial class FRM_First : TFRM_BandeU_Buttons, jaltaVan.IHandles_Buttons
    {
        #region Register and Unregister Delegates

        /// <summary>
        /// Die ListBox dieses Forms wird je nach Entität mit den passenden Methoden verbunden.
        /// </summary>
        /// <param name="entity">Die Entität, deren Methoden verbunden werden.</param>
        private void RegisterSpecialDelegates(Entity entity)
        {
            // Only these five entities get handlers; any other value leaves the list box
            // unchanged. Baustelle and Entwurf import through this form's own instance methods,
            // while the others use static methods. Rover imports through ImportMaschine, the same
            // import that Maschine uses.
            switch (entity)
            {
                case Entity.Baustelle:
                    LISTBOX_Edit.ExportDelegate += new jaltaVan.Export_delegate(zendeNia.Cl_ImportExportDelete.ExportBaustelle);
                    LISTBOX_Edit.ImportDelegate += new jaltaVan.Import_delegate(ImportBaustelle);
                    LISTBOX_Edit.DeleteDelegate += new jaltaVan.Delete_delegate(zendeNia.Cl_ImportExportDelete.DeleteBaustelle);
                    break;
                case Entity.Maschine:
                    LISTBOX_Edit.ExportDelegate += new jaltaVan.Export_delegate(zendeNia.Cl_ImportExportDelete.ExportMaschine);
                    LISTBOX_Edit.ImportDelegate += new jaltaVan.Import_delegate(zendeNia.Cl_ImportExportDelete.ImportMaschine);
                    LISTBOX_Edit.DeleteDelegate += new jaltaVan.Delete_delegate(zendeNia.Cl_ImportExportDelete.DeleteMaschine);
                    break;
                case Entity.Löffel:
                    LISTBOX_Edit.ExportDelegate += new jaltaVan.Export_delegate(zendeNia.Cl_ImportExportDelete.ExportLöffel);
                    LISTBOX_Edit.ImportDelegate += new jaltaVan.Import_delegate(zendeNia.Cl_ImportExportDelete.ImportLöffel);
                    LISTBOX_Edit.DeleteDelegate += new jaltaVan.Delete_delegate(zendeNia.Cl_ImportExportDelete.DeleteLöffel);
                    break;
                case Entity.Entwurf:
                    LISTBOX_Edit.ExportDelegate += new jaltaVan.Export_delegate(zendeNia.Cl_ImportExportDelete.ExportGewerk);
                    LISTBOX_Edit.ImportDelegate += new jaltaVan.Import_delegate(ImportGewerk);
                    LISTBOX_Edit.DeleteDelegate += new jaltaVan.Delete_delegate(zendeNia.Cl_ImportExportDelete.DeleteGewerk);
                    break;
                case Entity.Rover:
                    LISTBOX_Edit.ExportDelegate += new jaltaVan.Export_delegate(zendeNia.Cl_ImportExportDelete.ExportRover);
                    LISTBOX_Edit.ImportDelegate += new jaltaVan.Import_delegate(zendeNia.Cl_ImportExportDelete.ImportMaschine);
                    LISTBOX_Edit.DeleteDelegate += new jaltaVan.Delete_delegate(zendeNia.Cl_ImportExportDelete.DeleteRover);
                    break;
            }
        }

        /// <summary>
        /// Die ListBox dieses Forms wird je nach Entität von den passenden Methoden getrennt.
        /// </summary>
        /// <param name="entity">Die Entität, deren Methoden getrennt werden.</param>
        private void DeregisterSpecialDelegates(Entity entity)
        {
            // A new delegate to the same method and target compares equal to the one added
            // earlier, so each `-=` removes that earlier registration. The entity passed here must
            // be the one used in RegisterSpecialDelegates. Otherwise the old handlers stay
            // combined, and registering again would add a second copy of each.
            switch (entity)
            {
                case Entity.Baustelle:
                    LISTBOX_Edit.ExportDelegate -= new jaltaVan.Export_delegate(zendeNia.Cl_ImportExportDelete.ExportBaustelle);
                    LISTBOX_Edit.ImportDelegate -= new jaltaVan.Import_delegate(ImportBaustelle);
                    LISTBOX_Edit.DeleteDelegate -= new jaltaVan.Delete_delegate(zendeNia.Cl_ImportExportDelete.DeleteBaustelle);
                    break;
                case Entity.Maschine:
                    LISTBOX_Edit.ExportDelegate -= new jaltaVan.Export_delegate(zendeNia.Cl_ImportExportDelete.ExportMaschine);
                    LISTBOX_Edit.ImportDelegate -= new jaltaVan.Import_delegate(zendeNia.Cl_ImportExportDelete.ImportMaschine);
                    LISTBOX_Edit.DeleteDelegate -= new jaltaVan.Delete_delegate(zendeNia.Cl_ImportExportDelete.DeleteMaschine);
                    break;
                case Entity.Löffel:
                    LISTBOX_Edit.ExportDelegate -= new jaltaVan.Export_delegate(zendeNia.Cl_ImportExportDelete.ExportLöffel);
                    LISTBOX_Edit.ImportDelegate -= new jaltaVan.Import_delegate(zendeNia.Cl_ImportExportDelete.ImportLöffel);
                    LISTBOX_Edit.DeleteDelegate -= new jaltaVan.Delete_delegate(zendeNia.Cl_ImportExportDelete.DeleteLöffel);
                    break;
                case Entity.Entwurf:
                    LISTBOX_Edit.ExportDelegate -= new jaltaVan.Export_delegate(zendeNia.Cl_ImportExportDelete.ExportGewerk);
                    LISTBOX_Edit.ImportDelegate -= new jaltaVan.Import_delegate(ImportGewerk);
                    LISTBOX_Edit.DeleteDelegate -= new jaltaVan.Delete_delegate(zendeNia.Cl_ImportExportDelete.DeleteGewerk);
                    break;
                case Entity.Rover:
                    LISTBOX_Edit.ExportDelegate -= new jaltaVan.Export_delegate(zendeNia.Cl_ImportExportDelete.ExportRover);
                    // Rover registered ImportMaschine for import, so that is the handler removed
                    // here.
                    LISTBOX_Edit.ImportDelegate -= new jaltaVan.Import_delegate(zendeNia.Cl_ImportExportDelete.ImportMaschine);
                    LISTBOX_Edit.DeleteDelegate -= new jaltaVan.Delete_delegate(zendeNia.Cl_ImportExportDelete.DeleteRover);
                    break;
            }
        }

        #endregion

        #region Baustelle

        private void BUT_Baustelle_Click(object sender, EventArgs e)
        {
            // The previous entity is kept before m_entity is overwritten, so that BUT_Entity_Click
            // can see both the old and the new selection.
            m_last_entity = m_entity;
            m_entity = Entity.Baustelle;
            BUT_Entity_Click(sender, e);
        }

        /// <summary>
        /// Same switch-then-delegate pattern as the button handler, but it finishes the selection
        /// through SelectFinishedEntity instead of opening the choice.
        /// </summary>
        private void SelectFinishedBaustelle()
        {
            m_last_entity = m_entity;
            m_entity = Entity.Baustelle;
            SelectFinishedEntity();
        }

        /// <summary>
        /// Sets Baustelle as the current entity before CancelEntity runs, so the cancel applies to
        /// the site selection.
        /// </summary>
        private void CancelBaustelle()
        {
            m_last_entity = m_entity;
            m_entity = Entity.Baustelle;
            CancelEntity();
        }

        #endregion

        #region Maschine

        /// <summary>
        /// Same pattern as the Baustelle handler: remember the old entity, set Maschine, hand over
        /// to the shared click handler.
        /// </summary>
        private void BUT_Maschine_Click(object sender, EventArgs e)
        {
            m_last_entity = m_entity;
            m_entity = Entity.Maschine;
            BUT_Entity_Click(sender, e);
        }

        private void SelectFinishedMaschine()
        {
            m_last_entity = m_entity;
            m_entity = Entity.Maschine;
            SelectFinishedEntity();
        }

        private void CancelMaschine()
        {
            m_last_entity = m_entity;
            m_entity = Entity.Maschine;
            CancelEntity();
        }

        private void DeleteMachine()
        {
            // The selected list text is used as it stands as the key in the machine collection.
            string name = LISTBOX_Edit.CurSelection;
            // The entry is removed by key as soon as it is found, and the loop breaks at once, so
            // enumeration never goes on over the changed collection. If no key matches, nothing is
            // removed from the store.
            foreach (KeyValuePair<string, zendeNia.Cl_Maschine> machine in m_AllObjekteMaschine.Maschinen)
            {
                if (machine.Key.Equals(name))
                {
                    m_AllObjekteMaschine.Maschinen.Remove(name);
                    break;
                }
            }
            // The list box entry is removed whether or not the store held the machine. SetItems
            // then reloads the remaining items, with m_lastSelectedString as the selection to
            // restore.
            LISTBOX_Edit.Items.Remove(name);
            LISTBOX_Edit.SetItems(LISTBOX_Edit.Items, m_lastSelectedString);
        }

        #endregion

        #region Löffel

        /// <summary>
        /// Same pattern for buckets: remember the old entity, set Löffel, hand over to the shared
        /// click handler.
        /// </summary>
        private void BUT_Löffel_Click(object sender, EventArgs e)
        {
            m_last_entity = m_entity;
            m_entity = Entity.Löffel;
            BUT_Entity_Click(sender, e);
        }

        private void SelectFinishedLöffel()
        {
            m_last_entity = m_entity;
            m_entity = Entity.Löffel;
            SelectFinishedEntity();
        }

        private void CancelLöffel()
        {
            m_last_entity = m_entity;
            m_entity = Entity.Löffel;
            CancelEntity();
        }

        private void DeleteLoeffel()
        {
            // Only the first space-separated word of the selection is taken as the bucket name.
            // For a selection such as "L1 breit", werk becomes "L1".
            string[] names = LISTBOX_Edit.CurSelection.Split(' ');
            string werk = names[0];
            try
            {
                // A failed removal from the global bucket list is swallowed, so the references
                // held by machines and excavators below are still cleared.
                m_AllObjekteMaschine.Löffel.Remove(werk);
            }
            catch
            { }

            // For each machine, the matching bucket is dropped from its bucket container, and the
            // bucket mounted on its excavator is cleared if it has the same name.
            foreach (KeyValuePair<string, zendeNia.Cl_Maschine> maschine in m_AllObjekteMaschine.Maschinen)
            {
                // The match is only remembered inside the inner loop and removed after it ends,
                // because removing from the list while iterating it would break the enumeration.
                // Only the first bucket with that name is removed per machine.
                zendeNia.Cl_Löffel deleted = null;
                foreach (zendeNia.Cl_Löffel löffel in maschine.Value.LoeffelContainer.Löffel)
                {
                    if (löffel.Name.Equals(werk))
                    {
                        deleted = löffel;
                        break;
                    }
                }
                if (deleted != null)
                {
                    maschine.Value.LoeffelContainer.Löffel.Remove(deleted);
                }
                // Null checks on Bagger and its Löffel come first, so machines without an
                // excavator or without a mounted bucket are skipped.
                if (maschine.Value.Bagger != null && maschine.Value.Bagger.Löffel != null && maschine.Value.Bagger.Löffel.Name.Equals(werk))
                {
                    maschine.Value.Bagger.Löffel = null;
                }
            }

            // Stand-alone excavators in the store also lose their reference to the deleted bucket.
            foreach (KeyValuePair<string, zendeNia.Cl_Bagger> bagger in m_AllObjekteMaschine.Bagger)
            {
                if (bagger.Value.Löffel != null && bagger.Value.Löffel.Name.Equals(werk))
                {
                    bagger.Value.Löffel = null;
                }
            }

            // The list box is reloaded after all references are cleared, restoring
            // m_lastSelectedString as the selection.
            LISTBOX_Edit.Items.Remove(werk);
            LISTBOX_Edit.SetItems(LISTBOX_Edit.Items, m_lastSelectedString);
        }

        #endregion

        #region Entwurf

        /// <summary>
        /// Same pattern for designs: remember the old entity, set Entwurf, hand over to the shared
        /// click handler.
        /// </summary>
        private void BUT_Entwurf_Click(object sender, EventArgs e)
        {
            m_last_entity = m_entity;
            m_entity = Entity.Entwurf;
            BUT_Entity_Click(sender, e);
        }

        private void SelectFinishedEntwurf()
        {
            m_last_entity = m_entity;
            m_entity = Entity.Entwurf;
            SelectFinishedEntity();
        }

        private void CancelEntwurf()
        {
            m_last_entity = m_entity;
            m_entity = Entity.Entwurf;
            CancelEntity();
        }

        private void BUT_Entwurf_Load(object sender, EventArgs e)
        {
        }

        #endregion

        private void BUT_OK_Click(object sender, EventArgs e)
        {
            // A key string is built from the next control, or the literal "null" when there is
            // none, followed by the current list selection. The same OK press is therefore
            // recognised per target and selection.
            string test = "null";
            if (m_INextControl != null)
                test = m_INextControl.ToString();
            test += LISTBOX_Edit.CurSelection;
            // alreadyClicked gets the form name, the key string, the active control's name and the
            // cancel button's image index. When it reports a repeated click, the handler returns
            // without calling PerformOk.
            if (Util.MyClickController.alreadyClicked(sender, e,
                this.Name, test, this.ActiveControl.Name, ((ButtonBase)this.CancelButton).ImageIndex))
                return;
            PerformOk();                       
        }

        private void LoadDrawing()
        {
            Logger.writeToLogFile("******* NaviWorkingStartMode started *****");
            // A site counts as missing when the object is null or has an empty name. In the
            // warning box, OK ends loading and Cancel goes on regardless.
            if (this.baustelleNew == null || string.IsNullOrEmpty(this.baustelleNew.Name))
            {
                string msg1 = CL_aldenorString.DefLinesCrLf(Cl_Global.m_clResources.Translate("FRM_First_Err_Baustelle", "Keine Baustelle eingestellt"));
                string msg2 = "\r\n\r\n    " + msg1 + " \r\n\r\n";
                using (ObmenoMessageBox msgBox = new ObmenoMessageBox(MsgTitle.Warning, ButLayout.OkCancel, "\r\n\r\n    Keine Baustelle eingestellt \r\n\r\n", new Point(0, 0), new Size(720, 560)))
                {
                    DialogResult DIA_Resultat = msgBox.ShowDialog();
                    if (DIA_Resultat == DialogResult.OK)
                    {
                        msgBox.Dispose();
                        return;
                    }
                }

            }
            // The same rule applies to the design: OK ends the loading and Cancel continues,
            // unless no design object exists at all.
            if (this.gewerkNew == null || string.IsNullOrEmpty(this.gewerkNew.Name))
            {
                using (ObmenoMessageBox msgBox = new ObmenoMessageBox(MsgTitle.Warning, ButLayout.OkCancel, "\r\n\r\n    Kein Gewerk eingestellt \r\n\r\n", new Point(0, 0), new Size(720, 560)))
                {
                    DialogResult DIA_Resultat = msgBox.ShowDialog();
                    if (DIA_Resultat == DialogResult.OK || this.gewerkNew == null)
                    {
                        msgBox.Dispose();
                        return;
                    }
                }
            }

            // The signal overview is hidden before the drawing form is shown or created.
            Cl_Global.SignalOverviewVisible = false;

            //FRM_Navi wiederverwenden? (ist Instanzenvariable)
            if (frmDrawing != null)
            {
                // An existing drawing form is reused without repeating any of the checks below: it
                // is shown if hidden and then brought to the front.
                if (!frmDrawing.Visible)
                    frmDrawing.Show();
                frmDrawing.BringToFront();
            }
            else
            {
                //FRM_Navi neu erstellen
                if (!SplashScreenClientLib.SplashScreenClient.ShowingUp())
                {
                    // The splash screen is centred on this form. For example, a form at (100, 50)
                    // with size 800×600 gives (500, 350). If the splash service cannot start, this
                    // is only logged and loading continues.
                    Point parentLocation = new Point((this.Location.X + this.Size.Width / 2), (this.Location.Y + this.Size.Height / 2));
                    if (!SplashScreenClientLib.SplashScreenClient.Start(parentLocation))
                    {
                        Logger.writeToLogFile("*** SplashScreenService not available! ***");
                    }
                }
                // A MoBa machine whose fake connection is not yet ready does not get a drawing
                // form here. The method marks the drawing as the service starter, loads the first
                // entities from the label texts and connects the services.
                if ((this.machineTypeNew == GalvoNix.GalvoNix_Data_Navi.eEntity.MoBa) && (!connectionFakeReady))
                {
                    serviceStarter = eServiceStarter.drawing;
                    LoadFirstEntities(this.LBL_Baustelle.Text, this.LBL_Entwurf.Text, GalvoNix.GalvoNix_Data_Navi.GeneralizedEntity[Cl_Global.MachineUserConfig.ActualEntity], this.LBL_Maschine.Text, this.LBL_Löffel.Text);
                    ConnectServices();
                }
                else
                {
                    //Verbindungen zwischen Maschine/Anbaugerät und Services aktivieren bzw. weiterleben lassen,
                    //sofern derartige Verbindungen noch gar nicht bzw. noch nicht bzw. nicht mehr da sind
                    if (m_isFirstMachine)
                        ConnectFirstMachine();
                    else
                        CheckAndOrConnect();

                    // Hls and Rover both run in rover mode and skip the completeness and
                    // calibration checks. Their type is always stored in lastMachineTypeNew, and
                    // the form is built with (false, true, working mode).
                    if (machineTypeNew == GalvoNix.GalvoNix_Data_Navi.eEntity.Hls || machineTypeNew == GalvoNix.GalvoNix_Data_Navi.eEntity.Rover)
                    {
                        this.mtype = eMachineType.Rover;
                        lastMachineTypeNew = machineTypeNew;
                        string dxf = Path.Combine(gewerkNew.DXF_Path, gewerkNew.Dxf);
                        string dgm1 = Path.Combine(gewerkNew.DGM1_Path, gewerkNew.Dgm1);
                        string dgm2 = Path.Combine(gewerkNew.DGM2_Path, gewerkNew.Dgm2);
                        NaviSettings.Settings settings = new NaviSettings.Settings(
                            gewerkNew.Dxf != string.Empty,
                            dxf,
                            gewerkNew.Dgm1 != string.Empty,
                            dgm1,
                            gewerkNew.Dgm2 != string.Empty,
                            dgm2);
                        frmDrawing = new FRM_Navi(false, true, this.GetWorkingMode(this.mtype));

                    }
                    else
                    {
                        // Dozer-type machines (Planierer, Planiermaschine, Raupe) need no bucket,
                        // so their tool always counts as complete and the mode becomes Planierer.
                        // Every other machine needs a bucket that exists and is complete.
                        bool machineComplete = machineNew.DefComplete();
                        bool toolComplete = false;
                        if (machineNew.Attributes.Typ == GalvoNix.MaschinenTyp.Planierer || machineNew.Attributes.Typ == GalvoNix.MaschinenTyp.Planiermaschine || machineNew.Attributes.Typ == GalvoNix.MaschinenTyp.Raupe)
                        {
                            this.mtype = eMachineType.Planierer;
                            toolComplete = true;
                        }
                        else
                        {
                            toolComplete = (loeffelNew != null) && (loeffelNew.DefComplete());
                        }

                        // Before the dialog, the splash is stopped and this form is activated so
                        // the message box is visible. The text names each incomplete part. For
                        // example, a complete machine with an incomplete bucket gives
                        // "Unvollständige Anbaugeräte-Daten". OK aborts, while Cancel lets loading
                        // go on with the incomplete data.
                        if (!machineComplete || !toolComplete)
                        {
                            Logger.writeToLogFile("LoadDrawing Check");
                            if (!SplashScreenClientLib.SplashScreenClient.Stop())
                            {
                                Logger.writeToLogFile("*** SplashScreenService not available! ***");
                            }
                            this.Activate();
                            string msg = " ";
                            msg += machineComplete ? "" : "Maschinen-";
                            msg += toolComplete ? "" : "Anbaugeräte-";
                            using (ObmenoMessageBox msgBox = new ObmenoMessageBox(MsgTitle.Info, ButLayout.OkCancel, "Unvollständige" + msg + "Daten\r\n\r\nKein sinnvolles Arbeiten möglich\r\n\r\nBitte erst vervollständigen!", new Point(0, 0), new Size(720, 560)))
                            {
                                DialogResult DIA_Resultat = msgBox.ShowDialog();
                                if (DIA_Resultat == DialogResult.OK)
                                {
                                    msgBox.Dispose();
                                    return;
                                }
                            }
                        }

                        // A Radbagger is never recorded as lastMachineTypeNew; the earlier value
                        // stays.
                        if (machineTypeNew != GalvoNix.GalvoNix_Data_Navi.eEntity.Radbagger)
                        {
                            lastMachineTypeNew = machineTypeNew;
                        }

                        //Sensor-Kalibrierungen (Hub und Kipp) noch verifizieren
                        if (machineTypeNew == GalvoNix.GalvoNix_Data_Navi.eEntity.Bagger || machineTypeNew == GalvoNix.GalvoNix_Data_Navi.eEntity.Kran)
                        {
                            // Excavators and cranes run in Bagger mode, and the boom sensor and
                            // bucket tilt sensor must both pass verification. The first sensor
                            // that fails stops the splash, activates this form and ends the method
                            // without a drawing.
                            mtype = eMachineType.Bagger;
                            List<eSensor> measures = new List<eSensor>();
                            measures.Add(eSensor.Auslegersensor);
                            measures.Add(eSensor.LoeffelNeigungssensor);
                            foreach (eSensor measure in measures)
                            {                                                                
                                if (!Cl_CalibrationVerify.CalibrationVerify(machineNew.Sensors.Sensoren.GetSensor(measure)))
                                {
                                    Logger.writeToLogFile("LoadDrawing Check");
                                    if (!SplashScreenClientLib.SplashScreenClient.Stop())
                                    {
                                        Logger.writeToLogFile("*** SplashScreenService not available! ***");
                                    }
                                    this.Activate();
                                    return;
                                }
                            }
                        }
                        // Dumpers also run in Bagger mode, but their calibration is not checked.
                        if (machineTypeNew == GalvoNix.GalvoNix_Data_Navi.eEntity.Dumper)
                            mtype = eMachineType.Bagger;

                        // For machines that generalise to Raupe, the global Raupe gets its name
                        // and shield data here. The shield's bottom-left corner is taken from the
                        // machine's boom pin centre, and the antenna from its receiver point.
                        // shieldNew must be set for this step.
                        if (GalvoNix.GalvoNix_Data_Navi.GeneralizedEntity[machineTypeNew] ==
                            GalvoNix.GalvoNix_Data_Navi.eGeneralizedEntity.Raupe)
                        {
                            Cl_Global.Raupe.Name = machineNew.Name;
                            Cl_Global.Raupe.Schild = new zendeNia.Cl_Schild(shieldNew.Name);
                            Cl_Global.Raupe.Schild.Position_ShieldBottomLeft = machineNew.Dimensions.AuslegerbolzenMitte;
                            Cl_Global.Raupe.Schild.Position_ShieldBottomRight = machineNew.Dimensions.SchildUntenRechts;
                            Cl_Global.Raupe.Schild.Width = shieldNew.Dimensions.Width;
                            Cl_Global.Raupe.Schild.Height = shieldNew.Dimensions.Height;
                            Cl_Global.Raupe.Schild.GPS_AntennaLeft = machineNew.Dimensions.AntennenReceiverPunkt;
                        }

                        // The start mode flag is set before the drawing form is constructed with
                        // (true, false, working mode).
                        Cl_Global.NaviWorkingStartMode = true;
                        string dxf2 = Path.Combine(gewerkNew.DXF_Path, gewerkNew.Dxf);
                        string dgm12 = Path.Combine(gewerkNew.DGM1_Path, gewerkNew.Dgm1);
                        string dgm22 = Path.Combine(gewerkNew.DGM2_Path, gewerkNew.Dgm2);

                        NaviSettings.Settings settings2 = new NaviSettings.Settings(
                            gewerkNew.Dxf != string.Empty,
                            dxf2,
                            gewerkNew.Dgm1 != string.Empty,
                            dgm12,
                            gewerkNew.Dgm2 != string.Empty,
                            dgm22);
                        frmDrawing = new FRM_Navi(true, false, this.GetWorkingMode(this.mtype));
                    }

                    try //ObjectDisposedException abfangen bzw. nicht werfen, falls der Vorgang abgebrochen wurde
                    {
                        // The callbacks and the owner are set before Show, so the drawing form can
                        // report site updates, close the busy animation and notify this form when
                        // it closes.
                        frmDrawing.UpdateBaustelleDelegate +=
                            new UpdateBaustelle_delegate(UpdateBaustelle);

                        frmDrawing.Owner = this;
                        frmDrawing.BusyAnimationCloseDelegate +=
                           new BusyAnimationClose_delegate(CloseBusyAnimation);
                        frmDrawing.FormClosed += new FormClosedEventHandler(frmDrawing_FormClosed);
                        frmDrawing.Show();
                    }
                    catch (ObjectDisposedException ex)
                    {
                        Logger.writeToLogFile("*** ObjectDisposedException in LoadDrawing:" + ex.Message);
                    }
                }
            }
        }

        private void m_BUT_Cancel_Click(object sender, EventArgs e)
        {
            // The duplicate-click key is built as for OK, but without the list selection, so only
            // the next control tells cancel presses apart.
            string test = "null";
            if (m_INextControl != null)
                test = m_INextControl.ToString();
            if (Util.MyClickController.alreadyClicked(sender, e,
                this.Name, test, this.ActiveControl.Name, ((ButtonBase)this.CancelButton).ImageIndex))
                return;
            // The cancel is marked as explicit before PerformCancel runs, and the edit mode is
            // reset only after it returns.
            m_CancelImplicit = false;
            PerformCancel();
            m_editMode = editMode.None;
        }
    }
}
