/*
 * Loads the form's working context: LoadFirstEntities stores the chosen Baustelle, Gewerk, machine
 * or rover and its attachment as current permanent entities in GalvoNix_Data_Navi, reads each one
 * back as a typed object into the form's fields, and then resets the workspace views and the edit
 * state. Each selection follows the same pair of calls, SetEntityObject to store it and
 * GetEntityObject to fetch the resulting object, so every later step depends on the earlier ones.
 * GetWorkingMode derives a working mode from the machine type and the connection states of the
 * loaded machine or rover. The AddDelFile methods commit or undo pending file changes marked by
 * the .__ADD__ and .__DEL__ extensions, and the language handler switches the UI language through
 * a flag dialog.
 */
using zendeNia;
using zendeNia.Global;
using zendeNia.GNSS;
using OBMENO_LanguageManager;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace garviLor
{
    public partial class FRM_First : TFRM_BandeU_Buttons, jaltaVan.IHandles_Buttons
    {
        /// <summary>
        /// Sets the entities in a fixed order, because each later call uses names from an earlier
        /// step: the Gewerk list needs baustelleNew.Name, and the attachment needs the machine. The
        /// machine kind comes from LBL_Maschine.Text, not from the machine parameter, so the label
        /// must already hold the chosen machine's name. When neither a machine nor a rover object
        /// is found, the method returns early and does not reset the views or the edit state.
        /// </summary>
        private void LoadFirstEntities(string baustelle, string gewerk, GalvoNix.GalvoNix_Data_Navi.eGeneralizedEntity type,
          string machine, string loeffel)
        {
            EnableButtons(true);
            // Sized from m_Liste as it is on entry; the list is copied into it only after the
            // machine check further down.
            string[] strArray = new string[this.m_Liste.Count];
            GalvoNix.GalvoNix_Data_Navi.eEntity machineTypeOfEntityName =
              GalvoNix.GalvoNix_Data_Navi.GetMachineTypeOfEntityName(this.LBL_Maschine.Text);
            // Publishes the machine type globally before any entity is stored.
            Cl_Global.MachineType = machineTypeOfEntityName;
            // Detaches delegates tied to the previously loaded m_entity before new entities
            // replace it.
            this.DeregisterSpecialDelegates(this.m_entity);
            // An empty baustelle leaves the stored current Baustelle as it was and only clears the
            // label, so the GetEntityObject call below returns the previously current Baustelle.
            if (baustelle != string.Empty)
            {
                GalvoNix.GalvoNix_Data_Navi.SetEntityObject(
                  GalvoNix.GalvoNix_Data_Navi.eEntity.Baustelle,
                  GalvoNix.GalvoNix_Data_Navi.eStatus.Current, baustelle,
                  string.Empty, string.Empty, string.Empty, GalvoNix.GalvoNix_Data_Navi.eModus.permanently);
                this.LBL_Baustelle.Text = baustelle;
            }
            else
              this.LBL_Baustelle.Text = string.Empty;
            this.baustelleNew = GalvoNix.GalvoNix_Data_Navi.GetEntityObject(
              GalvoNix.GalvoNix_Data_Navi.eGeneralizedEntity.Baustelle, 
              GalvoNix.GalvoNix_Data_Navi.eModus.permanently) as GalvoNix.CL_Baustelle;
            // Reads the Gewerk names that belong to the current Baustelle; this dereferences
            // baustelleNew.Name, so baustelleNew must be non-null at this point.
            List<string> list1 = GalvoNix.GalvoNix_Data_Navi.GetNamesOfEntityObjects(
              GalvoNix.GalvoNix_Data_Navi.eEntity.Gewerk, 
              GalvoNix.GalvoNix_Data_Navi.eStatus.Current, 
              this.baustelleNew.Name, string.Empty, string.Empty);
            // Example: for names ["A","B"] and gewerk "C", the label becomes "A"; for an empty
            // list, it is cleared. When the list contains gewerk, neither branch runs and
            // LBL_Entwurf keeps whatever text it already had.
            if (list1.Count > 0 && !list1.Contains(gewerk))
              this.LBL_Entwurf.Text = list1[0];
            else if (list1.Count <= 0 || !list1.Contains(gewerk))
              this.LBL_Entwurf.Text = string.Empty;
            
            if (this.baustelleNew != null)
            {
                // Stores the Gewerk named by LBL_Entwurf.Text; the gewerk parameter itself is
                // applied only near the end of the method.
                GalvoNix.GalvoNix_Data_Navi.SetEntityObject(
                  GalvoNix.GalvoNix_Data_Navi.eEntity.Gewerk,
                  GalvoNix.GalvoNix_Data_Navi.eStatus.Current, this.baustelleNew.Name,
                  this.LBL_Entwurf.Text, string.Empty, string.Empty, GalvoNix.GalvoNix_Data_Navi.eModus.permanently);
                this.gewerkNew = GalvoNix.GalvoNix_Data_Navi.GetEntityObject(
                  GalvoNix.GalvoNix_Data_Navi.eGeneralizedEntity.Gewerk, 
                  GalvoNix.GalvoNix_Data_Navi.eModus.permanently) as GalvoNix.CL_Gewerk;
            }
            // GeneralizedEntity maps the specific entity type to its general kind: Bagger and
            // Raupe each load a CL_Machine, and every other kind is handled as a rover.
            if (GalvoNix.GalvoNix_Data_Navi.GeneralizedEntity[machineTypeOfEntityName] == 
              GalvoNix.GalvoNix_Data_Navi.eGeneralizedEntity.Bagger)
            {
                GalvoNix.GalvoNix_Data_Navi.SetEntityObject(
                  GalvoNix.GalvoNix_Data_Navi.eEntity.Bagger,
                  GalvoNix.GalvoNix_Data_Navi.eStatus.Current, string.Empty, string.Empty,
                  this.LBL_Maschine.Text, string.Empty, GalvoNix.GalvoNix_Data_Navi.eModus.permanently);
                // The cast yields null if the stored object is not a CL_Machine, and the following
                // lines read machineNew.Name and machineNew.Attributes without a check.
                this.machineNew = GalvoNix.GalvoNix_Data_Navi.GetEntityObject(
                  GalvoNix.GalvoNix_Data_Navi.eGeneralizedEntity.Bagger, 
                  GalvoNix.GalvoNix_Data_Navi.eModus.permanently) as GalvoNix.CL_Machine;
                List<string> list2 = GalvoNix.GalvoNix_Data_Navi.GetNamesOfEntityObjects(
                        GalvoNix.GalvoNix_Data_Navi.eEntity.Anbaugeraet,
                        GalvoNix.GalvoNix_Data_Navi.eStatus.Current,
                        string.Empty, machineNew.Name, string.Empty);
                // The entity type is looked up from the machine's Attributes.Typ cast to
                // MaschinenTyp.
                this.machineTypeNew =
                  GalvoNix.GalvoNix_Data_Navi.dictMaschinentypEntity[
                    (GalvoNix.MaschinenTyp)machineNew.Attributes.Typ];
                // loeffelNew still holds the attachment from an earlier load here; it is refreshed
                // only in the try block further down.
                if (loeffelNew != null)
                    this.LBL_Löffel.Text = loeffelNew.Name;
              // ActualEntity is set here and then set again to machineTypeNew after the branches.
              Cl_Global.MachineUserConfig.ActualEntity =
                GalvoNix.GalvoNix_Data_Navi.dictMaschinentypEntity[
                  (GalvoNix.MaschinenTyp)machineNew.Attributes.Typ];
              FRM_First.m_UserConfMachine.ActualEntity = Cl_Global.MachineUserConfig.ActualEntity;
            }
            else if (GalvoNix.GalvoNix_Data_Navi.GeneralizedEntity[machineTypeOfEntityName] == 
              GalvoNix.GalvoNix_Data_Navi.eGeneralizedEntity.Raupe)
            {
                GalvoNix.GalvoNix_Data_Navi.SetEntityObject(
                  GalvoNix.GalvoNix_Data_Navi.eEntity.Raupe,
                  GalvoNix.GalvoNix_Data_Navi.eStatus.Current, string.Empty, string.Empty,
                  this.LBL_Maschine.Text, string.Empty, GalvoNix.GalvoNix_Data_Navi.eModus.permanently);
                this.machineNew = GalvoNix.GalvoNix_Data_Navi.GetEntityObject(
                  GalvoNix.GalvoNix_Data_Navi.eGeneralizedEntity.Raupe, 
                  GalvoNix.GalvoNix_Data_Navi.eModus.permanently) as GalvoNix.CL_Machine;
                List<string> list2 = GalvoNix.GalvoNix_Data_Navi.GetNamesOfEntityObjects(
                        GalvoNix.GalvoNix_Data_Navi.eEntity.Schild,
                        GalvoNix.GalvoNix_Data_Navi.eStatus.Current,
                        string.Empty, machineNew.Name, string.Empty);
                this.machineTypeNew =
                  GalvoNix.GalvoNix_Data_Navi.dictMaschinentypEntity[
                    (GalvoNix.MaschinenTyp)machineNew.Attributes.Typ];
                // Like loeffelNew, shieldNew still holds the value from an earlier load; it is
                // refreshed only further down.
                if (shieldNew != null)
                    this.LBL_Löffel.Text = shieldNew.Name;
                Cl_Global.MachineUserConfig.ActualEntity =
                  GalvoNix.GalvoNix_Data_Navi.dictMaschinentypEntity[
                    (GalvoNix.MaschinenTyp)machineNew.Attributes.Typ];
              Cl_Global.MachineUserConfig.ActualEntity = Cl_Global.MachineUserConfig.ActualEntity;
            }
            else
            {
                // Any kind other than Bagger or Raupe is stored as a Rover named by the label,
                // followed by a Stab with all names empty.
                GalvoNix.GalvoNix_Data_Navi.SetEntityObject(
                  GalvoNix.GalvoNix_Data_Navi.eEntity.Rover,
                  GalvoNix.GalvoNix_Data_Navi.eStatus.Current, string.Empty, string.Empty,
                  this.LBL_Maschine.Text, string.Empty, GalvoNix.GalvoNix_Data_Navi.eModus.permanently);
                this.roverNew = GalvoNix.GalvoNix_Data_Navi.GetEntityObject(
                  GalvoNix.GalvoNix_Data_Navi.eGeneralizedEntity.Rover, 
                  GalvoNix.GalvoNix_Data_Navi.eModus.permanently) as GalvoNix.CL_Rover;
                GalvoNix.GalvoNix_Data_Navi.SetEntityObject(
                  GalvoNix.GalvoNix_Data_Navi.eEntity.Stab,
                  GalvoNix.GalvoNix_Data_Navi.eStatus.Current, string.Empty, string.Empty,
                  string.Empty, string.Empty, GalvoNix.GalvoNix_Data_Navi.eModus.permanently);
              this.stabNew = GalvoNix.GalvoNix_Data_Navi.GetEntityObject(
                GalvoNix.GalvoNix_Data_Navi.eGeneralizedEntity.Stab, 
                GalvoNix.GalvoNix_Data_Navi.eModus.permanently) as GalvoNix.CL_Stab;
                if (roverNew.IsSimulator)
                    this.machineTypeNew = GalvoNix.GalvoNix_Data_Navi.eEntity.Rover;
                else
                    this.machineTypeNew = GalvoNix.GalvoNix_Data_Navi.eEntity.Rover;
                // A rover has no bucket or shield, so the attachment label is cleared.
                this.LBL_Löffel.Text = string.Empty;
            }
            // Both user configurations receive the same entity type, and the log check below reads
            // it back from m_UserConfMachine.
            Cl_Global.MachineUserConfig.ActualEntity = this.machineTypeNew;
            FRM_First.m_UserConfMachine.ActualEntity = this.machineTypeNew;
            // Bagger and Raupe log the name from machineNew; every other kind logs from roverNew,
            // using ?. so that a null rover yields an empty name instead of an exception.
            if (GalvoNix.GalvoNix_Data_Navi.GeneralizedEntity[
              FRM_First.m_UserConfMachine.ActualEntity] == 
              GalvoNix.GalvoNix_Data_Navi.eGeneralizedEntity.Bagger || 
              GalvoNix.GalvoNix_Data_Navi.GeneralizedEntity[FRM_First.m_UserConfMachine.ActualEntity] == 
              GalvoNix.GalvoNix_Data_Navi.eGeneralizedEntity.Raupe)
                obmeno.Util.Logger.writeToLogFile("--- Last machine: " + this.m_last_machineName + " New machine: " + 
                  this.machineNew.Name);
            else
                obmeno.Util.Logger.writeToLogFile("--- Last machine: " + this.m_last_machineName + " New machine: " + 
                  this.roverNew?.Name);
            // With neither object loaded, the method stops here, and the labels, views and edit
            // mode stay as they were.
            if (this.machineNew == null && this.roverNew == null)
                return;
            this.m_Liste.CopyTo(strArray);
            try
            {
              // Compares the exact entity rather than its general kind, so only eEntity.Bagger
              // gets an Anbaugeraet; every other entity, including Raupe and rover types, goes to
              // the Schild branch.
              if (machineTypeOfEntityName == GalvoNix.GalvoNix_Data_Navi.eEntity.Bagger)
              {
                // The machine and loeffel parameters select the attachment, not the label text.
                GalvoNix.GalvoNix_Data_Navi.SetEntityObject(
                  GalvoNix.GalvoNix_Data_Navi.eEntity.Anbaugeraet, 
                  GalvoNix.GalvoNix_Data_Navi.eStatus.Current, 
                  string.Empty, string.Empty, machine, loeffel, GalvoNix.GalvoNix_Data_Navi.eModus.permanently);
                // loeffelNew is static, so GetCurrentBucket and SetCurrentBucket see this value
                // from any instance.
                FRM_First.loeffelNew = GalvoNix.GalvoNix_Data_Navi.GetEntityObject(
                  GalvoNix.GalvoNix_Data_Navi.eGeneralizedEntity.Anbaugeraet, 
                  GalvoNix.GalvoNix_Data_Navi.eModus.permanently) as GalvoNix.CL_Löffel;
              }
              else
              {
                GalvoNix.GalvoNix_Data_Navi.SetEntityObject(
                  GalvoNix.GalvoNix_Data_Navi.eEntity.Schild, 
                  GalvoNix.GalvoNix_Data_Navi.eStatus.Current, 
                  string.Empty, string.Empty, machine, loeffel, GalvoNix.GalvoNix_Data_Navi.eModus.permanently);
                this.shieldNew = GalvoNix.GalvoNix_Data_Navi.GetEntityObject(
                  GalvoNix.GalvoNix_Data_Navi.eGeneralizedEntity.Schild, 
                  GalvoNix.GalvoNix_Data_Navi.eModus.permanently) as GalvoNix.CL_Shield;
              }
            }
            catch
            {
                // Any failure while loading the attachment clears both the bucket and the shield
                // instead of propagating the exception.
                FRM_First.loeffelNew = null;
                this.shieldNew = null;
            }
            FRM_First.specialAdmin = false;
            if (this.baustelleNew != null)
            {
                // Stores the Gewerk again, now with the baustelle and gewerk parameters, and this
                // replaces the one taken from LBL_Entwurf above; an empty baustelle parameter is
                // passed on unchanged.
                GalvoNix.GalvoNix_Data_Navi.SetEntityObject(
                  GalvoNix.GalvoNix_Data_Navi.eEntity.Gewerk,
                  GalvoNix.GalvoNix_Data_Navi.eStatus.Current, baustelle, gewerk,
                  string.Empty, string.Empty, GalvoNix.GalvoNix_Data_Navi.eModus.permanently);
                this.gewerkNew = GalvoNix.GalvoNix_Data_Navi.GetEntityObject(
                  GalvoNix.GalvoNix_Data_Navi.eGeneralizedEntity.Gewerk,
                  GalvoNix.GalvoNix_Data_Navi.eModus.permanently) as GalvoNix.CL_Gewerk;
            }
            // Resets the views once all entities are loaded, then shows the navigation labels and
            // hides the edit list.
            this.m_Workspace.ResetViews();
            this.LBL_Baustelle.Visible = true;
            this.LBL_Entwurf.Visible = true;
            this.LBL_Löffel.Visible = true;
            this.LBL_Maschine.Visible = true;
            this.PBOX_Navi.Visible = true;
            this.LISTBOX_Edit.Visible = false;
            // Restores the highlighted button's original colour before edit mode is cleared.
            if (this.m_ActiveButton != null)
            {
                this.m_ActiveButton.BackColor = this.m_ButtonColor_Org;
                this.m_ActiveButton = (Button)null;
            }
            this.m_editMode = editMode.None;
        }

        /// <summary>
        /// Stores the current baustelleNew again under its own name and replaces the field with the
        /// object read back; it does nothing when there is no Baustelle or when its name is null or
        /// empty.
        /// </summary>
        private void UpdateBaustelle()
        {
            if (this.baustelleNew == null || string.IsNullOrEmpty(this.baustelleNew.Name))
                return;
            GalvoNix.GalvoNix_Data_Navi.SetEntityObject(
              GalvoNix.GalvoNix_Data_Navi.eEntity.Baustelle, 
              GalvoNix.GalvoNix_Data_Navi.eStatus.Current, this.baustelleNew.Name, 
              string.Empty, string.Empty, string.Empty, GalvoNix.GalvoNix_Data_Navi.eModus.permanently);
            this.baustelleNew = GalvoNix.GalvoNix_Data_Navi.GetEntityObject(
                GalvoNix.GalvoNix_Data_Navi.eGeneralizedEntity.Baustelle, 
              GalvoNix.GalvoNix_Data_Navi.eModus.permanently) as GalvoNix.CL_Baustelle;
        }

        private void PBOX_Navi_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Shows the flag dialog modally at the language picture's position and applies a new
        /// language only when the chosen code differs from the current one.
        /// </summary>
        private void PIC_Language_Click(object sender, EventArgs e)
        {
            OBMENO_Sprache.FRM_Flaggen frmFlaggen = new OBMENO_Sprache.FRM_Flaggen(this.m_Sprache, true, 
              this.PIC_Language.Location, OBMENO_Sprache.FRM_Flaggen.Bildformate.Bild_64);
            frmFlaggen.ShowDialog();
            // Closing the dialog without choosing a different code leaves every language setting
            // unchanged.
            if (frmFlaggen.neueLaendereinstellung.Code != this.m_Sprache.Code)
            {
                this.m_Sprache.Code = frmFlaggen.neueLaendereinstellung.Code;
                this.PIC_Language.Image = (Image)this.m_Sprache.aktuellesLand.Bild_64;
                // The global language values are set before ResetLanguage, and the switch below
                // reads LanguageSetting.ActualLanguage after that reset.
                Cl_Global.Language = this.m_Sprache.aktuellesLand.Bribelia;
                Cl_Global.LanguageObmeno = this.m_Sprache.Code;
                Cl_Global.ResetLanguage();
                
                // Only EN, FR, PL and CZ have their own cases; every other value, DE included,
                // selects Language.DE.
                switch (Cl_Global.LanguageSetting.ActualLanguage)
                {
                    case "EN": OBMENO_LanguageManager.ObmenoLanguageManager.CurrentLanguage = Language.EN; break;
                    case "FR": OBMENO_LanguageManager.ObmenoLanguageManager.CurrentLanguage = Language.FR; break;
                    case "PL": OBMENO_LanguageManager.ObmenoLanguageManager.CurrentLanguage = Language.PL; break;
                    case "CZ": OBMENO_LanguageManager.ObmenoLanguageManager.CurrentLanguage = Language.CZ; break;
                    default: OBMENO_LanguageManager.ObmenoLanguageManager.CurrentLanguage = Language.DE; break;
                }
            }
            // A form shown with ShowDialog is hidden, not disposed, when it closes, so it is
            // disposed here after its result has been read.
            frmFlaggen.Dispose();
        }

        /// <summary>
        /// Bestimme den aktuellen Löffel der Maschine
        /// </summary>
        /// <returns></returns>
        public static GalvoNix.CL_Löffel GetCurrentBucket()
        {
            // Returns the static bucket field, which is null until an Anbaugeraet load succeeds
            // and again after a failed load.
            return loeffelNew;
        }

        /// <summary>
        /// Setze den aktuellen Löffel der Maschine
        /// </summary>
        /// <param name="pLoeffel"></param>
        public static void SetCurrentBucket(GalvoNix.CL_Löffel pLoeffel)
        {
            // Uses the machine from m_UserConfMachine together with pLoeffel.Name, so both the
            // configured machine and pLoeffel must be non-null.
            GalvoNix.GalvoNix_Data_Navi.SetEntityObject(
              GalvoNix.GalvoNix_Data_Navi.eEntity.Anbaugeraet, 
              GalvoNix.GalvoNix_Data_Navi.eStatus.Current, string.Empty, string.Empty, 
              m_UserConfMachine.Machine.Name, pLoeffel.Name, 
              GalvoNix.GalvoNix_Data_Navi.eModus.permanently);
            FRM_First.loeffelNew = GalvoNix.GalvoNix_Data_Navi.GetEntityObject(
              GalvoNix.GalvoNix_Data_Navi.eGeneralizedEntity.Anbaugeraet, 
              GalvoNix.GalvoNix_Data_Navi.eModus.permanently) as GalvoNix.CL_Löffel;
            // Runs after loeffelNew has been replaced, so the check sees the new bucket.
            Cl_Global.CheckAndOrRegisterLöffel();
        }

        private void WindowMinimize()
        {
            WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// Decides in two passes: the first switch returns simulation or joystick for simulator
        /// machine types, and the second switch, reached only when the first does not return,
        /// grades the real connections.
        /// </summary>
        private eWorkingMode GetWorkingMode(eMachineType mt)
        {
            switch (mt)
            {
                case eMachineType.Cartronic:
                        // BaggerSimulator matches here first, so the joystick test below applies
                        // only to Ameisenbär, Simulator_Bagger_CK60 and Simulator_Bagger_CK46.
                        if (m_UserConfMachine.Machine.Attributes.Typ == GalvoNix.MaschinenTyp.BaggerSimulator ||
                            m_UserConfMachine.Machine.Attributes.Typ == GalvoNix.MaschinenTyp.Simulator_Bagger_EC140) return eWorkingMode.simulation;
                        if (m_UserConfMachine.Machine.Attributes.Typ == GalvoNix.MaschinenTyp.Ameisenbär || 
                            m_UserConfMachine.Machine.Attributes.Typ == GalvoNix.MaschinenTyp.Simulator_Bagger_CK60 || 
                            m_UserConfMachine.Machine.Attributes.Typ == GalvoNix.MaschinenTyp.Simulator_Bagger_CK46 || 
                            m_UserConfMachine.Machine.Attributes.Typ == GalvoNix.MaschinenTyp.BaggerSimulator)
                        {
                            // Joystick mode needs a sensor connection whose
                            // ConnectionData.joystick flag is set; without one, these types run as
                            // simulation.
                            if (m_UserConfMachine.Machine.Connections.SensorConnection != null && m_UserConfMachine.Machine.Connections.SensorConnection.ConnectionData.joystick)
                                return eWorkingMode.joystick;
                            return eWorkingMode.simulation;
                        }
                    // Cartronic machines of any other type fall through to the connection checks.
                    break;
                case eMachineType.Lader:
                    if (m_UserConfMachine.Machine.Attributes.Typ == GalvoNix.MaschinenTyp.LaderSimulator) return eWorkingMode.simulation;
                    break;
                case eMachineType.Rover:
                    // roverNew must be loaded for the Rover type, since both switches read it
                    // without a null check.
                    if (roverNew.IsSimulator) return eWorkingMode.simulation;
                    break;
                default:
                    if (m_UserConfMachine.Machine.Attributes.Typ == GalvoNix.MaschinenTyp.Ameisenbär || 
                        m_UserConfMachine.Machine.Attributes.Typ == GalvoNix.MaschinenTyp.Simulator_Bagger_CK60 || 
                        m_UserConfMachine.Machine.Attributes.Typ == GalvoNix.MaschinenTyp.BaggerSimulator) return eWorkingMode.simulation;
                    break;
            }
            switch (mt)
            {
                case eMachineType.Rover:
                    // A rover has only two outcomes: all when its connection exists and is
                    // connected, otherwise nothing.
                    if (roverNew.Connection != null && roverNew.Connection.Connected)
                        return eWorkingMode.all;
                    return eWorkingMode.nothing;
                default:
                    // Example: receiver connected and alarms initialised but sensor down gives
                    // noSensors; receiver down with sensor connected gives hybrid for Silvermax
                    // and noGnss for any other type; neither connection gives nothing.
                    if (m_UserConfMachine.Machine.Connections.ReceiverConnection != null && m_UserConfMachine.Machine.Connections.ReceiverConnection.Connected && Cl_GNSS_Com.AlarmsInitialized)
                    {
                        if (m_UserConfMachine.Machine.Connections.SensorConnection != null && m_UserConfMachine.Machine.Connections.SensorConnection.Connected)
                                return eWorkingMode.all;
                        return eWorkingMode.noSensors;
                    }
                    if (m_UserConfMachine.Machine.Connections.SensorConnection != null && m_UserConfMachine.Machine.Connections.SensorConnection.Connected)
                    {
                        if (m_UserConfMachine.Machine.Attributes.Typ == GalvoNix.MaschinenTyp.Silvermax)
                            return eWorkingMode.hybrid;
                        return eWorkingMode.noGnss;
                    }
                    return eWorkingMode.nothing;
            }
        }

        /// <summary>
        /// Commits a pending change: an .__ADD__ file loses its extension and becomes live in
        /// place, and a .__DEL__ file is moved out of the current folder. Files with any other
        /// extension are ignored.
        /// </summary>
        private void AddDelFile_Baustelle_OK(string csFilePath)
        {
            switch (Path.GetExtension(csFilePath))
            {
                case ".__ADD__":
                    File.Move(csFilePath, Path.Combine(Path.GetDirectoryName(csFilePath), 
                      Path.GetFileNameWithoutExtension(csFilePath) + ""));
                    break;
                case ".__DEL__":
                    // Example: …\current\Site1.__DEL__ becomes …\deleted\Site1; Replace changes
                    // every "current" in the directory part, and the file name is taken from the
                    // original path.
                    string str = Path.Combine(Path.GetDirectoryName(csFilePath.Replace("current", "deleted")), 
                      Path.GetFileNameWithoutExtension(csFilePath));
                    if (!Directory.Exists(Path.GetDirectoryName(str)))
                        Directory.CreateDirectory(Path.GetDirectoryName(str));
                    // An existing file of the same name is kept, and the new one gets a
                    // _yyyyMMdd_HHmmss suffix from the current time.
                    if (File.Exists(str))
                        str = str + string.Format("_{0:yyyyMMdd_HHmmss}", DateTime.Now);
                    File.Move(csFilePath, str);
                    break;
            }
        }

        /// <summary>
        /// Undoes a pending change: an .__ADD__ file is deleted, and a .__DEL__ file gets its
        /// original name back by losing the extension. Files with any other extension are left
        /// alone.
        /// </summary>
        private void AddDelFile_Baustelle_Cancel(string csFilePath)
        {
            string extension = Path.GetExtension(csFilePath);
            if (extension != null)
            {
                if (!(extension == ".__ADD__"))
                {
                    if (extension == ".__DEL__")
                        File.Move(csFilePath, Path.Combine(Path.GetDirectoryName(csFilePath), 
                          Path.GetFileNameWithoutExtension(csFilePath)));
                }
                else
                    File.Delete(csFilePath);
            }
        }

        /// <summary>
        /// Applies the same commit rules as the Baustelle variant, including the move to the
        /// "deleted" folder and the timestamp suffix on a name clash.
        /// </summary>
        private void AddDelFile_Gewerk_OK(string csFilePath)
        {
            switch (Path.GetExtension(csFilePath))
            {
                case ".__ADD__":
                    File.Move(csFilePath, Path.Combine(Path.GetDirectoryName(csFilePath), Path.GetFileNameWithoutExtension(csFilePath) + ""));
                    break;
                case ".__DEL__":
                    string path = Path.Combine(Path.GetDirectoryName(csFilePath.Replace("current", "deleted")), 
                      Path.GetFileNameWithoutExtension(csFilePath));
                    if (!Directory.Exists(path))
                        Directory.CreateDirectory(Path.GetDirectoryName(path));
                    if (File.Exists(path))
                        path = path + string.Format("_{0:yyyyMMdd_HHmmss}", DateTime.Now);
                    File.Move(csFilePath, path);
                    break;
            }
        }

        /// <summary>
        /// Undoes a pending Gewerk change in the same way as the Baustelle cancel.
        /// </summary>
        private void AddDelFile_Gewerk_Cancel(string csFilePath)
        {
            switch (Path.GetExtension(csFilePath))
            {
                case ".__ADD__":
                    File.Delete(csFilePath);
                    break;
                case ".__DEL__":
                    File.Move(csFilePath, Path.Combine(Path.GetDirectoryName(csFilePath), Path.GetFileNameWithoutExtension(csFilePath)));
                    break;
            }
        }

        /// <summary>
        /// Runs the import, then reloads m_Liste with all current Baustelle names whatever the
        /// import result, and returns that result with newEntry set by the import.
        /// </summary>
        public bool ImportBaustelle(out string newEntry)
        {
            bool flag;
            flag = Cl_ImportExportDelete.ImportBaustelle(out newEntry);
            this.m_Liste.Clear();
            this.m_Liste = GalvoNix.GalvoNix_Data_Navi.GetNamesOfEntityObjects(
              GalvoNix.GalvoNix_Data_Navi.eEntity.Baustelle, 
              GalvoNix.GalvoNix_Data_Navi.eStatus.Current, string.Empty, string.Empty, string.Empty);
            return flag;
        }

        /// <summary>
        /// Runs the import, then reloads m_Liste with the Gewerk names of baustelleNew, which must
        /// be set; the import result is returned unchanged.
        /// </summary>
        public bool ImportGewerk(out string newEntry)
        {
            bool flag;
            flag = Cl_ImportExportDelete.ImportGewerk(out newEntry);
            this.m_Liste.Clear();
            this.m_Liste = GalvoNix.GalvoNix_Data_Navi.GetNamesOfEntityObjects(
              GalvoNix.GalvoNix_Data_Navi.eEntity.Gewerk, 
              GalvoNix.GalvoNix_Data_Navi.eStatus.Current, this.baustelleNew.Name, string.Empty, string.Empty);
            return flag;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
