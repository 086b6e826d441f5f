/*
 * Wraps the excavation-pit assistant form and drives its workflow. The constructor creates and
 * shows the form, subscribes to its button events and takes a snapshot of the drawing's "ValraTec"
 * layer settings. Each form event becomes a call on an optional host delegate, such as the
 * measurement button, excavator graphic, split view, point stack or selection, and often moves the
 * shared stateExcavatorPit field. That state decides how later point-recording events behave. On
 * close, handlers are detached and the owner is notified. If the form was left via its OK button,
 * layers created during the session have their frozen state applied to all views.
 */
using System;
using System.Windows.Forms;

using zendeNia;
using zendeNia.Global;
using zendeNia.Warnings;


using talreLia;

using ValraTec;

using obmeno.PaL;
using obmeno.Plan;
using OBMENOMessageBoxen;

using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;

namespace garviLor.Sources.Assistenten {
    /// Assistent für Baugrubenvermessung

    public class ExcavationPit {
        /// <summary>
        /// The wrapped form. It is set to null when the form closes, so BaugrubeSplit and
        /// AuswahlStrahl, which dereference it, need the form to still be open.
        /// </summary>
        private ValraTec.FRM_Baugrube frmBaugrube;

        /// <summary>
        /// frmBaugrube_FormClosed calls this without a null check, so the owner must assign it
        /// before the form can close.
        /// </summary>
        public FormClosedEventHandler FormBaugrubeClose;

        private OBMENO_Transformation.eLocType m_locMode;

        /// Delegate für die Funktion <see cref="FRM_Navi.CmdDisableMeasurementButton" />

        public DisableMeasurementButtonDelegate DisableMeasurementButton { get; set; }

        /// Delegate für die Funktion <see cref="FRM_Navi.CmdEnableMeasurementButton" />

        public EnableMeasurementButtonDelegate EnableMeasurementButton { get; set; }

        /// Delegate für die Funktion <see cref="FRM_Navi.GebeSelektierteFigurAus" />

        public PointOrLineSelectDelegate PointOrLineSelect { get; set; }

        /// Delegate für die Funktion <see cref="FRM_Navi.LoeschePunktVonStack" />

        public DeletePointFromStackDelegate DeletePointFromStack { get; set; }

        /// Delegate für die Funktion <see cref="FRM_Navi.BagGraphHide" />

        public ExcavatorHideDelegate ExcavatorHide { get; set; }

        /// Delegate für die Funktion <see cref="FRM_Navi.BagGraphShow" />

        public ExcavatorShowDelegate ExcavatorShow { get; set; }

        /// Delegate für die Funktion <see cref="FRM_Navi.SplitOff" />

        public SplitOffDelegate SplitOff { get; set; }

        /// Delegate für die Funktion <see cref="FRM_Navi.SplitOn" />

        public SplitOnDelegate SplitOn { get; set; }

        /// Delegate für die Funktion <see cref="FRM_Navi.InfoChooseNextPoint" />

        public InfoChooseNextPointDelegate InfoChooseNextPoint { get; set; }

        /// Delegate für die Funktion <see cref="FRM_Navi.DetermineHeightOfFixpoint" />

        public DetermineHeightOfFixpointDelegate DetermineHeightOfFixpoint { get; set; }

        /// Delegate für die Funktion <see cref="FRM_Navi.ShowBigMessage" />

        public ShowBigMessageDelegate ShowBigMessage { get; set; }

        /// <summary>
        /// Workflow state read and written by all point, height and entry handlers. It starts at
        /// none and becomes end once the form has closed.
        /// </summary>
        private eStateExcavatorPit stateExcavatorPit = eStateExcavatorPit.none;

        #region eigenständige Properties

        public bool BaugrubePunktaufnahme { get; set; }

        public bool BaugrubeEinstichActive { get; set; }

        public bool BaugrubeDefinition { get; set; }

        public bool BaugrubeRaySelected { get; set; }

        /// <summary>
        /// Passes straight through to the form's split flag and keeps no copy of its own.
        /// </summary>
        public bool BaugrubeSplit {
            get { return frmBaugrube.SplitAn; }
            set { frmBaugrube.SplitAn = value; }
        }

        public FRM_Baugrube FormBaugrube { get { return frmBaugrube; } set { frmBaugrube = value; } }

        public eStateExcavatorPit StateExcavatorPit { get { return stateExcavatorPit; } set { stateExcavatorPit = value; } }

        #endregion eigenständige Properties

        private double hoehenbezug = 0.0;
        private CL_ViewStatus      m_clViewStatus      = null;
        /// <summary>
        /// Layer snapshot taken at construction. On an OK close it is compared with a fresh read to
        /// find the layers created while the assistant ran.
        /// </summary>
        private CL_gV_LayerSettings m_clOrgLayerSettings = null;
        private vdDocument         m_clVdDocument      = null;

