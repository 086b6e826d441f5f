/*
 * Runs a window in which the user picks a compactor and plate, sets the height offset m_dSchütt,
 * and records measured points for two surfaces whose layers can later be wiped. The host passes
 * each measured point to SetPoint. The current measuring mode picks the point list, and Set_Point
 * raises the point by m_dSchütt. While that list holds up to three points, CreateEbene builds a
 * square patch from them; from the fourth point on, CreateDGM triangulates all of them. m_clAktDgm
 * holds the last model that triangulated and is cleared before each rebuild. The public event
 * fields and Event_Aktion report mode changes, closing, log toggling and changed settings to the
 * host.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using aldenor.DGM;
using aldenor.Language;
using aldenor.GEO;
using aldenor.DGM_VD;
using VectorDraw.Professional.vdObjects;
using aldenor.VDRAW;
using obmeno.WPF.OBMENO_Button;
using System.IO;
using System.Reflection;
using System.Globalization;


namespace obmeno.Schüttlagenassistent
{
    /// <summary>
    /// Interaction logic for CL-OBMENO-Schüttlagenassistent.xaml
    /// </summary>
    public partial class OBMENO_Schüttlagenassistent : Window
    {
        #region Felder

        /// <summary>
        /// Static, so every instance shares one settings object; Translate loads strings into it
        /// and CheckLizenz reads its current language.
        /// </summary>
        static CL_aldenorLanguageSettings m_cl_aldenorLanguageSettings = new CL_aldenorLanguageSettings();

        /// <summary>
        /// These four delegates are invoked directly, without a null check, so the host must attach
        /// a handler to each before the matching button or method is used.
        /// </summary>
        public EventHandler AssistentClose;
        public EventHandler MessungAktivieren;
        public EventHandler MessungDeaktivieren;
        public EventHandler ProtokollStatusChanged;
        /// <summary>Actions for the compaction log of the host (start/stop, changed settings).</summary>
        public event EventHandler<Aktion> Event_Aktion;
        /// <summary>
        /// Suffix for the two number fields; the click handlers strip it before parsing. Several
        /// handlers append a literal " m" instead, and btn_AV_Click writes "m" without a space on
        /// the plate label.
        /// </summary>
        private string m_csMeter = " m";
        /// <summary>
        /// Height offset that Set_Point adds to the Z of every measured point. It is set by the
        /// number pad, by a chosen compactor or by a chosen plate, whichever came last.
        /// </summary>
        private double m_dSchütt = 0;
        private double m_dEinbau = 0;
        /// <summary>
        /// Replaced by each compactor or plate dialog, so InfoPlattenbreite always reads the plate
        /// from the most recently opened dialog.
        /// </summary>
        private Auswahlfenster m_clAuswahl = new Auswahlfenster();
        private CL_Verdichter m_clVerdichter = null;
        /// <summary>
        /// Measured points, each already raised by m_dSchütt. Set_Point appends to them, and they
        /// are cleared when recording starts or on reset.
        /// </summary>
        private List<aldenor.GEO.Point3D> m_liPointsEinbaulage = new List<aldenor.GEO.Point3D>();
        private List<aldenor.GEO.Point3D> m_liPointsRohrscheitel = new List<aldenor.GEO.Point3D>();
        private bool m_bProtokollIsOn = false;

        /// <summary>
        /// Decides in SetPoint which list receives a point; with None, incoming points are ignored.
        /// </summary>
        private eMessungMethode m_eMessMethode = eMessungMethode.None;
        /// <summary>
        /// m_clNewDgm is rebuilt for every point, while m_clAktDgm keeps the last model whose
        /// triangulation succeeded.
        /// </summary>
        private CL_aldenorDGM_VDRAW m_clNewDgm = null;
        private CL_aldenorDGM_VDRAW m_clAktDgm = null;
        private CL_aldenorDGM_App m_clDgmApp = null;
        private vdDocument m_vdDokument = null;
        private string m_csLayerSchüttlage = "OBMENO-SLA-Schüttlage";
        private string m_csLayerRohr = "OBMENO-SLA-Rohrscheitel";

        /// <summary>
        /// Minimum plan height a point triple must have for the branch that handles four or more
        /// points in CreateEbene to triangulate.
        /// </summary>
        private double m_nTest = 0.5;

        #endregion

        #region Properties

        public bool ProtokollIsOn
        {
            get { return m_bProtokollIsOn; }
            set { m_bProtokollIsOn = value; }
        }

        /// <summary>
        /// A stored value of its own that nothing else in the class sets; the mode actually in use
        /// is read through MessungMethode.
        /// </summary>
        public eMessungMethode MessMethode { get; set; }

        /// <summary>Plate width of the chosen plate, else the compactor's standard plate; NaN without compactor.</summary>
        public double InfoPlattenbreite { get { return m_clAuswahl.Auswahl_Platte != null ? m_clAuswahl.Auswahl_Platte.Breite : m_clVerdichter != null ? m_clVerdichter.Platte : double.NaN; } }
        /// <summary>The lists hold no plate length: NaN.</summary>
        public double InfoPlattenlaenge { get { return double.NaN; } }
        public double InfoSchüttlage { get { return m_dSchütt; } }
        /// <summary>
        /// Returns the literal "None" while no compactor has been chosen or loaded.
        /// </summary>
        public string InfoVerdichter { get { return m_clVerdichter == null ? "None" : m_clVerdichter.Typ.ToString(); } }
        /// <summary>Switches both measuring buttons off (true) or on.</summary>
        public bool DisableMessungen { set { btn_Einbaulage_aufnehmen.IsEnabled = btn_Rohrscheitel_aufnehmen.IsEnabled = !value; } }

        #endregion

        #region Konstruktor

        /// <summary>
        /// Erstellt eine neue Instanz der OBMENO_Schüttlagenassistent-Klasse.
        /// </summary>
        /// <param name="clDgmApp">DgmApplication</param>
        /// <param name="vdDokument">VDraw Dokument</param>
        /// <param name="bProtokollOn">Protokoll aktivieren</param>
        public OBMENO_Schüttlagenassistent(CL_aldenorDGM_App clDgmApp, vdDocument vdDokument, bool bProtokollOn)
        {
            // Must run first, because the next lines write to controls it creates. The field
            // starts out showing "0.00 m".
            InitializeComponent();
            m_clDgmApp = clDgmApp;
            m_vdDokument = vdDokument;
            m_bProtokollIsOn = bProtokollOn;
            txt_Schüttlage.Content = m_dSchütt.ToString("F2").Replace(",", ".") + m_csMeter;
            // Without a language argument the strings load in German.
            Translate(eAldenorLanguage.Deutsch);
        }
        /// <summary>
        /// Erstellt eine neue Instanz der OBMENO_Schüttlagenassistent-Klasse.
        /// </summary>
        /// <param name="clDgmApp">DgmApplication</param>
        /// <param name="vdDokument">VDraw Dokument</param>
        /// <param name="bProtokollOn">Protokoll aktivieren</param>
        /// <param name="eSprache">Sprache des Assistenten</param>
        public OBMENO_Schüttlagenassistent(CL_aldenorDGM_App clDgmApp, vdDocument vdDokument, bool bProtokollOn, eAldenorLanguage eSprache)
        {
            InitializeComponent();
            m_clDgmApp = clDgmApp;
            m_vdDokument = vdDokument;
            m_bProtokollIsOn = bProtokollOn;
            txt_Schüttlage.Content = m_dSchütt.ToString("F2").Replace(",", ".") + m_csMeter;
            Translate(eSprache);
        }

        #endregion

        #region Eventhandler

        /// <summary>
        /// Window wurde geladen
        /// </summary>
        /// <param name="sender">Objekt</param>
        /// <param name="e">RoutedEventArgs</param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            //Einlesen der Styles für die OBMENO-Buttons
            Uri uri = new Uri(@"pack://application:,,,/OBMENO-WPF;component/Resources/Template_OBMENO-Pilot-PAD.xaml", UriKind.RelativeOrAbsolute);
            // The button styles are merged on load, not in XAML, so the window needs the
            // OBMENO-WPF assembly at runtime.
            this.Resources.MergedDictionaries.Add(new System.Windows.ResourceDictionary() { Source = uri });

            // Brings the log button into line with the state passed to the constructor; this runs
            // only once the button styles are merged.
            if (m_bProtokollIsOn)
                btn_Protokoll.SetIsSelected(true);
            else
                btn_Protokoll.SetIsSelected(false);
        }

        /// <summary>
        /// Runs on every change of visibility, so on hiding as well as on showing.
        /// </summary>
        private void Window_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            //Prüfen der Lizenz
            CheckLizenz();
        }

        /// <summary>
        /// OBMENO-Button zum Schließen des Assistenten
        /// </summary>
        /// <param name="sender">Objekt</param>
        /// <param name="e">MouseButtonEventArgs</param>
        private void picOBMENO_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            Assistent_Close();
        }

        /// <summary>
        /// Assistenten verschieben
        /// </summary>
        /// <param name="sender">Objekt</param>
        /// <param name="e">MouseButtonEventArgs</param>
        private void lbl_Kopf_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            DragMove();
        }

        /// <summary>
        /// Schüttlage ändern
        /// </summary>
        /// <param name="sender">Objekt</param>
        /// <param name="e">RoutedEventArgs</param>
        private void txt_Schüttlage_Click(object sender, RoutedEventArgs e)
        {
            // The number pad edits a Windows Forms TextBox, so the value is handed over as text
            // and read back after the dialog closes.
            System.Windows.Forms.TextBox tb = new System.Windows.Forms.TextBox();
            // The display text uses a decimal point. The number pad edits that text, and TryParse
            // then swaps "," for "." and reads it with the invariant culture, whatever the current
            // culture's decimal separator.
            tb.Text = txt_Schüttlage.Content.ToString().Replace(m_csMeter, string.Empty).Replace(",", ".");

            using (OBMENOTastatur.TastaturNum tas = new OBMENOTastatur.TastaturNum(tb))
            {
                tas.ShowDialog();
                if (tas.DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    // If parsing fails, TryParse sets m_dSchütt to 0. Example: "0.35" gives 0.35
                    // and is shown as "0.35 m", while "abc" gives 0 and "0.00 m".
                    Double.TryParse(tb.Text.Replace(m_csMeter, string.Empty).Replace(",", "."), NumberStyles.Float, CultureInfo.InvariantCulture, out m_dSchütt);
                    txt_Schüttlage.Content = m_dSchütt.ToString("F2").Replace(",", ".") + m_csMeter;
                    // Any confirmed entry enables recording, even a value of 0.
                    btn_Einbaulage_aufnehmen.IsEnabled = true;
                }
            }
        }

        /// <summary>
        /// Einbaulage ändern
        /// </summary>
        /// <param name="sender">Objekt</param>
        /// <param name="e">RoutedEventArgs</param>
        private void txt_Einbaulage_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.TextBox tb = new System.Windows.Forms.TextBox();
            // Unlike the field above, this text swaps "." for ",", and both the parse below and
            // the F2 display use the current culture.
            tb.Text = txt_Einbaulage.Content.ToString().Replace(m_csMeter, string.Empty).Replace(".", ",");

            using (OBMENOTastatur.TastaturNum tas = new OBMENOTastatur.TastaturNum(tb))
            {
                tas.ShowDialog();
                if (tas.DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    // On failure m_dEinbau becomes 0.
                    Double.TryParse(tb.Text.Replace(m_csMeter, string.Empty), out m_dEinbau);
                    txt_Einbaulage.Content = m_dEinbau.ToString("F2") + m_csMeter;
                }
            }
        }

        /// <summary>
        /// Verdichter auswählen und als Standard setzen
        /// </summary>
        /// <param name="sender">Objekt</param>
        /// <param name="e">RoutedEventArgs</param>
        private void btn_AV_Click(object sender, RoutedEventArgs e)
        {
            //Prüfen der Lizenz
            CheckLizenz();

            // Each click builds a fresh dialog, which discards any plate chosen earlier in the
            // previous one.
            m_clAuswahl = null;

            m_clAuswahl = new Auswahlfenster();
            m_clAuswahl.AuswahlfensterLoad("Anbauverdichter", Listen.Get_List_AV, Auswahlfenster.AuswahlArt.Verdichter);
            m_clAuswahl.ShowDialog();

            // DialogResult is a nullable bool, so only an explicit true applies the choice; a
            // cancelled dialog changes nothing.
            if (m_clAuswahl.DialogResult == true)
            {
                m_clVerdichter = m_clAuswahl.Auswahl_Verdichter;
                btn_AV.Content = m_clAuswahl.Auswahl_Verdichter.Typ;
                btn_Platte.Content = "Standard: " + m_clAuswahl.Auswahl_Verdichter.Platte.ToString("F2").Replace(",", ".") + "m";
                txt_Schüttlage.Content = m_clAuswahl.Auswahl_Verdichter.Schüttlage.ToString("F2").Replace(",", ".") + " m";
                // The compactor's default value overrides any value typed on the number pad.
                m_dSchütt = m_clAuswahl.Auswahl_Verdichter.Schüttlage;
                btn_Einbaulage_aufnehmen.IsEnabled = true;

                // The plate button is enabled only for compactors with WA set. A compactor without
                // it leaves the standard plate as the only one shown.
                if (m_clAuswahl.Auswahl_Verdichter.WA)
                    btn_Platte.IsEnabled = true;
                else
                    btn_Platte.IsEnabled = false;
                // Tells the host that the target settings changed; Set_Verdichter does not raise
                // this action.
                Event_Aktion?.Invoke(this, new Aktion(eAktion.Sollschuettgetrobt));
            }
        }

        /// <summary>
        /// Platte auswählen
        /// </summary>
        /// <param name="sender">Objekt</param>
        /// <param name="e">RoutedEventArgs</param>
        private void btn_Platte_Click(object sender, RoutedEventArgs e)
        {
            m_clAuswahl = null;

            m_clAuswahl = new Auswahlfenster();
            // The current compactor is passed along with the plate list. In the UI this button is
            // enabled only after a compactor with WA is set, so m_clVerdichter is not null here.
            m_clAuswahl.AuswahlfensterLoad("Verdichterplatte", m_clVerdichter, Listen.Get_List_AV_Platte, Auswahlfenster.AuswahlArt.Platte);
            m_clAuswahl.ShowDialog();

            if (m_clAuswahl.DialogResult == true)
            {
                btn_Platte.Content = m_clAuswahl.Auswahl_Platte.Breite.ToString("F2").Replace(",", ".") + " m";
                txt_Schüttlage.Content = m_clAuswahl.Auswahl_Platte.Schüttlage.ToString("F2").Replace(",", ".") + " m";
                // The plate's value replaces the compactor's value for m_dSchütt.
                m_dSchütt = m_clAuswahl.Auswahl_Platte.Schüttlage;
                Event_Aktion?.Invoke(this, new Aktion(eAktion.Sollschuettgetrobt));
            }
        }

        /// <summary>
        /// Infofenster aufrufen
        /// </summary>
        /// <param name="sender">Objekt</param>
        /// <param name="e">RoutedEventArgs</param>
        private void btn_Info_Click(object sender, RoutedEventArgs e)
        {
            Infofenster clInfofenster = new Infofenster();
            clInfofenster.Show();
        }

        /// <summary>
        /// Protokollverwaltung anzeigen
        /// </summary>
        /// <param name="sender">Objekt</param>
        /// <param name="e">RoutedEventArgs</param>
        private void btn_Protokoll_Click(object sender, RoutedEventArgs e)
        {
            // Flips the button, then reads back its state, so m_bProtokollIsOn follows what the
            // button reports.
            if (m_bProtokollIsOn)
            {
                btn_Protokoll.SetIsSelected(false);
            }
            else
            {
                btn_Protokoll.SetIsSelected(true);
            }

            //Statusänderung des Protokolls an den AppKontroller melden
            m_bProtokollIsOn = btn_Protokoll.GetIsSelected();
            // ProtokollStatusChanged gets the button as sender. Event_Aktion then carries StartAvo
            // when logging is on, otherwise StoppAvo.
            ProtokollStatusChanged(sender, EventArgs.Empty);
            Event_Aktion?.Invoke(this, new Aktion(m_bProtokollIsOn ? eAktion.StartAvo : eAktion.StoppAvo));
        }

        #region Messung

        /// <summary>
        /// Aufnahme des Rohrscheitels umschalten
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Rohrscheitel_aufnehmen_Click(object sender, RoutedEventArgs e)
        {
            // The button keeps two separate flags, read through GetIsSelect and GetIsSelected. A
            // click with the first flag clear starts pipe-crown recording and clears the first
            // flag on the fill button.
            if (!btn_Rohrscheitel_aufnehmen.GetIsSelect())
            {
                btn_Rohrscheitel_aufnehmen.SetIsSelect(true);
                btn_Rohrscheitel_aufnehmen.SetIsSelected(false);
                btn_Einbaulage_aufnehmen.SetIsSelect(false);

                // The mode is set before the host is told to start measuring, so the first point
                // it sends goes to the pipe-crown list.
                m_eMessMethode = eMessungMethode.Rohrscheitel;
                Messung_Aktivieren();
                m_liPointsRohrscheitel.Clear();
            }
            else
            {
                // A second click always returns to mode None, even when the deactivation branch
                // below is skipped.
                m_eMessMethode = eMessungMethode.None;

                if (!btn_Rohrscheitel_aufnehmen.GetIsSelected())
                {
                    Messung_deaktivieren();
                    // Marks the button as selected only when fill points already exist, then
                    // clears its first flag.
                    if (m_liPointsEinbaulage.Count > 0)
                        btn_Rohrscheitel_aufnehmen.SetIsSelected(true);
                    btn_Rohrscheitel_aufnehmen.SetIsSelect(false);
                }

            }
        }

        /// <summary>
        /// Aufnahme der Einbaulage umschalten
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Einbaulage_aufnehmen_Click(object sender, RoutedEventArgs e)
        {
            // This button toggles on its selected flag alone. Starting a recording checks the
            // license and selects the Schüttlage mode.
            if (!btn_Einbaulage_aufnehmen.GetIsSelected())
            {
                //Prüfen der Lizenz
                CheckLizenz();

                btn_Einbaulage_aufnehmen.SetIsSelected(true);
                m_eMessMethode = eMessungMethode.Schüttlage;
                // The list is cleared before activation, so the host's first point starts a new
                // surface with the patch branch of Set_Point.
                m_liPointsEinbaulage.Clear();
                Messung_Aktivieren();
                
            }
            else
            {
                // Stopping keeps the recorded points and the current model; only the mode and the
                // host's measuring are switched off.
                btn_Einbaulage_aufnehmen.SetIsSelected(false);
                m_eMessMethode = eMessungMethode.None;
                Messung_deaktivieren();
            }
        }

        /// <summary>
        /// Button zum Löschen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Schuttlage_neu_Click(object sender, RoutedEventArgs e)
        {
            //Deaktivieren der Buttons
            btn_Einbaulage_aufnehmen.SetIsSelect(false);
            // Both flags of both buttons are cleared, so the next click on either one starts a
            // recording.
            btn_Einbaulage_aufnehmen.SetIsSelected(false);
            btn_Rohrscheitel_aufnehmen.SetIsSelect(false);
            btn_Rohrscheitel_aufnehmen.SetIsSelected(false);

            //Löschung aller Punktoordinaten
            m_liPointsEinbaulage.Clear();
            // With empty lists, the next point goes through the patch branch again.
            m_liPointsRohrscheitel.Clear();

            //Löschung der aufgenommenen Punkteder Messung + Auschalten der Messung
            Messung_deaktivieren();

            //Löschung der Layer
            aldenor.VDRAW.CL_aldenorVDRAW.DeleteLayer(m_csLayerSchüttlage, m_vdDokument);
            // Both layers are removed from the drawing, but m_eMessMethode is not reset, so
            // SetPoint still records points if the host keeps sending them.
            aldenor.VDRAW.CL_aldenorVDRAW.DeleteLayer(m_csLayerRohr, m_vdDokument);
        }

        /// <summary>
        /// Button zum Schließen des Assistenten
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Fertig_Click(object sender, RoutedEventArgs e)
        {
            Assistent_Close();
        }

        #endregion //Messung

        #endregion //Eventhandler

        #region Methoden

        /// <summary>
        /// Assistent wird geschlossen
        /// </summary>
        public void Assistent_Close()
        {
            // The host's handler runs before the window closes.
            AssistentClose(new object(), EventArgs.Empty);
            this.Close();
        }

        /// <summary>
        /// Event - Messung aktivieren
        /// </summary>
        private void Messung_Aktivieren()
        {
            // The handler receives a new object as sender, not this window.
            MessungAktivieren(new object(), EventArgs.Empty);
        }

        /// <summary>
        /// Event - Messung deaktivieren
        /// </summary>
        private void Messung_deaktivieren()
        {
            MessungDeaktivieren(new object(), EventArgs.Empty);
        }

        /// <summary>
        /// AV aus dem Gedächtnis laden
        /// </summary>
        /// <param name="AVTyp"></param>
        public void Set_Verdichter(CL_Verdichter.eAV_Typ AVTyp)
        {
            // Find returns null when the type is not in the list, and the next line would then
            // throw. Callers must pass a type that the list holds.
            m_clVerdichter = Listen.Get_List_AV.Find(item => item.Typ == AVTyp);
            btn_AV.Content = m_clVerdichter.Typ;
            btn_Platte.Content = "Standard: " + m_clVerdichter.Platte.ToString("F2").Replace(",", ".") + " m";
            txt_Schüttlage.Content = m_clVerdichter.Schüttlage.ToString("F2").Replace(",", ".") + " m";
            m_dSchütt = m_clVerdichter.Schüttlage;

            // Unlike btn_AV_Click, this neither enables the fill-recording button nor raises
            // Event_Aktion.
            if (m_clVerdichter.WA)
                btn_Platte.IsEnabled = true;
            else
                btn_Platte.IsEnabled = false;
        }

        /// <summary>
        /// Überpüfung, ob die OBMENO-Assistent Lizenz noch gültig ist
        /// </summary>
        private void CheckLizenz()
        {
            // Passes the product id, the entry assembly's version and the current language from
            // the shared settings.
            OBMENOLizenz.Lizenz.LizenzPruefen(OBMENOLizenz.LizenzProdukte.APP_OBMENO_Schuettlagenassistent, Assembly.GetEntryAssembly().GetName().Version.ToString(), m_cl_aldenorLanguageSettings.AktLanguage.ToString());
        }

        /// <summary>
        /// Punkt im DGM einfügen
        /// </summary>
        /// <param name="newPoint"></param>
        /// <returns></returns>
        private CL_aldenorDGM_VDRAW Set_Point(aldenor.GEO.Point3D newPoint, List<aldenor.GEO.Point3D> List)
        {
            // Clearing this lets a branch that builds no model leave m_clNewDgm null.
            m_clNewDgm = null;

            Point3D pt = newPoint;
            // Example: a measured Z of 102.30 with m_dSchütt 0.30 is stored as 102.60. The offset
            // is applied before the point enters either list.
            pt.Z = pt.Z + m_dSchütt;

            // The branch depends on the count of the list that the point goes
            // into. Up to three points, counted after the add, build a plane
            // patch. From the fourth point on, the measured points are triangulated directly.
            switch (List.Count)
            {
                // The counts are taken before the add, so cases 0 to 2 hand CreateEbene one to
                // three points, and from three stored points on the list goes to CreateDGM.
                case 0:
                case 1:
                case 2:
                    List.Add(pt);
                    // Both branches pass the Schüttlage layer name, whichever list is being
                    // filled.
                    CreateEbene(m_csLayerSchüttlage, List);
                    break;
                default:
                    List.Add(pt);
                    CreateDGM(m_csLayerSchüttlage, List);
                    break;
            }
            // Returns m_clAktDgm, which is still the previous model when triangulation failed or
            // was skipped.
            return m_clAktDgm;
        }

        /// <summary>
        /// Erstellt eine Ebene aus 3 oder mehr Punkten
        /// Wenn vier oder mehr Punkte aufgenommen wurden, wird ein Dreiecksnetz erstellt
        /// </summary>
        /// <param name="clPoints">Koordinaten der Punkten</param>
        private void CreateEbene(string Layer, List<Point3D> List)
        {
            // Half the side of the square patch: corners at ±5 give a 10 by 10 square around the
            // centre.
            double dSeite = 5;
            bool bTriangulation = false;

            Point3D ptP1 = new Point3D();
            Point3D ptP2 = new Point3D();
            Point3D ptP3 = new Point3D();
            Point3D ptP4 = new Point3D();

            // A new model object is built on every call, even when no triangulation follows.
            m_clNewDgm = new CL_aldenorDGM_VDRAW(m_clDgmApp, m_vdDokument);

            switch (List.Count)
            {
                // A single point gives a level square at that point's Z.
                case 1:
                    ptP1 = new Point3D(List[0].X - dSeite, List[0].Y - dSeite, List[0].Z);
                    ptP2 = new Point3D(List[0].X - dSeite, List[0].Y + dSeite, List[0].Z);
                    ptP3 = new Point3D(List[0].X + dSeite, List[0].Y - dSeite, List[0].Z);
                    ptP4 = new Point3D(List[0].X + dSeite, List[0].Y + dSeite, List[0].Z);
                    bTriangulation = true;
                    break;
                case 2:
                    List<Point3D> liPkteEb2 = new List<Point3D>();

                    foreach (Point3D pt in List)
                    {
                        Point3D geoP1 = new Point3D(pt.X, pt.Y, pt.Z);
                        liPkteEb2.Add(pt);
                    }

                    // The direction from the first to the second point is measured in gon, so
                    // adding 100 turns it by a right angle.
                    double dRiWkl = aldenorGeo.Richtungswinkel(liPkteEb2[0], liPkteEb2[1]);
                    Point3D ptEb2 = new Point3D(liPkteEb2[1]);
                    // The third point lies 20 units from the second, square to the line between
                    // them, so the three points span a plane.
                    ptEb2.AddOffset2D_RiWklGon(dRiWkl + 100, 20);

                    liPkteEb2.Add(ptEb2);
                    // The plane is built from the two measured points plus the constructed one.
                    aldenor.GEO.Ebene clEbene = new Ebene(liPkteEb2);

                    // The patch is centred on the midpoint of the two points. The Z of 0 is only a
                    // placeholder until the plane height is set below.
                    Point3D ptDgm = new Point3D((liPkteEb2[0].X + liPkteEb2[1].X) / 2, (liPkteEb2[0].Y + liPkteEb2[1].Y) / 2, 0);

                    ptP1 = new Point3D(ptDgm.X - dSeite, ptDgm.Y - dSeite, 0.0);
                    ptP2 = new Point3D(ptDgm.X - dSeite, ptDgm.Y + dSeite, 0.0);
                    ptP3 = new Point3D(ptDgm.X + dSeite, ptDgm.Y + dSeite, 0.0);
                    ptP4 = new Point3D(ptDgm.X + dSeite, ptDgm.Y - dSeite, 0.0);

                    // Each corner takes the plane's height at its own X and Y.
                    ptP1.Z = clEbene.Height(ptP1);
                    ptP2.Z = clEbene.Height(ptP2);
                    ptP3.Z = clEbene.Height(ptP3);
                    ptP4.Z = clEbene.Height(ptP4);
                    bTriangulation = true;
                    break;
                // Three points build a patch only when they are not collinear.
                case 3:
                    List<Point3D> liPkteEb3 = new List<Point3D>();

                    foreach (Point3D pt in List)
                    {
                        Point3D geoP1 = new Point3D(pt.X, pt.Y, pt.Z);
                        liPkteEb3.Add(geoP1);
                    }

                    // For collinear points bTriangulation stays false, so the previous model is
                    // neither cleared nor replaced.
                    if (CheckPointsToLine(liPkteEb3[0], liPkteEb3[1], liPkteEb3[2]))
                    {
                        aldenor.GEO.Ebene clEbene2 = new Ebene(liPkteEb3);

                        // The patch is centred on the centroid of the three points.
                        Point3D ptDgm2 = new Point3D((liPkteEb3[0].X + liPkteEb3[1].X + liPkteEb3[2].X) / 3, (liPkteEb3[0].Y + liPkteEb3[1].Y + liPkteEb3[2].Y) / 3, 0);

                        ptP1 = new Point3D(ptDgm2.X - dSeite, ptDgm2.Y - dSeite, 0.0);
                        ptP2 = new Point3D(ptDgm2.X - dSeite, ptDgm2.Y + dSeite, 0.0);
                        ptP3 = new Point3D(ptDgm2.X + dSeite, ptDgm2.Y + dSeite, 0.0);
                        ptP4 = new Point3D(ptDgm2.X + dSeite, ptDgm2.Y - dSeite, 0.0);

                        ptP1.Z = clEbene2.Height(ptP1);
                        ptP2.Z = clEbene2.Height(ptP2);
                        ptP3.Z = clEbene2.Height(ptP3);
                        ptP4.Z = clEbene2.Height(ptP4);

                        bTriangulation = true;
                    }
                    break;
                // Four or more points: each consecutive triple is tested, and any non-collinear
                // triple with a plan height above m_nTest allows triangulation.
                default:
                    List<Point3D> liPkteEbMax = new List<Point3D>();

                    foreach (Point3D pt in List)
                    {
                        Point3D geoP1 = new Point3D(pt.X, pt.Y, pt.Z);
                        liPkteEbMax.Add(geoP1);
                    }

                    // Walks backwards from the last full triple down to index 0.
                    for (int i = liPkteEbMax.Count - 3; i >= 0; i--)
                    {
                        if (CheckPointsToLine(liPkteEbMax[i], liPkteEbMax[i + 1], liPkteEbMax[i + 2]))
                        {
                            // Example: with the triple (0,0), (4,0), (1,3) the height is 3, which
                            // is above 0.5, so triangulation is allowed.
                            if (CheckDreieckHöhe(liPkteEbMax[i], liPkteEbMax[i + 1], liPkteEbMax[i + 2]) > m_nTest)
                                bTriangulation = true;
                        }
                    }

                    // The corners come from Plane, which is given the half side and all points.
                    Plane p1 = new Plane(dSeite, liPkteEbMax.ToArray());
                    int Index = 1;
                    // The first four points it yields become corners 1 to 4 in that order; any
                    // corner it does not yield stays at its default.
                    foreach (Point3D clPoint3D in p1.Get4())
                    {
                        switch (Index)
                        {
                            case 1:
                                ptP1 = clPoint3D;
                                break;
                            case 2:
                                ptP2 = clPoint3D;
                                break;
                            case 3:
                                ptP3 = clPoint3D;
                                break;
                            case 4:
                                ptP4 = clPoint3D;
                                break;
                        }

                        Index++;
                    }
                    break;
            }

            //Prüfen, ob die Backebene ein DGM zuläßt
            if (bTriangulation == true)
            {
                // The patch model holds just the four corners, named "1" to "4".
                int nPointIndex = -1;
                m_clNewDgm.Punkte.AddNewPunkt(ptP1, "1", out nPointIndex);
                m_clNewDgm.Punkte.AddNewPunkt(ptP2, "2", out nPointIndex);
                m_clNewDgm.Punkte.AddNewPunkt(ptP3, "3", out nPointIndex);
                m_clNewDgm.Punkte.AddNewPunkt(ptP4, "4", out nPointIndex);

                // The current model is cleared before the new one is triangulated.
                if (m_clAktDgm != null)
                    m_clAktDgm.Clear();

                // On failure m_clNewDgm becomes null and m_clAktDgm keeps the object already
                // cleared above.
                if (m_clNewDgm.DoTriangulation(false) == false)
                {
                    m_clNewDgm = null;
                }
                else
                {
                    m_clAktDgm = m_clNewDgm;
                    // Only a model that triangulated becomes current, and LayerFreeze is then
                    // called for the layer.
                    aldenor.VDRAW.CL_aldenorVDRAW.LayerFreeze(Layer, true, m_vdDokument);
                }
            }
        }

        /// <summary>
        /// Triangulates the measured points themselves, with no patch. It uses the same clearing
        /// and replacing steps as CreateEbene.
        /// </summary>
        private void CreateDGM(string Layer, List<Point3D> List)
        {
            int nPointIndex = 0;
            m_clNewDgm = new CL_aldenorDGM_VDRAW(m_clDgmApp, m_vdDokument);

            foreach (Point3D clPoint in List)
            {
                int nPoint = -1;
                // nPointIndex is never incremented, so every point gets the name "0".
                m_clNewDgm.Punkte.AddNewPunkt(clPoint, nPointIndex.ToString(), out nPoint);
            }

            if (m_clAktDgm != null)
                m_clAktDgm.Clear();

            // A failed triangulation leaves m_clAktDgm pointing to the model cleared above.
            if (m_clNewDgm.DoTriangulation(false) == false)
            {
                m_clNewDgm = null;
            }
            else
            {
                m_clAktDgm = m_clNewDgm;
                aldenor.VDRAW.CL_aldenorVDRAW.LayerFreeze(Layer, true, m_vdDokument);
            }
        }

        /// <summary>
        /// Funktion, die prüft ob die drei Punkte ein Dreicke ergeben
        /// </summary>
        /// <param name="P1">Punkt 1</param>
        /// <param name="P2">Punkt 2</param>
        /// <param name="P3">Punk 3</param>
        /// <returns>True = Ergebnis wahr</returns>
        private bool CheckPointsToLine(Point3D P1, Point3D P2, Point3D P3)
        {
            // This is twice the signed plan area of the triangle. Example: (0,0), (4,0), (1,3)
            // give 12, so it returns true; (0,0), (1,1), (2,2) give 0, so it returns false. The
            // comparison is exact, so nearly collinear points still return true.
            double dAnswer = P1.X * P2.Y * 1 - P1.X * P3.Y * 1 + P2.X * P3.Y * 1 - P2.X * P1.Y * 1 + P3.X * P1.Y * 1 - P3.X * P2.Y * 1;
            if (dAnswer == 0)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Plan distance from P3 to the line through P1 and P2; Z is ignored. It is called only
        /// after CheckPointsToLine returned true, so P1 and P2 differ and a is not 0.
        /// </summary>
        private double CheckDreieckHöhe(Point3D P1, Point3D P2, Point3D P3)
        {
            //Dreick festlegen: Pkt 1, Pkt 2, Pkt 3 

            // Lot vom Punkt 3 auf die Gerade Pkt1-Pkt2 fällen
            double c = Math.Sqrt(Math.Pow(P1.X - P3.X, 2) + Math.Pow(P1.Y - P3.Y, 2));
            double b = Math.Sqrt(Math.Pow(P2.X - P3.X, 2) + Math.Pow(P2.Y - P3.Y, 2));
            double a = Math.Sqrt(Math.Pow(P1.X - P2.X, 2) + Math.Pow(P1.Y - P2.Y, 2));
            // d is the distance from P1, along P1-P2, to the foot of the perpendicular from P3.
            // Example: with P1 (0,0), P2 (4,0) and P3 (1,3), a is 4, c is √10 and b is √18, so d =
            // (16 + 10 − 18) / 8 = 1.
            double d = (Math.Pow(a, 2) + Math.Pow(c, 2) - Math.Pow(b, 2)) / (2 * a);

            //Höhe from Punkt 
            double m = Math.Sqrt(Math.Pow(c, 2) - Math.Pow(d, 2));

            // Pythagoras on c and d: in the example √(10 − 1) = 3.
            return m;
        }

        /// <summary>
        /// Punkt in DGM aufnehmen
        /// </summary>
        /// <param name="Point">Koordinate des Punktes</param>
        /// <returns>CL_aldenorDGM_VDRAW</returns>
        public CL_aldenorDGM_VDRAW SetPoint(Point3D Point)
        {
            // The entry point for measured points from the host; the mode decides which list
            // receives the point.
            switch (m_eMessMethode)
            {
                case eMessungMethode.None:
                    // With no active mode the point is dropped, and the host gets null instead of
                    // the current model.
                    return null;
                case eMessungMethode.Rohrscheitel:
                    m_clAktDgm = Set_Point(Point, m_liPointsRohrscheitel);
                    break;
                case eMessungMethode.Schüttlage:
                    m_clAktDgm = Set_Point(Point, m_liPointsEinbaulage);
                    break;
            }
            return m_clAktDgm;
        }

        /// <summary>
        /// Read-only view of the mode that SetPoint uses.
        /// </summary>
        public eMessungMethode MessungMethode
        {
            get { return m_eMessMethode; }
        }

        /// <summary>
        /// Übersetzung des Assistenten
        /// </summary>
        /// <param name="eSprache"></param>
        private void Translate(eAldenorLanguage eSprache)
        {
            // The resource file is read from the folder of the executing assembly, and the strings
            // go into the static settings shared by all instances.
            m_cl_aldenorLanguageSettings.LoadStringsFromFile(Path.Combine((Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)), "garviLor_Resources_Schüttlage.gxres"), eSprache);
        }

        #endregion //Methoden
    }
}
