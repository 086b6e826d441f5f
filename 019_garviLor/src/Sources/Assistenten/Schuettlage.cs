/*
 * Wraps an OBMENO_Schüttlagenassistent window and an AVA object for one site. The constructor
 * stores the site, machine and connection data, opens the assistant and initialises AVA with the
 * same document and language. From then on the assistant's events drive everything. Activating or
 * deactivating measurement updates StateSchuettlage and calls the host's button and DGM delegates,
 * and Event_Aktion forwards the assistant's actions to AVA, starting or stopping its protocol with
 * the assistant's current Info values. While AVA runs, it pulls positions through Avo_GetPostion,
 * and closing the assistant detaches its handlers and drops it until Show rebuilds it.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows;
using System.Windows.Forms;

using obmeno.PaL.VDTools;

using VectorDraw.Geometry;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;

using SELNOZO;

namespace garviLor.Sources.Assistenten

{
    using aldenor.DGM;
    using aldenor.DGM_VD;
    using aldenor.GEO;
    using aldenor.VDRAW;




    using zendeNia.Global;


    using GalroRio;



    using obmeno;
    using System;

    using aldenor.Language;
    using VectorDraw.Professional.ActionUtilities;
    using VectorDraw.Render;

    public class Schuettlage
    {

        #region Delegates

        /// <summary>
        /// Host callbacks; every use below null-checks its delegate first, so any of them may be
        /// left unset.
        /// </summary>
        public ReleaseDgmDelegate ReleaseDgm { get; set; }
        public DisableMeasurementButtonDelegate DisableMeasurementButton { get; set; }
        public EnableMeasurementButtonDelegate EnableMeasurementButton { get; set; }
        public SlaMaximizeButtonDelegate SlaMaximizeButton { get; set; }
        public SlaPositionDelegate SlaPosition { get; set; }

        #endregion

        #region Properties

        /// <summary>
        /// Start_SLA sets this to measurementInactive, the measurement events switch it between
        /// measurementActive and measurementInactive, and closing the assistant sets it to none;
        /// the setter changes only this value, not the assistant.
        /// </summary>
        public eStateSchuettlage StateSchuettlage
        {
            get
            {
                return stateSchuettlage;
            }
            set
            {
                stateSchuettlage = value;
            }
        }

        #endregion

        #region Variables private

        private eStateSchuettlage stateSchuettlage = eStateSchuettlage.none;

        private obmeno.Schüttlagenassistent.eMessungMethode schuettlageMessMethode = obmeno.Schüttlagenassistent.eMessungMethode.None;
        /// <summary>
        /// No code in this class sets this to on, so Start_SLA opens the assistant with its logging
        /// flag false.
        /// </summary>
        private eStateSchuettlageLog StateSchuettlageLog = eStateSchuettlageLog.off;

        private obmeno.Schüttlagenassistent.OBMENO_Schüttlagenassistent Sla = null;

        private SELNOZO.AVA clAVA = null;

        private string m_csBaustelle = string.Empty;
        private string m_csGewerk = string.Empty;
        private string m_csMaschine = string.Empty;
        private string m_csIP = string.Empty;
        private Int32 m_nIPPort = 0;
        private vdDocument m_vdDoc = null;

        private CL_aldenorDGM_App m_DGMApp = null;

        #endregion

        #region Variables internal

        /// <summary>
        /// Hold the last values AVA passed to Avo_GetPostion; until AVA first asks for a position
        /// they keep these defaults.
        /// </summary>
        internal Double m_dK1 = 0.0;
        internal Double m_dK2 = 0.0;
        internal Double m_dGTRI = 0.1;
        internal Double m_dGTRJ = 0.1;
        internal Double m_dRotation = 0.0;

        #endregion

        #region Constructor Area

        /// <summary>
        /// Constructor of Class
        /// </summary>
        /// <param name="csBaustelle"></param>
        /// <param name="csGewerk"></param>
        /// <param name="csMaschine"></param>
        /// <param name="csIP"></param>
        /// <param name="nPort"></param>
        /// <param name="app"></param>
        public Schuettlage(
            String csBaustelle,
            String csGewerk,
            String csMaschine,
            String csIP,
            Int32 nPort,
            CL_aldenorDGM_App app, vdDocument vdDoc)
        {
            m_csBaustelle = csBaustelle;
            m_csGewerk = csGewerk;
            m_csMaschine = csMaschine;
            m_csIP = csIP;
            m_nIPPort = nPort;
            m_vdDoc = vdDoc;

            m_DGMApp = app;

            // Both helpers are created here, so constructing the object already opens the
            // assistant window.
            Start_SLA();
            Start_AVA();
        }
        #endregion     

        #region private SLA Functions

        private void Start_SLA()
        {
            // An existing assistant is reused; Show calls this only after SchuettlageBeendet has
            // set Sla to null. Enum.Parse throws if the configured language string is not an
            // eAldenorLanguage name.
            if (this.Sla == null)
                this.Sla = new obmeno.Schüttlagenassistent.OBMENO_Schüttlagenassistent(
                    m_DGMApp,
                    m_vdDoc,
                    StateSchuettlageLog == eStateSchuettlageLog.on,
                    (eAldenorLanguage)Enum.Parse(typeof(eAldenorLanguage), Cl_Global.LanguageSetting.ActualLanguage));

            // Handlers are attached on every call and SchuettlageBeendet removes these four once,
            // so Start_SLA should run once per assistant instance.
            this.Sla.AssistentClose += new EventHandler(SchuettlageBeendet);
            this.Sla.MessungAktivieren += new EventHandler(SchuettlageMessungAktivieren);
            this.Sla.MessungDeaktivieren += new EventHandler(SchuettlageMessungDeaktivieren);
            this.Sla.ProtokollStatusChanged += new EventHandler(SchuettlageProtokollStatusChanged);

            this.Sla.Event_Aktion += new EventHandler<obmeno.Schüttlagenassistent.Aktion>(Event_Aktion);

            this.stateSchuettlage = eStateSchuettlage.measurementInactive;

            this.Sla.Show();
        }

        private void Start_AVA()
        {
            this.clAVA = new AVA();
            
            this.clAVA.Init(
                this.m_csBaustelle,
                this.m_csGewerk,
                this.m_vdDoc,
                (eAldenorLanguage)Enum.Parse(typeof(eAldenorLanguage), Cl_Global.LanguageSetting.ActualLanguage));
        }

        private void Event_Aktion(object sender, obmeno.Schüttlagenassistent.Aktion e)
        {
            switch (e.Response)
            {
                case obmeno.Schüttlagenassistent.eAktion.None:
                    MaximizeButton(true);
                    break;
                case obmeno.Schüttlagenassistent.eAktion.Sollschuettgetrobt:
                    // Passes AVA the assistant's current Info values so it works with the latest
                    // settings.
                    this.clAVA.Change(
                        this.Sla.InfoPlattenbreite,
                        this.Sla.InfoPlattenlaenge,
                        this.Sla.InfoSchüttlage,
                        this.Sla.InfoVerdichter);
                    break;
                case obmeno.Schüttlagenassistent.eAktion.StoppAvo:
                    // Stopping the protocol also unhooks the position callback that StartAvo
                    // attached.
                    this.clAVA.StopProtokoll();
                    this.clAVA.GetPostion -= new GetPostionEventHandler(Avo_GetPostion);
                    break;
                case obmeno.Schüttlagenassistent.eAktion.StartAvo:
                    // With no assistant, the size values fall back to NaN and the compactor value
                    // to "None". AVA is started before GetPostion is hooked. Each StartAvo adds
                    // one handler and only StopAvo removes it, so the two actions must alternate,
                    // or AVA gets duplicate position callbacks.
                    this.clAVA.Start(
                        m_csMaschine,
                        m_csIP,
                        m_nIPPort,
                        this.Sla == null ? Double.NaN : this.Sla.InfoPlattenbreite,
                        this.Sla == null ? Double.NaN : this.Sla.InfoPlattenlaenge,
                        this.Sla == null ? Double.NaN : this.Sla.InfoSchüttlage,
                        this.Sla == null ? "None" : this.Sla.InfoVerdichter);

                    this.clAVA.GetPostion += new GetPostionEventHandler(Avo_GetPostion);
                    break;
                case obmeno.Schüttlagenassistent.eAktion.StopVisualize:
                    this.clAVA.Visualize(false);
                    break;
                case obmeno.Schüttlagenassistent.eAktion.StartVisualize:
                    this.clAVA.Visualize(true);
                    break;
            }
        }

        /// <summary>
        /// Called by AVA for a position. It caches the five parameters in the internal fields and
        /// builds a zeroed position stamped with DateTime.Now. If SlaPosition is set, it blocks the
        /// calling thread for 500 ms and returns that delegate's result instead of the zeroed one.
        /// </summary>
        sPosInfo Avo_GetPostion(double _k1, double _k2, double _gtri, double _gtrj, double _rotation)
        {
            m_dK1 = _k1;
            m_dK2 = _k2;
            m_dGTRI = _gtri;
            m_dGTRJ = _gtrj;
            m_dRotation = _rotation;

            sPosInfo pos = new sPosInfo
            {
                dt = DateTime.Now,
                wgs84 = new sWGS84
                {
                    Latitude = 0,
                    Longitude = 0,
                    Altitude = 0
                },
                local = new sLocal
                {
                    X = 0,
                    Y = 0,
                    Z = 0
                },
                direction = 0.0
            };

            if (this.SlaPosition != null)
            {
                Thread.Sleep(500);
                pos = SlaPosition();
            }
            return pos;
        }
        /// <summary>
        /// Runs when the assistant closes. Removing handlers with new EventHandler instances works
        /// because delegates compare equal by target and method.
        /// </summary>
        private void SchuettlageBeendet(object sender, System.EventArgs e)
        {
            this.StateSchuettlageLog = eStateSchuettlageLog.off;

            if (DisableMeasurementButton != null) DisableMeasurementButton(true);

            this.Sla.AssistentClose -= new EventHandler(SchuettlageBeendet);
            this.Sla.MessungAktivieren -= new EventHandler(SchuettlageMessungAktivieren);
            this.Sla.MessungDeaktivieren -= new EventHandler(SchuettlageMessungDeaktivieren);
            this.Sla.ProtokollStatusChanged -= new EventHandler(SchuettlageProtokollStatusChanged);

            this.stateSchuettlage = eStateSchuettlage.none;

            // The DGM is released before the reference is dropped; afterwards Show builds a fresh
            // assistant.
            if (ReleaseDgm != null) ReleaseDgm(talreLia.eDgm.Schuettlage);

            this.Sla = null;
        }

        private void SchuettlageMessungAktivieren(object sender, System.EventArgs e)
        {
            // Both measurement events release the DGM before changing the buttons and state.
            if (ReleaseDgm != null) ReleaseDgm(talreLia.eDgm.Schuettlage);

            if (EnableMeasurementButton != null) EnableMeasurementButton(FRM_Navi.eAssistantActive.schuettlage);

            this.stateSchuettlage = eStateSchuettlage.measurementActive;

            // Captures the measurement method the assistant has chosen at the moment measurement
            // starts.
            this.schuettlageMessMethode = this.Sla.MessungMethode;
        }

        private void SchuettlageMessungDeaktivieren(object sender, System.EventArgs e)
        {
            if (ReleaseDgm != null) ReleaseDgm(talreLia.eDgm.Schuettlage);

            if (DisableMeasurementButton != null) DisableMeasurementButton(true);

            this.stateSchuettlage = eStateSchuettlage.measurementInactive;
        }

        private void SchuettlageProtokollStatusChanged(object sender, System.EventArgs e) { }

        /// <summary>
        /// Dereferences Sla, so this throws a NullReferenceException once the assistant has closed;
        /// call it only while the assistant is open.
        /// </summary>
        public CL_aldenorDGM_VDRAW SetPoint(Point3D pt)
        {
            return this.Sla.SetPoint(pt);
        }

        private void MaximizeButton(Boolean show)
        {
            if (SlaMaximizeButton != null)
                SlaMaximizeButton(show);
        }

        /// <summary>
        /// Asks the assistant to close itself and does nothing if it was already dropped. Any
        /// exception is caught and shown in an error box with its message instead of reaching the
        /// caller.
        /// </summary>
        public void Close()
        {
            try
            {
                if (this.Sla != null) this.Sla.Assistent_Close();
            }
            catch (Exception ex)
            {
                String csMessage = "Exception im Beenden Schüttlagenassistent!" + "\r\n" +
                                   "Systemmeldung: " + ex.Message;

                using (OBMENOMessageBoxen.ObmenoMessageBox oEx = new OBMENOMessageBoxen.ObmenoMessageBox(
                    OBMENOMessageBoxen.MsgTitle.Error,
                    OBMENOMessageBoxen.ButLayout.YesNo, csMessage,
                    new System.Drawing.Point(0, 0),
                    new System.Drawing.Size(720, 560),
                    zendeNia.Global.Cl_Global.LanguageObmeno))
                {
                    if (oEx.ShowDialog() == DialogResult.OK)
                    {
                        oEx.Dispose();
                    }
                }
            }
        }        

        public void Show()
        {
            if (this.Sla == null)
            {
                this.Start_SLA();
            }

            this.Sla.Show();
            // Resets the WPF window state so a minimized assistant comes back to normal size.
            this.Sla.WindowState = System.Windows.WindowState.Normal;
        }
        /// <summary>
        /// Like SetPoint, this needs an open assistant, because it writes straight through to Sla.
        /// </summary>
        public bool DisableMessungen
        {
            set
            {
                this.Sla.DisableMessungen = value;
            }
        }
        #endregion

    }
}