        public ExcavationPit(string Laendercode, vdDocument doc, string Baustelle,
                              string Gewerk, CL_obmenoPointsAndLines pointsAndLines, OBMENO_Transformation.eLocType locMode, CL_ViewStatus clViewStatus) {
            frmBaugrube                 = new FRM_Baugrube(Laendercode);
            frmBaugrube.Plan            = doc;
            m_clVdDocument              = doc;
            m_clViewStatus              = clViewStatus;

            frmBaugrube.PunktAufnehmenStart += new EventHandler(PunktAufnahmeStart);
            frmBaugrube.PunktAufnehmenEnde  += new EventHandler(PunktAufnahmeEnde);

            frmBaugrube.DGMWaehlen          += new EventHandler(bg_DgmWaehlen);
            frmBaugrube.EinstichStart       += new EventHandler(bg_EinstichStart);
            frmBaugrube.EinstichStop        += new EventHandler(bg_EinstichStop);
            frmBaugrube.HoehenbezugStart    += new EventHandler(bg_HoehenbezugStart);
            frmBaugrube.HoehenbezugEnde     += new EventHandler(bg_HoehenbezugEnd);

            frmBaugrube.BaggerAus           += new EventHandler(bg_BaggerAus);
            frmBaugrube.BaggerEin           += new EventHandler(bg_BaggerEin);
            frmBaugrube.SplitEin            += new EventHandler(bg_SplitEin);
            frmBaugrube.SplitAus            += new EventHandler(bg_SplitAus);
            frmBaugrube.PunktLoeschen       += new EventHandler(bg_PunktLoeschen);

            frmBaugrube.MessenAn            += new EventHandler(bg_MessenAn);
            frmBaugrube.MessenAus           += new EventHandler(bg_MessenAus);

            // The split toggle starts out matching whether the view status already shows several
            // views.
            frmBaugrube.SplitAn             = clViewStatus.MultiViewIsOn;
            frmBaugrube.MitLokalisierung    = true;
            frmBaugrube.Baustelle           = Baustelle;
            frmBaugrube.Gewerk              = Gewerk;
            frmBaugrube.PointsAndLines      = pointsAndLines;

            frmBaugrube.Show();

            // hoehenbezug keeps 0.0 when the form reports no height reference.
            if (frmBaugrube.Hoehenbezug.HasValue)
                hoehenbezug = (double)(frmBaugrube.Hoehenbezug);

            frmBaugrube.FormClosed += new FormClosedEventHandler(frmBaugrube_FormClosed);

            m_locMode = locMode;

            // Records the "ValraTec" layers as they exist before the user works in the assistant.
            // This snapshot is the baseline for the comparison on close.
            m_clOrgLayerSettings = new CL_gV_LayerSettings(doc, "ValraTec");
        }

        private void frmBaugrube_FormClosed(object sender, FormClosedEventArgs e) {
            frmBaugrube.PunktAufnehmenStart -= new EventHandler(PunktAufnahmeStart);
            frmBaugrube.PunktAufnehmenEnde  -= new EventHandler(PunktAufnahmeEnde);

            frmBaugrube.DGMWaehlen          -= new EventHandler(bg_DgmWaehlen);
            frmBaugrube.EinstichStart       -= new EventHandler(bg_EinstichStart);
            frmBaugrube.EinstichStop        -= new EventHandler(bg_EinstichStop);

            frmBaugrube.BaggerAus           -= new EventHandler(bg_BaggerAus);
            frmBaugrube.BaggerEin           -= new EventHandler(bg_BaggerEin);
            frmBaugrube.PunktLoeschen       -= new EventHandler(bg_PunktLoeschen);

            frmBaugrube.MessenAn            -= new EventHandler(bg_MessenAn);
            frmBaugrube.MessenAus           -= new EventHandler(bg_MessenAus);

            // The owner is notified while frmBaugrube is still set and the Baugrube flags still
            // hold their session values. Those are reset only after this call.
            FormBaugrubeClose(sender, e);

            frmBaugrube.FormClosed -= new FormClosedEventHandler(frmBaugrube_FormClosed);

            // New layers are propagated only if BTN_OK is the active control at close time and a
            // view status was supplied. Any other way of closing leaves the per-view freezing
            // untouched.
            if(frmBaugrube.ActiveControl.Name == "BTN_OK" && m_clViewStatus != null) {
                CL_gV_LayerSettings clNew = new CL_gV_LayerSettings(m_clVdDocument, "ValraTec");

                // The loop walks backwards so that RemoveAt does not shift entries not yet
                // visited. For example, removing index 3 of 5 leaves indices 0 to 2 in place.
                // Afterwards only layers absent from the snapshot remain.
                for(int i = clNew.Count - 1; i >= 0; i--) {
                    if (m_clOrgLayerSettings.Exists(clNew[i].LayerName)) {
                        clNew.RemoveAt(i);
                    }
                }

                // Applies each new layer's own frozen flag across all views of the document.
                for(int i = 0; i < clNew.Count; i++) {
                    m_clViewStatus.FreezeLayerInAllViews(m_clVdDocument, clNew[i].LayerName, clNew[i].Frozen);  
                }  
            }
            
            frmBaugrube              = null;
            BaugrubeDefinition       = false;
            BaugrubePunktaufnahme    = false;
            stateExcavatorPit        = eStateExcavatorPit.end;
        }

