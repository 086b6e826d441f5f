/*
 * Partial form logic that closes the connection-editing panel, either committing or discarding the
 * chosen rover or machine, and starts the process-control services. Save_Connections and
 * Cancel_Connections are the two callbacks the panel invokes. Each one detaches both of them again
 * and hands the screen back to the list box. Only Save_Connections writes the selection through
 * GalvoNix_Data_Navi and drops the live GNSS and sensor links. ConnectServices runs twice: the
 * first call builds and starts ProcessControl, and the second, fired by its ready delegate,
 * continues into LoadDrawing or LoadKonfigInst.
 */
using System.Windows.Forms;
using System.Configuration;
using System.IO;
using garviLor;
using garviLor.Sources;
using garviLor.Sources.Forms_Configuration;
using garviLor;
using jaltaVan;
using zendeNia;
using zendeNia.Global;
using OBMENOMessageBoxen;
using GalroRio;
using obmeno.Util;
using Global = zendeNia.Global;

namespace garviLor
{
    public partial class FRM_First : TFRM_BandeU_Buttons, IHandles_Buttons
    {
        /// <summary>
        /// Commit handler for the connection panel: restores the list-box view, stores the selected
        /// entity under the matching entity kind, reloads it, then closes the current hardware
        /// connections so they can be reopened.
        /// </summary>
        private void Save_Connections()
        {
            // Both panel handlers are removed here, so a later panel session must subscribe them
            // again or no callback fires.
            cl_Panel_Connections1.PerformNextDelegate -= Save_Connections;
            cl_Panel_Connections1.PerformNextDelegateCancel -= Cancel_Connections;
            cl_Panel_Connections1.Visible = false;
            LISTBOX_Edit.Unwire();
            LISTBOX_Edit.Visible = true;
            this.SwitchCancelMode(CancelMode.Back);
            EnableButtons(true);

            // Defaults to a temporary write; only a selection matching the entity already chosen
            // as new is stored permanently.
            GalvoNix.GalvoNix_Data_Navi.eModus whatToDo = GalvoNix.GalvoNix_Data_Navi.eModus.temporarily;

            // Both rover types (Rover and RoverSimulator) are read back from their Rover.xml; only the
            // receiver connection is dropped, since this branch has no main sensor.
            if ((machineTypeNewSelected == GalvoNix.GalvoNix_Data_Navi.eEntity.Rover) || (machineTypeNewSelected == GalvoNix.GalvoNix_Data_Navi.eEntity.RoverSimulator))
            {
                // Example: roverNew named "R1" and the selection "R1" gives permanently, while a
                // selection "R2" or a null roverNew keeps temporarily.
                if ((roverNew != null) && (roverNewSelected.Name == roverNew.Name))
                    whatToDo = GalvoNix.GalvoNix_Data_Navi.eModus.permanently;

                // Empty strings fill the other name slots; only the entity name and the mode are
                // passed, and the entity is always stored as Rover even for RoverSimulator.
                GalvoNix.GalvoNix_Data_Navi.SetEntityObject(GalvoNix.GalvoNix_Data_Navi.eEntity.Rover, GalvoNix.GalvoNix_Data_Navi.eStatus.Current, "", "", roverNewSelected.Name, "", whatToDo);
                // The stored object is read back in the same mode, and the field is replaced with
                // what the data layer now holds, cast to CL_Rover.
                roverNewSelected = GalvoNix.GalvoNix_Data_Navi.GetEntityObject(GalvoNix.GalvoNix_Data_Navi.eGeneralizedEntity.Rover, whatToDo) as GalvoNix.CL_Rover;

                // Connected becomes the negation of Disconnect's result, so a successful
                // disconnect leaves the connection marked as not connected.
                if (m_lastReceiverConnection != null)
                    m_lastReceiverConnection.Connected = !Cl_Connections.Disconnect(Cl_Connections.ConnectionTarget.Gnss, Cl_Connections.eDisconnectReason.normal);
            }
            else if (GalvoNix.GalvoNix_Data_Navi.GeneralizedEntity[machineTypeNewSelected] == GalvoNix.GalvoNix_Data_Navi.eGeneralizedEntity.Raupe)
            {
                // Same name rule as the rover branch, here comparing against machineNew.
                if ((machineNew != null) && (machineNewSelected.Name == machineNew.Name))
                    whatToDo = GalvoNix.GalvoNix_Data_Navi.eModus.permanently;

                GalvoNix.GalvoNix_Data_Navi.SetEntityObject(GalvoNix.GalvoNix_Data_Navi.eEntity.Raupe, GalvoNix.GalvoNix_Data_Navi.eStatus.Current, "", "", machineNewSelected.Name, "", whatToDo);
                machineNewSelected = GalvoNix.GalvoNix_Data_Navi.GetEntityObject(GalvoNix.GalvoNix_Data_Navi.eGeneralizedEntity.Raupe, whatToDo) as GalvoNix.CL_Machine;

                if (m_lastReceiverConnection != null)
                    m_lastReceiverConnection.Connected = !Cl_Connections.Disconnect(Cl_Connections.ConnectionTarget.Gnss, Cl_Connections.eDisconnectReason.normal);
                // Unlike the rover branch, crawler and other machines also drop the sensor
                // connection.
                if (m_lastSensorConnection != null)
                    m_lastSensorConnection.Connected = !Cl_Connections.Disconnect(Cl_Connections.ConnectionTarget.Sensors, Cl_Connections.eDisconnectReason.normal);
            }
            else
            {
                // Any entity that is neither a rover type nor generalized as Raupe is handled as a
                // Bagger.
                if ((machineNew != null) && (machineNewSelected.Name == machineNew.Name))
                    whatToDo = GalvoNix.GalvoNix_Data_Navi.eModus.permanently;

                GalvoNix.GalvoNix_Data_Navi.SetEntityObject(GalvoNix.GalvoNix_Data_Navi.eEntity.Bagger, GalvoNix.GalvoNix_Data_Navi.eStatus.Current, "",
                                 "", machineNewSelected.Name, "", whatToDo);
                machineNewSelected = GalvoNix.GalvoNix_Data_Navi.GetEntityObject(GalvoNix.GalvoNix_Data_Navi.eGeneralizedEntity.Bagger, whatToDo) as GalvoNix.CL_Machine;

                if (m_lastReceiverConnection != null)
                    m_lastReceiverConnection.Connected = !Cl_Connections.Disconnect(Cl_Connections.ConnectionTarget.Gnss, Cl_Connections.eDisconnectReason.normal);
                if (m_lastSensorConnection != null)
                    m_lastSensorConnection.Connected = !Cl_Connections.Disconnect(Cl_Connections.ConnectionTarget.Sensors, Cl_Connections.eDisconnectReason.normal);
            }

            // Clearing the edit mode last marks the connection edit as finished only after the
            // data and connections are updated.
            m_editMode = editMode.None;
        }


