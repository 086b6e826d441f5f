/*
 * Starts a "new entry" flow for the category whose button is active in FRM_First, driven by a
 * click on the list box's New action. The handler sets the form to new-entry mode and cancel mode.
 * It hides the list and its caption labels and records the list's current selection. For the site
 * and design categories it opens a shared definition panel and hooks that panel's next and cancel
 * delegates to the list and the form. For the machine and attachment categories it builds a key
 * path and hands it to LoadKonfigInst. Every path except the early return for a missing site ends
 * by disabling the form's buttons.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using garviLor.Sources.Forms_Configuration;
using jaltaVan;
using GalvoNix;
using OBMENOMessageBoxen;
using DialogResult = System.Windows.Forms.DialogResult;

namespace garviLor
{
    public partial class FRM_First : TFRM_BandeU_Buttons, IHandles_Buttons
    {
        #region private void ListBox_New_Click(object sender, EventArgs e)

        /// <summary>
        /// With no active button nothing happens at all: the mode, cancel mode and button state all
        /// stay as they were.
        /// </summary>
        private void ListBox_New_Click(object sender, System.EventArgs e)
        {
            if (this.m_ActiveButton != null)
            {
                // These two steps run before the category dispatch. They stay in effect even when
                // the design case below aborts early.
                this.m_editMode = editMode.New;
                obmeno.Util.Logger.writeToLogFile("ListBox_New_Click: Deregistering New_Click");
                this.SwitchCancelMode(CancelMode.Cancel);
                // Dispatch is by the control's Name string, so renaming a button in the designer
                // silently sends it to the default case.
                switch (this.m_ActiveButton.Name)
                {
                    // New site: the site name box becomes editable, only the site-details
                    // sub-panel is shown, and its two path fields start empty.
                    case "BUT_Baustelle":
                        this.cl_Panel_Define_BaustelleEntwurf.TXTBaustelle.Enabled               = true;
                        this.cl_Panel_Define_BaustelleEntwurf.TXTBaustelle.BorderStyle           = BorderStyle.Fixed3D;
                        this.cl_Panel_Define_BaustelleEntwurf.Visible                            = true;
                        this.cl_Panel_Define_BaustelleEntwurf.PnlEntwurfDetails.Visible          = false;
                        this.cl_Panel_Define_BaustelleEntwurf.PnlBaustelleDetails.Visible          = true;
                        this.cl_Panel_Define_BaustelleEntwurf.TXTFestpunkte.Text                 = string.Empty;
                        this.cl_Panel_Define_BaustelleEntwurf.TXTLokalisierung.Text              = string.Empty;
                        
                        this.LISTBOX_Edit.Visible                                      = false;
                        this.LBL_Baustelle.Visible                                     = false;
                        this.LBL_Entwurf.Visible                                       = false;
                        this.LBL_Löffel.Visible                                        = false;
                        this.LBL_Maschine.Visible                                      = false;
                        this.PBOX_Navi.Visible                                         = false;

                        // The index and text are read after the list is hidden; hiding it does not
                        // change the selection, so these hold what was selected when New was
                        // pressed.
                        this.m_lastSelectedIndex = this.LISTBOX_Edit.SelectedIndex;
                        this.m_lastSelectedString = this.LISTBOX_Edit.CurSelection;

                        // These are += subscriptions made on every click. Once the list raises
                        // PerformNextDelegate, LeaveEditMode runs, and CancelEditMode runs once it
                        // raises PerformNextDelegateCancel.
                        this.LISTBOX_Edit.PerformNextDelegate                            += this.LISTBOX_Edit.LeaveEditMode;
                        this.LISTBOX_Edit.PerformNextDelegateCancel                      += this.LISTBOX_Edit.CancelEditMode;
                        this.cl_Panel_Define_BaustelleEntwurf.InitFullSourcePaths();
                        // The panel counts as unwired only while its PerformNextDelegate has no
                        // subscribers. The first run therefore links list and panel both ways and
                        // attaches Save_BaustelleEntwurf and Cancel_BaustelleEntwurf. Later runs
                        // keep that wiring instead of adding the handlers again.
                        if (this.cl_Panel_Define_BaustelleEntwurf.PerformNextDelegate == null)
                        {
                            this.LISTBOX_Edit.Wire_Next(this.cl_Panel_Define_BaustelleEntwurf);
                            this.cl_Panel_Define_BaustelleEntwurf.Wire(this.LISTBOX_Edit);
                            this.cl_Panel_Define_BaustelleEntwurf.PerformNextDelegate += this.Save_BaustelleEntwurf;

                            this.cl_Panel_Define_BaustelleEntwurf.PerformNextDelegateCancel += this.Cancel_BaustelleEntwurf;
                        }

                        // Clears the global temporary site object so the new entry starts without
                        // a leftover one.
                        CL_GalvoNix_Global.m_clTmpBaustelle = null;
                        break;
                    // A design belongs to a site, so a new design needs baustelleNew to be set
                    // first.
                    case "BUT_Entwurf":
                        if (this.baustelleNew == null)
                        {
                            // Error box at a fixed 720x560 size. The using block disposes it
                            // however the dialog is closed.
                            using (ObmenoMessageBox msgBox = new ObmenoMessageBox(MsgTitle.Error,
                                                                            ButLayout.Ok,
                                                                            "Keine Baustelle vorhanden! Vorgang nicht ausführbar!",
                                                                            new Point(0, 0),
                                                                            new Size(720, 560)))
                            {
                                if (msgBox.ShowDialog() == DialogResult.OK)
                                    msgBox.Dispose();
                            }

                            // Leaves before EnableButtons(false) and before the list is hidden, so
                            // the form's buttons and the list stay usable.
                            return;
                        }


                        // The site name is copied from baustelleNew and locked (borderless,
                        // read-only, disabled). The design name box is the editable one.
                        this.cl_Panel_Define_BaustelleEntwurf.TXTBaustelle.Text         = this.baustelleNew.Name;
                        this.cl_Panel_Define_BaustelleEntwurf.TXTBaustelle.BorderStyle  = BorderStyle.None;
                        this.cl_Panel_Define_BaustelleEntwurf.TXTBaustelle.ReadOnly     = true;
                        this.cl_Panel_Define_BaustelleEntwurf.TXTBaustelle.Enabled      = false;
                        this.cl_Panel_Define_BaustelleEntwurf.TXTBaustelleEntwurf.BorderStyle  = BorderStyle.Fixed3D;
                        this.cl_Panel_Define_BaustelleEntwurf.TXTBaustelleEntwurf.Enabled      = true;
                        this.cl_Panel_Define_BaustelleEntwurf.TXTBaustelleEntwurf.ReadOnly     = false;
                        this.cl_Panel_Define_BaustelleEntwurf.Visible                   = true;
                        this.cl_Panel_Define_BaustelleEntwurf.PnlEntwurfDetails.Visible = true;
                        this.cl_Panel_Define_BaustelleEntwurf.PnlBaustelleDetails.Visible = false;
                        // The DXF, both DGM and stake-out point fields start empty for the new
                        // design.
                        this.cl_Panel_Define_BaustelleEntwurf.TXTDxf.Text              = string.Empty;
                        this.cl_Panel_Define_BaustelleEntwurf.TXTDgm1.Text              = string.Empty;
                        this.cl_Panel_Define_BaustelleEntwurf.TXTDgm2.Text               = string.Empty;
                        this.cl_Panel_Define_BaustelleEntwurf.TXTAbsteckpunkte.Text     = string.Empty;
                        this.LISTBOX_Edit.Visible                                      = false;

                        this.m_lastSelectedIndex = this.LISTBOX_Edit.SelectedIndex;
                        this.m_lastSelectedString = this.LISTBOX_Edit.CurSelection;
                        this.LBL_Baustelle.Visible                                     = false;
                        this.LBL_Entwurf.Visible                                       = false;
                        this.LBL_Löffel.Visible                                        = false;
                        this.LBL_Maschine.Visible                                      = false;
                        this.PBOX_Navi.Visible                                         = false;

                        this.LISTBOX_Edit.PerformNextDelegate                           += this.LISTBOX_Edit.LeaveEditMode;
                        this.LISTBOX_Edit.PerformNextDelegateCancel                     += this.LISTBOX_Edit.CancelEditMode;
                        this.cl_Panel_Define_BaustelleEntwurf.InitFullSourcePaths();
                        // Same one-time wiring guard as in the site case. Both cases share one
                        // panel, so whichever runs first does the wiring for both.
                        if (this.cl_Panel_Define_BaustelleEntwurf.PerformNextDelegate == null)
                        {
                            this.LISTBOX_Edit.Wire_Next(this.cl_Panel_Define_BaustelleEntwurf);
                            this.cl_Panel_Define_BaustelleEntwurf.Wire(this.LISTBOX_Edit);
                            this.cl_Panel_Define_BaustelleEntwurf.PerformNextDelegate       += this.Save_BaustelleEntwurf;
                            this.cl_Panel_Define_BaustelleEntwurf.PerformNextDelegateCancel += this.Cancel_BaustelleEntwurf;
                        }

                        // This case clears the global temporary Gewerk object, not
                        // m_clTmpBaustelle.
                        CL_GalvoNix_Global.m_clTmpGewerk = null;
                        break;
                    case "BUT_Maschine":
                        {
                            this.LISTBOX_Edit.Visible = false;
                            this.m_lastSelectedIndex = this.LISTBOX_Edit.SelectedIndex;
                            this.m_lastSelectedString = this.LISTBOX_Edit.CurSelection;
                            this.LBL_Baustelle.Visible = false;
                            this.LBL_Entwurf.Visible = false;
                            this.LBL_Löffel.Visible = false;
                            this.LBL_Maschine.Visible = false;

                            // A Stack pops in reverse push order. Here Pop would yield
                            // "Maschineneinstellungen", then "Maschinenname", then "NeuerEintrag",
                            // so the last push is the top.
                            Stack<string> prefixlist = new Stack<string>();

                            prefixlist.Push("NeuerEintrag");
                            prefixlist.Push("Maschinenname");
                            prefixlist.Push("Maschineneinstellungen");

                            this.LISTBOX_Edit.PerformNextDelegate += this.LISTBOX_Edit.LeaveEditMode;
                            // Multicast delegates run in subscription order. When the list
                            // finishes editing, LeaveEditMode runs first and ResetLöffelListe
                            // second.
                            this.LISTBOX_Edit.PerformNextDelegate += this.ResetLöffelListe;
                            this.LISTBOX_Edit.PerformNextDelegateCancel += this.LISTBOX_Edit.CancelEditMode;
                            // The pending new machine, attachment and shield objects are discarded
                            // so LoadKonfigInst starts with none of them set.
                            this.machineNew = null;
                            loeffelNew      = null;
                            this.shieldNew  = null;

                            this.LoadKonfigInst(prefixlist);
                            break;
                        }
                    case "BUT_Löffel":
                        {
                            this.LISTBOX_Edit.Visible = false;
                            this.m_lastSelectedIndex = this.LISTBOX_Edit.SelectedIndex;
                            this.m_lastSelectedString = this.LISTBOX_Edit.CurSelection;
                            this.LBL_Baustelle.Visible = false;
                            this.LBL_Entwurf.Visible = false;
                            this.LBL_Löffel.Visible = false;
                            this.LBL_Maschine.Visible = false;
                            this.PBOX_Navi.Visible = false;

                            // Same path as the machine case except for the top entry,
                            // "Anbaugeraete". Only LeaveEditMode is attached here, with no
                            // attachment-list reset.
                            Stack<string> prefixlist = new Stack<string>();

                            prefixlist.Push("NeuerEintrag");
                            prefixlist.Push("Maschinenname");
                            prefixlist.Push("Anbaugeraete");

                            this.LISTBOX_Edit.PerformNextDelegate += this.LISTBOX_Edit.LeaveEditMode;
                            this.LISTBOX_Edit.PerformNextDelegateCancel += this.LISTBOX_Edit.CancelEditMode;

                            this.LoadKonfigInst(prefixlist);
                            break;
                        }
                    // Any other button only hides the list and labels. No selection is recorded
                    // and no delegates are attached.
                    default:
                        {
                            this.LISTBOX_Edit.Visible = false;
                            this.LBL_Baustelle.Visible = false;
                            this.LBL_Entwurf.Visible = false;
                            this.LBL_Löffel.Visible = false;
                            this.LBL_Maschine.Visible = false;
                            break;
                        }
                }

                // Runs after every case that completes, locking the buttons while the new entry is
                // being edited.
                this.EnableButtons(false);
            }

        }

        #endregion


    }
}