        #region Baggergraphik

        /// <summary>
        /// This and the following excavator and split handlers simply forward to their host
        /// delegate, if one is assigned.
        /// </summary>
        private void bg_BaggerAus(object sender, EventArgs e) {
            if(ExcavatorHide != null) {
                ExcavatorHide();
            }
        }

        private void bg_BaggerEin(object sender, EventArgs e) {
            if(ExcavatorShow != null) {
                ExcavatorShow();
            }
        }

        #endregion

        #region "Aufteilung"

        private void bg_SplitEin(object sender, EventArgs e) {
            if(SplitOn != null) {
                SplitOn();
            }
        }

        private void bg_SplitAus(object sender, EventArgs e) {
            if(SplitOff != null) {
                SplitOff();
            }
        }
        #endregion

        /// <summary>
        /// The measurement button is enabled on every start. Recording begins only from none,
        /// heightReferenceEnd or pointsEnd, though. In any other state, for example
        /// guidanceLineStart, the flag and state stay as they were.
        /// </summary>
        private void PunktAufnahmeStart(object sender, EventArgs e) {
            if(EnableMeasurementButton != null) {
                EnableMeasurementButton(FRM_Navi.eAssistantActive.baugrube);
            }

            if(stateExcavatorPit == eStateExcavatorPit.none  // Noch keine Höhe oder Gerade für den Baugrubenassistent festgelegt worden
                    || stateExcavatorPit == eStateExcavatorPit.heightReferenceEnd
                    || stateExcavatorPit == eStateExcavatorPit.pointsEnd) {
                BaugrubePunktaufnahme = true;

                if(InfoChooseNextPoint != null) {
                    InfoChooseNextPoint(true);
                }

                stateExcavatorPit = eStateExcavatorPit.pointsStart;
            }
        }

        private void bg_PunktLoeschen(object sender, EventArgs e) {
            DeletePointFromStack?.Invoke();
        }

        private void bg_MessenAn(object sender, EventArgs e) {
            if(EnableMeasurementButton != null) {
                EnableMeasurementButton(FRM_Navi.eAssistantActive.baugrube);
            }
        }

        private void bg_MessenAus(object sender, EventArgs e) {
            if(DisableMeasurementButton != null)
                DisableMeasurementButton(true);
        }

        /// <summary>
        /// The measurement button is always disabled first. What follows depends on the state.
        /// pointsStart moves to pointsEnd and pops the stack while the delegate returns true.
        /// pointsEnd moves to start and pops the same way. entryPointEnd stops here.
        /// guidanceLineStart repeats the selection and re-enables the button.
        /// </summary>
        private void PunktAufnahmeEnde(object sender, EventArgs e) {
            BaugrubePunktaufnahme = false;

            if(DisableMeasurementButton != null)
                DisableMeasurementButton(true);

            // For both popping loops, an unassigned DeletePointFromStack yields null, which is not
            // true, so the loop ends at once instead of spinning.
            if (stateExcavatorPit == eStateExcavatorPit.pointsStart) {
                if (InfoChooseNextPoint != null) {
                    InfoChooseNextPoint(false);
                }

                stateExcavatorPit = eStateExcavatorPit.pointsEnd;

                // Alle Punkte vom Stack nehmen, außer dem letzten
                while (DeletePointFromStack?.Invoke() == true) /* Mache nichts */ ;
            } else if(stateExcavatorPit == eStateExcavatorPit.pointsEnd) {  // Erster oder zweiter Punkt
                stateExcavatorPit = eStateExcavatorPit.start;

                // Den letzten Punkt vom Stack nehmen
                while (DeletePointFromStack?.Invoke() == true) /* Mache nichts */ ;
            } else if (stateExcavatorPit == eStateExcavatorPit.entryPointEnd) {
                return;  // Am Ende des Eiinstichs
            } else if (stateExcavatorPit == eStateExcavatorPit.guidanceLineStart) {
                PointOrLineSelect?.Invoke(sender, e);
                // Waits 100 ms on the calling thread between re-running the selection and
                // re-enabling the measurement button.
                System.Threading.Thread.Sleep(100);
                EnableMeasurementButton?.Invoke(FRM_Navi.eAssistantActive.baugrube);
            }
        }