        /// <summary>
        /// Discard handler: undoes the same UI wiring as Save_Connections but leaves the stored
        /// entity and all connections untouched.
        /// </summary>
        private void Cancel_Connections()
        {
            cl_Panel_Connections1.PerformNextDelegate -= Save_Connections;
            cl_Panel_Connections1.PerformNextDelegateCancel -= Cancel_Connections;
            cl_Panel_Connections1.Visible = false;
            LISTBOX_Edit.Visible = true;
            LISTBOX_Edit.Unwire();
            this.SwitchCancelMode(CancelMode.Back);
            EnableButtons(true);
            m_editMode = editMode.None;
        }


        /// <summary>
        /// Restores the user role saved in m_lastUserRole once; clearing the flag makes further
        /// calls no-ops until it is set again.
        /// </summary>
        private void CheckUserRoleReset()
        {
            if (m_userRoleReset)
            {
                Global.Cl_Global.User.UserRole = m_lastUserRole;
                m_userRoleReset = false;
            }
        }

        public void Form_Layout(object sender, LayoutEventArgs e)
        {
        }

        /// <summary>
        /// Zeroes the session's horizontal and vertical distances when session settings exist,
        /// loads the entities named in the header labels, then connects, and finally clears the
        /// first-machine flag.
        /// </summary>
        private void ConnectFirstMachine()
        {
            if (Global.Cl_Global.Workspace.SessionSettings != null)
            {
                Global.Cl_Global.Workspace.SessionSettings.Hdist = 0;
                Global.Cl_Global.Workspace.SessionSettings.Vdist = 0;
            }

            // #Task1507
            this.LoadFirstEntities(this.LBL_Baustelle.Text, this.LBL_Entwurf.Text,
                GalvoNix.GalvoNix_Data_Navi.GeneralizedEntity[Global.Cl_Global.MachineUserConfig.ActualEntity],
                this.LBL_Maschine.Text,
                this.LBL_Löffel.Text);
	    
            // Runs after LoadFirstEntities so the connection check sees the freshly loaded
            // entities.
            CheckAndOrConnect();

            m_isFirstMachine = false;
        }


        // #aldenorFileFormatConversion ##Task1047
        /// <summary>
        /// Liest csv-Datei mit referenziertem Punkten im ref-Profil ein.
        /// </summary>
        /// <param name="baustelle">Name der Baustelle</param>
        /// <param name="entwurf">Name des Entwurfs</param>
        /// <param name="basenamePoints">csv-Datei mit Punkten/ -Liste</param>
        /// <param name="sep">Trennzeichen in Punkt-Datei</param>
        /// <param name="pt">Punkt-Typ der Datei csv</param>

