/*
 * Opens the configuration-installation dialog from the main form, or reuses the one already held
 * in frmConf. If a dialog exists, both LoadKonfigInst overloads set the overview flag, show it if
 * hidden and bring it to the front. Otherwise they prepare connections and build a new dialog
 * owned by this form, with the busy-close and FormClosed handlers attached. The parameterless
 * overload may instead start a service connection for the fakeRTS machine type. The tab-stack
 * overload may drop the pending machine selections and disconnect Gnss and Sensors first.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using log4net;
using obmeno.CoPilot;
using obmeno.Util;
using jaltaVan;
using zendeNia;
using Global = zendeNia.Global;
using zendeNia.Global;
using GalvoNix;
using SplashScreenClientLib;
using System.Collections.Generic;
using VectorDraw.Professional.vdCollections;

using System.Windows.Media.Media3D;
using System.Diagnostics.CodeAnalysis;


namespace garviLor
{
    public partial class FRM_First : TFRM_BandeU_Buttons, IHandles_Buttons
    {
        #region private Methoden

        /// <summary>
        /// Zeigt das Konfigurationsinstallations-Dialogfenster
        /// </summary>
        private void LoadKonfigInst()
        {
            // An existing dialog is reused, so no second instance is created while frmConf is set.
            if (!(frmConf == null))
            {
                Cl_Global.SignalOverviewVisible = true;

                if (!frmConf.Visible)
                    frmConf.Show();
                frmConf.BringToFront();
            }
            else
            {
                // The splash screen is started only if it is not already showing. A failed start
                // is only logged, and the rest of the method still runs.
                if (!SplashScreenClient.ShowingUp())
                {
                    // Centre of this form in screen coordinates: for example, Location (100,50)
                    // and Size 800x600 give (500,350).
                    Point sp = new Point(this.Location.X + this.Size.Width / 2, this.Location.Y + this.Size.Height / 2);
                    if (!SplashScreenClient.Start(sp))
                        obmeno.Util.Logger.writeToLogFile("*** SplashScreenService not available! ***");
                }

             

                // For the fakeRTS type without a ready fake connection, no dialog is created in
                // this call. Instead serviceStarter is set to config, the entities are loaded from
                // the label texts, and the services are connected.
                if (machineTypeNew == GalvoNix_Data_Navi.eEntity.fakeRTS
                    && !connectionFakeReady)
                {
                    serviceStarter = eServiceStarter.config;
                    LoadFirstEntities(this.LBL_Baustelle.Text, this.LBL_Entwurf.Text,
                        GalvoNix_Data_Navi.GeneralizedEntity[Global.Cl_Global.MachineUserConfig.ActualEntity],
                        this.LBL_Maschine.Text, this.LBL_Löffel.Text);
                    ConnectServices();
                }
                else
                {
                    // m_isFirstMachine selects which connection routine runs before the pending
                    // selections are stored.
                    if(m_isFirstMachine)
                        ConnectFirstMachine();
                    else
                        CheckAndOrConnect();

                    // The pending machine, bucket, shield, rover and staff are written to the
                    // global configuration before the dialog is constructed.
                    Global.Cl_Global.MachineUserConfig.Machine = machineNew;
                    Global.Cl_Global.MachineUserConfig.Loeffel = loeffelNew;
                    Global.Cl_Global.MachineUserConfig.Schild = shieldNew;
                    Global.Cl_Global.UserConfig.Rover = (CL_Rover)roverNew;
                    Global.Cl_Global.UserConfig.Stab = (CL_Stab)stabNew;

                    try
                    {
                        Cl_Global.SignalOverviewVisible = true;
                        frmConf = new FRM_KonfigInstallation();
                        frmConf.Owner = this;
                        frmConf.BusyCloseDelegate += new BusyClose_delegate(CloseBusyAnimation);
                        frmConf.Show();
                        frmConf.FormClosed += new FormClosedEventHandler(frmConf_FormClosed);
                    }
                    catch (ObjectDisposedException)
                    {
                        // Resetting frmConf to null and clearing the overview flag lets the next
                        // call build a new dialog instead of reusing a disposed one.
                        frmConf = null;
                        Cl_Global.SignalOverviewVisible = false;
                        obmeno.Util.Logger.writeToLogFile("*** ObjectDisposedException in LoadKonfigInst");
                    }
                }
            }
        }


        /// <summary>
        /// Opens the dialog with a stack of requested tab names, which is passed unchanged to the
        /// dialog's constructor.
        /// </summary>
        private void LoadKonfigInst(Stack<String> tabsRequested)
        {
            if (!(frmConf == null))
            {
                Cl_Global.SignalOverviewVisible = true;

                if (!frmConf.Visible)
                    frmConf.Show();
                frmConf.BringToFront();
            }
            else
            {

                // Peek reads the top entry without removing it, so the dialog receives the full
                // stack. An empty stack makes Peek throw InvalidOperationException.
                var t = tabsRequested.Peek();


                // For the machine settings tab, both connections are closed and the four pending
                // selections are cleared. With machineNew now null, the following check is
                // skipped.
                if (t.Equals("Maschineneinstellungen"))
                {
                    Cl_Connections.Disconnect(Cl_Connections.ConnectionTarget.Gnss, Cl_Connections.eDisconnectReason.normal);

                    Cl_Connections.Disconnect(Cl_Connections.ConnectionTarget.Sensors, Cl_Connections.eDisconnectReason.normal);

                    machineNew = null;
                    roverNew = null;
                    stabNew = null;
                    shieldNew = null;

                }
                // Otherwise both connections are closed only for machines whose type is neither
                // System nor VMT. A machine without Attributes keeps its connections.
                if (machineNew != null)
                {
                    if (machineNew.Attributes != null)
                        if ((machineNew.Attributes.Typ != MaschinenTyp.System) && (machineNew.Attributes.Typ != MaschinenTyp.VMT))
                        {
                            Cl_Connections.Disconnect(Cl_Connections.ConnectionTarget.Gnss, Cl_Connections.eDisconnectReason.normal);
                            Cl_Connections.Disconnect(Cl_Connections.ConnectionTarget.Sensors, Cl_Connections.eDisconnectReason.normal);
                        }
                }

                try
                {
                    Cl_Global.SignalOverviewVisible = true;

                    frmConf = new FRM_KonfigInstallation(tabsRequested);
                    frmConf.Owner = this;
                    frmConf.BusyCloseDelegate += new BusyClose_delegate(CloseBusyAnimation);
                    frmConf.Show();
                    frmConf.FormClosed += new FormClosedEventHandler(frmConf_FormClosed);
                }
                catch (ObjectDisposedException e)
                {
                    frmConf = null;
                    obmeno.Util.Logger.writeToLogFile("*** ObjectDisposedException in LoadKonfigInst: " + e.Message);
                    Cl_Global.SignalOverviewVisible = false;
                }
            }
        }
        #endregion

        #region weitere Methoden
        
        private void But_Exit_Click(object sender, System.EventArgs e)
        {
            Cl_Global.ExitApplication();
        }

        
        /// <summary>
        /// Fokusänderung wird nur beim Verlassen der Textbox weitergereicht
        /// Fokussierung beliebiger anderer Controls ist möglich
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TXT_Box_Edit_Finished(object sender, System.EventArgs e)
        {
            // The cast throws if sender is not a TextBox. Update redraws any invalidated area of
            // the box at once.
            TextBox Homebox = (TextBox)sender;
            Homebox.Update();
        }
		#endregion



    }
    //ENDE Klasse FRM_First



}

// Ende Namespace garviLor