        #region "Event: Höhenbezug eingeben"

        /// <summary>
        /// The previous state is saved so that a cancelled choice restores it. The form is hidden
        /// while the user chooses between picking a known fixpoint and typing a height.
        /// </summary>
        private void bg_HoehenbezugStart(object sender, EventArgs e) {
            eStateExcavatorPit previousState = stateExcavatorPit;
            stateExcavatorPit = eStateExcavatorPit.heightReferenceStart;
            frmBaugrube.Hide();

            using(Util.SimpleAlternative frmUebawa = new Util.SimpleAlternative(Cl_Global.m_clResources.Translate("BG_bekannter_Punkt", "Bekannter Punkt (Punktauswahl)"),
                                                                               Cl_Global.m_clResources.Translate("REQ_InputHeightManually", "Höhe manuell eingeben"))) {
                if(frmUebawa.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                    if(frmUebawa.RB_1_Checked) {
                        // ShowBigMessage and DetermineHeightOfFixpoint are called without a null
                        // check, so both must be assigned before this event fires. On this path
                        // the form stays hidden until bg_HoehenbezugEnd shows it again.
                        ShowBigMessage(Cl_Global.m_clResources.Translate("REQ_HoehenfestpunktAuswaehlen", "Bitte jetzt gewünschten Höhenfestpunkt auswählen."), eReasonForWarning.Info);
                        // Festpunkt auf Stack legen
                        PointOrLineSelect?.Invoke(sender, e);
                    } else {
                        // Hands the manual case to the host with an empty name, false and NaN
                        // instead of a measured height.
                        DetermineHeightOfFixpoint(string.Empty, false, double.NaN);
                    }
                } else {
                    // Abbruch Abfrage manuelle Höheneingabe
                    stateExcavatorPit = previousState;
                    // On cancel, the saved state is put back and the hidden form is shown again,
                    // as if the height reference had never started.
                    frmBaugrube.Show();
                }
            }
        }

        /// <summary>
        /// Shows the form hidden by bg_HoehenbezugStart. Setting heightReferenceEnd is one of the
        /// states that lets PunktAufnahmeStart begin recording again.
        /// </summary>
        private void bg_HoehenbezugEnd(object sender, EventArgs e) {
            frmBaugrube.Show();
            stateExcavatorPit = eStateExcavatorPit.heightReferenceEnd;
        }
        #endregion

        /// <summary>
        /// Does nothing once the reference has been cleared by a previous close. Otherwise closing
        /// the form runs frmBaugrube_FormClosed.
        /// </summary>
        public void Close() {
            frmBaugrube?.Close();
        }

        /// <summary>
        /// Ausgewählten Strahl an Baugrube übergeben
        /// </summary>
        /// <param name="line">Der ausgewählte Strahl</param>
        public void AuswahlStrahl(vdLine line) {
            // Forwards the ray the host selected to the form unchanged.
            frmBaugrube.AuswahlStrahl = line;
        }

        #region Methoden
        private void bg_DgmWaehlen(object sender, EventArgs e) {
        }

        /// <summary>
        /// Baugrube Einstich starten
        /// </summary>
        private void bg_EinstichStart(object sender, EventArgs e) {
            // Entering guidanceLineStart makes the next PunktAufnahmeEnde re-run the selection and
            // re-enable measuring rather than change state.
            BaugrubeEinstichActive = true;
            stateExcavatorPit = eStateExcavatorPit.guidanceLineStart;
            PointOrLineSelect?.Invoke(sender, e);
            EnableMeasurementButton?.Invoke(FRM_Navi.eAssistantActive.baugrube);
        }

        /// <summary>
        /// Baugrube Einstich beenden
        /// </summary>
        private void bg_EinstichStop(object sender, EventArgs e) {
            // Stopping clears both entry flags and sets guidanceLineEnd. PunktAufnahmeStart does
            // not accept that state, so point recording cannot restart until the state changes
            // again.
            BaugrubeEinstichActive = false;
            stateExcavatorPit      = eStateExcavatorPit.guidanceLineEnd;
            BaugrubeRaySelected    = false;

            //Mauszielfunktion zurücksetzen
            PointOrLineSelect?.Invoke(sender, e);

            // Invoking the selection delegate again resets the mouse targeting before measuring is
            // disabled.
            DisableMeasurementButton?.Invoke(true);
        }

        #endregion
    }
}