        private void checkFileFormatConversion(string baustelle, string entwurf, string basenamePoints, zendeNia.FileFormatConversions.separator sep,
                                               zendeNia.FileFormatConversions.punktTyp pt)
        {
            // DgmDir from the app config is the root folder; the points file is expected under
            // DgmDir/baustelle/entwurf. A missing key yields null, and Path.Combine then throws
            // ArgumentNullException.
            string dgm_dir = System.Configuration.ConfigurationManager.AppSettings["DgmDir"];

            string dir_baustellen = System.IO.Path.Combine(dgm_dir, baustelle);
            string dir_entwurfe = System.IO.Path.Combine(dir_baustellen, entwurf);

            // The file is read with a header row and en-US culture, so decimals use a point. Only
            // the point descriptor differs: editable for punktTyp.editable, and the reference
            // descriptor for every other type.
            if (pt == zendeNia.FileFormatConversions.punktTyp.editable)
                zendeNia.FileFormatConversions.CsvToPointsAndLinesXml.ReadCsv(System.IO.Path.Combine(dir_entwurfe, basenamePoints), true, // Header vorhanden
                                                                      sep,
                                         new System.Globalization.CultureInfo("en-US"),
                                         zendeNia.FileFormatConversions.dateMode.today,
                                         zendeNia.FileFormatConversions.pointDescr.standardEditable, // Standard-pointDescriptor bei Belassung des Headers
                                         pt,
                                         "");
            else
                zendeNia.FileFormatConversions.CsvToPointsAndLinesXml.ReadCsv(System.IO.Path.Combine(dir_entwurfe, basenamePoints), true, // Header vorhanden
                                                                      sep,
                                         new System.Globalization.CultureInfo("en-US"),
                                         zendeNia.FileFormatConversions.dateMode.today,
                                         zendeNia.FileFormatConversions.pointDescr.standardRef, // Standard-pointDescriptor bei Belassung des Headers
                                         pt,
                                         "");
            //#aldenorFileFormatConversion Ende##Task1047
        }

        /// <summary>
        /// Only detaches itself from LISTBOX_Edit.PerformNextDelegate, so it acts at most once per
        /// subscription.
        /// </summary>
        private void ResetLöffelListe()
        {
            LISTBOX_Edit.PerformNextDelegate -= ResetLöffelListe;
        }

        /// <summary>
        /// Entry point called twice: first to create and start ProcessControl, then again through
        /// ConnectioFakeReadyDelegate once the connection is ready. Any call made while
        /// ProcessControl already exists goes straight to the ready branch.
        /// </summary>
        private void ConnectServices()
        {
            if (zendeNia.Global.Cl_Global.ProcessControl == null)
            {
                string error = string.Empty;
                // Receiver, sensor and Moba endpoints come from the misc user config. Ports are
                // parsed with Cl_Global.cultInfo, and int.Parse throws if a port entry is not a
                // number.
                Global.Cl_Global.ProcessControl = new TelvaLix.ProcessControl
                    (machineNew,
                    shieldNew,
                    baustelleNew,
                    gewerkNew,
                    Global.Cl_Global.All_Objekte_UserConfig.MiscEntries.GetValue(eMisc.ServicesIpReceiver),
                    int.Parse(Global.Cl_Global.All_Objekte_UserConfig.MiscEntries.GetValue(eMisc.ServicesPortReceiver), Global.Cl_Global.cultInfo),
                    Global.Cl_Global.All_Objekte_UserConfig.MiscEntries.GetValue(eMisc.ServicesIpSensors),
                    int.Parse(Global.Cl_Global.All_Objekte_UserConfig.MiscEntries.GetValue(eMisc.ServicesPortSensors), Global.Cl_Global.cultInfo),
                    Global.Cl_Global.All_Objekte_UserConfig.MiscEntries.GetValue(eMisc.ServicesIpMoba),
                    int.Parse(Global.Cl_Global.All_Objekte_UserConfig.MiscEntries.GetValue(eMisc.ServicesPortMoba), Global.Cl_Global.cultInfo));

                // Subscribes before Start so a ready signal raised during Start still reaches this
                // method.
                TelvaLix.ProcessControl.ConnectioFakeReadyDelegate += ConnectServices;
                Global.Cl_Global.ProcessControl.Start(out error);
            }
            else
            {
                obmeno.Util.Logger.writeToLogFile("--- ConnectionFake ready");
                TelvaLix.ProcessControl.ConnectioFakeReadyDelegate -= ConnectServices;
                // Setting the shared static delegate to null drops every handler still attached,
                // not just this one.
                TelvaLix.ProcessControl.ConnectioFakeReadyDelegate = null;
                // The ready flag is set before loading, so the loaders already see the services as
                // ready.
                connectionFakeReady = true;
                // serviceStarter picks the follow-up step: the drawing for
                // eServiceStarter.drawing, otherwise the configuration installation.
                if (serviceStarter == eServiceStarter.drawing)
                    LoadDrawing();
                else
                    LoadKonfigInst();
            }
        }

    }
}
