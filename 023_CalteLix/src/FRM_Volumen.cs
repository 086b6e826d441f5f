/*
 * Lets the user pick an upper and a lower terrain model from the VectorDraw drawing, optionally
 * limit them by a boundary polygon, and computes cut and fill volumes and the base area through
 * the model library. The Plan and DGMDateiListe setters collect the model names of the drawing
 * into m_DGMListe and fill both list boxes through ListboxenAktualisieren. A change in either list
 * loads that model by name, thaws its layer and, once both sides hold different models, calls
 * VolumenBerechnen. If only one side is chosen, VolumenAusEinemDGM builds the other from the
 * outline of its points. The boundary arrives through the UmringPolyLinie3D, UmringVDPolyLine or
 * UmringHandle setters, which check that every vertex lies on both models before computing. Layer
 * freeze states are recorded in DictDGMSichtbar so that BTN_Ende, through Reset, can restore them
 * after deleting the result layers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;

using aldenor.DGM;
using aldenor.DGM_VD;
using aldenor.GEO;
using aldenor.VDRAW;
using System.Globalization;
using System.IO;



namespace CalteLix
{
    public partial class FRM_Volumen : Form
    {
        #region Privates

        /// <summary>
        /// Set by a mouse press on the header label and cleared on release; while it is true, each
        /// mouse move over the label moves the form.
        /// </summary>
        internal bool FensterBewegen = false;
        /// <summary>
        /// Grab point relative to the header label. It is subtracted from the screen cursor
        /// position so that this point stays under the cursor while dragging.
        /// </summary>
        internal System.Drawing.Point MausPosition;
        /// <summary>
        /// Translator for control texts and messages; its Code is taken from m_Laendercode and its
        /// resources are set in SpracheUmsetzen.
        /// </summary>
        internal OBMENO_Sprache.FRM_Sprache Uebersetzung = new OBMENO_Sprache.FRM_Sprache();
        internal String m_Laendercode = "";
        internal List<CL_aldenorDGM_VDRAW> m_DGMListeVD = new List<CL_aldenorDGM_VDRAW>();
        /// <summary>
        /// Names of the terrain models found in the drawing. GetDgmsOfDrawing refills it in several
        /// places, and it is the item source for both list boxes. If it is empty when the form is
        /// shown, the error panel blocks the form.
        /// </summary>
        internal List<string> m_DGMListe = new List<string>();
        internal List<string> m_DGMDateiListe = new List<string>();
        /// <summary>
        /// Lower surface. The mass computation is called on this object with the upper model as
        /// argument, so both must be set before VolumenBerechnen does anything.
        /// </summary>
        internal CL_aldenorDGM_VDRAW m_UnteresDGM = null;
        internal String m_NameUnteresDGM = string.Empty;
        internal string m_DateiUnteresDGM = string.Empty;
        internal CL_aldenorDGM_VDRAW m_OberesDGM = null;
        internal String m_NameOberesDGM = string.Empty;
        internal string m_DateiOberesDGM = string.Empty;
        /// <summary>
        /// Name given to the model built by DGMAusRandlinie_Umring ("tempEinDGM");
        /// VolumenAusEinemDGM copies it into the name of whichever side was missing.
        /// </summary>
        internal string m_NameUmringDGM = string.Empty;
        internal CL_aldenorDGM_VDRAW m_NeuesDGM = null;
        /// <summary>
        /// Boundary used by the computation. VolumenBerechnen closes it and checks it when it is
        /// set; when it is null, it is passed on to Prepare_Massenberechnung as null.
        /// </summary>
        internal aldenor.GEO.PolyLine3D m_UmringPolyLinie3D = null;
        /// <summary>
        /// Drawn boundary entity, kept together with the handle below so that UmringAusPlanLoeschen
        /// can mark it deleted.
        /// </summary>
        internal vdPolyline m_UmringVDPolyLine = null;
        internal vdHandle m_UmringHandle = null;
        internal vdDocument m_Plan = null;
        /// <summary>
        /// When true, BTN_Ende keeps the form open and raises FensterClose instead of calling
        /// Close.
        /// </summary>
        internal bool m_FensterBehalten = false;
        internal bool m_DGMKennzeichnen = false;
        /// <summary>
        /// Applied to Location only in the parameterless constructor.
        /// </summary>
        internal int m_PositionFensterX = 0;
        internal int m_PositionFensterY = 0;
        /// <summary>
        /// Controls whether the two buttons for picking a model from the drawing are visible.
        /// </summary>
        internal bool m_DGMausPlanLaden = false;
        /// <summary>
        /// Layer that was active when AlleDGMAusblenden froze it. Layer "0" is made active instead,
        /// and BTN_Ende thaws this layer and makes it active again.
        /// </summary>
        internal vdLayer m_aktivZurueck = null;

        /// <summary>
        /// Copied into the draw-cut/fill flag of the computation parameters; toggled by
        /// BTN_Auf_Abtrag.
        /// </summary>
        internal bool m_RasterAufAbtrag = true;

        /// <summary>
        /// Grid steps and label text height. These are only defaults: VolumenBerechnen overwrites
        /// them each time from the three text boxes.
        /// </summary>
        internal double m_RasterSchrittweite_Rechtswert = 10.0;
        internal double m_RasterSchrittweite_Hochwert = 10.0;
        internal double m_RasterSchriftgroesse = 0.25;

        /// <summary>
        /// Maps the name of the drawing's InsUnits value to the unit label shown beside the grid
        /// inputs. "Unspecified" is shown as "m". A name that is not in the table leaves LBL_m1 and
        /// LBL_m2 unchanged and LBL_Einheit empty.
        /// </summary>
        internal Dictionary<string, string> Einheiten = new Dictionary<string, string>()
            {
                {"Unspecified","m"},       // m
                {"Inches","in"},
                {"Feet","ft"},
                {"Miles","mile"},
                {"Millimeters","mm"},
                {"Centimeters","cm"},
                {"Meters","m"},
                {"Kilometers","km"},
                {"Microinches","μmin"},
                {"Mils","Mils"},
                {"Yards","yd"},
                {"Angstroms","Å"},
                {"Nanometers","nm"},
                {"Microns","μm"},
                {"Decimeters","dm"},
                {"Dekameters","dam"},
                {"Hectometers","hm"},
                {"Gigameters","Gm"},
                {"Astronomical_Units","AE"},
                {"Light_Years","Lj"},
                {"Parsecs","pc"}
            };

        /// <summary>
        /// When false, clicking a grid text box opens the numeric on-screen keypad. The value is
        /// also handed to the save dialog.
        /// </summary>
        internal bool m_IstEinPC = false;
        /// <summary>
        /// Mirrors the "alles löschen" radio button. When true, BTN_Ende deletes the result layers,
        /// the boundary and the layers of models loaded from files.
        /// </summary>
        internal bool m_loeschen_alles = true;
        /// <summary>
        /// When true, UmringAusPlanLoeschen deletes the boundary polyline itself; when false, it
        /// leaves that to the host through Umring_Loeschen_Click.
        /// </summary>
        internal bool m_UmringLoeschen = false;



        /// <summary>
        /// Results of the last successful VolumenBerechnen. The base area is the sum of the fill
        /// and cut areas.
        /// </summary>
        internal double m_Grundflaeche = 0d;
        internal double m_Abtrag = 0d;
        internal double m_Auftrag = 0d;
        internal double m_FlaecheAbtrag = 0d;
        internal double m_FlaecheAuftrag = 0d;
        /// <summary>
        /// Parameter object reused for every computation. Its flags, steps and text height are
        /// rewritten on each run, and DefineDefaultGrid sets its grid; GrafikErzeugen reads the
        /// grid corners back from it.
        /// </summary>
        internal aldenor.DGM.CL_aldenorDGM_Parameter_Massen m_ParamMassen = new CL_aldenorDGM_Parameter_Massen();
        /// <summary>
        /// Application object passed to every model created in this form except the one built in
        /// DGMAusRandlinie_Umring. The host can replace it through DgmApp.
        /// </summary>
        internal CL_aldenorDGM_App m_clDgmApp = new CL_aldenorDGM_App();
        /// <summary>
        /// When true, most user actions and closing run a licence check first. The setter does not
        /// check anything itself.
        /// </summary>
        internal Boolean m_LizenzPruefen = false;

        /// <summary>
        /// Measuring surface on a 1x1 bitmap, used only to measure layer names with the font of
        /// LBL_Test.
        /// </summary>
        Graphics grfx = Graphics.FromImage(new Bitmap(1, 1));
        /// <summary>
        /// Pixel width of the widest layer name measured so far. It is only ever raised through
        /// Math.Max and is not cleared by Reset.
        /// </summary>
        int MaxBreite = 0;
        /// <summary>
        /// List width in the collapsed state. The form width is the list width plus 12 + 17, so
        /// collapsed 385 gives 414, and a widest name of 450 gives 479 when expanded.
        /// </summary>
        int MinBreite = 385;

        /// <summary>
        /// Its LizenzServer flag chooses between the licence server check and the local licence
        /// check in every handler that checks.
        /// </summary>
        private CL_UserConfig m_CL_UserConfig = CL_UserConfig.DeserializeXML("");
        #endregion

        #region Schaltflaechen

        /// <summary>
        /// Pick-mode flags for the two "from plan" buttons. The click handlers keep at most one of
        /// them true, and the NeuesDGM setter assigns the delivered model to the flagged side and
        /// clears the flag.
        /// </summary>
        internal bool ButtonDGMOben = false;
        internal bool ButtonDGMUnten = false;
        /// <summary>
        /// Background colours for the pick and cut/fill buttons in their on and off states.
        /// </summary>
        internal Color FarbeButtonAktiv = Color.FromArgb(255, 204, 0);
        internal Color FarbeButtonInaktiv = Color.WhiteSmoke;

        /// <summary>
        /// Dateiname für zu speichernde Aufläufe
        /// </summary>
        internal String SpeichernDateiName = String.Empty;
        /// <summary>
        /// Dateiendung für zu speichernde Aufläufe
        /// </summary>
        internal String SpeichernDateiEndung = String.Empty;
        /// <summary>
        /// Dateiverzeichnis für zu speichernde Aufläufe
        /// </summary>
        internal String SpeichernVerzeichniss = "C:\\obmeno-pilot-data";
        /// <summary>
        /// Dateifilter für zu speichernde Aufläufe
        /// </summary>
        internal String SpeichernFilter = String.Empty;
        /// <summary>
        /// Name der Layer zum Löschen
        /// </summary>
        internal String LoeschenLayer1 = null;
        /// <summary>
        /// Name der Layer zum Löschen
        /// </summary>
        internal String LoeschenLayer2 = null;
        /// <summary>
        /// Layer name mapped to that layer's Frozen state as recorded by ListboxenAktualisieren;
        /// the value is the Frozen flag, not visibility. AlleDGMAusblenden freezes every layer
        /// listed here, and DGMReset writes the recorded values back.
        /// </summary>
        internal Dictionary<String, Boolean> DictDGMSichtbar = new Dictionary<string, bool>();
        /// <summary>
        /// Models loaded from files by DGMDateiListe and the layer names built for them.
        /// VolumenLayerLoeschen deletes these layers when the form ends with "delete all".
        /// </summary>
        internal List<CL_aldenorDGM_VDRAW> LoescheDGMListe = new List<CL_aldenorDGM_VDRAW>();
        internal List<String> LoescheDGMNamen = new List<string>();

        /// <summary>
        /// Guards AlleDGMAusblenden so that the layers are frozen only once until Reset clears the
        /// flag.
        /// </summary>
        internal Boolean DGMausgeblendet = false;
        /// <summary>
        /// Set to true by DGMAusRandlinie_Umring, which makes BerechnungsLayerLoeschen also delete
        /// the "tempEinDGM" layer. Nothing shown sets it back to false.
        /// </summary>
        internal bool nurEinDGM = false;

        /// <summary>
        /// Enables the detailed log lines; the list drawing handler logs regardless of it.
        /// </summary>
        internal bool Loggen = false;

        /// <summary>
        /// Set when the form is shown without any model in the drawing.
        /// </summary>
        internal Boolean keineLizenz = false;
        #endregion


        #region Properties

        /// <summary>
        /// The order matters. m_Plan must be set before the units are shown and the models are
        /// searched, and ListboxenAktualisieren walks m_Plan.Layers, so a null drawing is not
        /// accepted here.
        /// </summary>
        public vdDocument Plan
        {
            set
            {
                // private Variable schreiben 
                m_Plan = value;
                EinheitAnzeigen();
                if (Loggen)
                {
                    obmeno.Util.Logger.writeToLogFile(" : Suche DGMs Start aus Plan" + "\r\n");
                }
                m_DGMListe = CL_aldenorDGM_VDRAW.GetDgmsOfDrawing(m_Plan);
                if (Loggen)
                {
                    obmeno.Util.Logger.writeToLogFile(" : Suche DGMs Ende  aus Plan" + "\r\n");
                }
                ListboxenAktualisieren();
            }
        }

        /// <summary>
        /// Plain access to m_DGMListeVD; Reset replaces it with an empty list.
        /// </summary>
        public List<aldenor.DGM_VD.CL_aldenorDGM_VDRAW> DGMListeVD
        {
            get { return m_DGMListeVD; }
            set { m_DGMListeVD = value; }
        }

        public List<string> DGMListe
        {
            get { return m_DGMListe; }
            // The assigned list lasts only until ListboxenAktualisieren, which reloads m_DGMListe
            // from the drawing, so the list boxes always show the drawing's models.
            set
            {
                m_DGMListe = value;
                ListboxenAktualisieren();
            }
        }

        public List<string> DGMDateiListe
        {
            get { return m_DGMDateiListe; }
            set
            {
                // Taken before any file is loaded, so each file name is compared with the models
                // that were in the drawing beforehand.
                List<string> vorhandeneDGMs = CL_aldenorDGM_VDRAW.GetDgmsOfDrawing(m_Plan);

                m_DGMDateiListe = value;
                // A file is loaded only if its name without extension is not yet a model in the
                // drawing. Each loaded model is drawn, recorded for deletion on close under
                // "ALDENOR_DGM_" plus that name, and frozen straight away.
                foreach (string dgmdatei in m_DGMDateiListe)
                {
                    bool neuesDGM = true;
                    foreach (string vorhandenesDGM in vorhandeneDGMs)
                    {
                        if (Path.GetFileNameWithoutExtension(dgmdatei) == vorhandenesDGM)
                        {
                            neuesDGM = false;
                            break;
                        }
                    }
                    if (neuesDGM)
                    {
                        CL_aldenorDGM_VDRAW dgm = new CL_aldenorDGM_VDRAW(m_clDgmApp, m_Plan);
                        if (dgm.LoadKomplett(dgmdatei, false))
                        {
                            dgm.DrawAsPNetz();
                            LoescheDGMListe.Add(dgm);
                            LoescheDGMNamen.Add("ALDENOR_DGM_" + Path.GetFileNameWithoutExtension(dgmdatei));
                            CL_aldenorVDRAW.LayerFreeze(LoescheDGMNamen.Last(), true, m_Plan);
                        }

                    }
                }

                // Reloaded after loading so that the newly drawn models appear in both lists.
                m_DGMListe = CL_aldenorDGM_VDRAW.GetDgmsOfDrawing(m_Plan);
                ListboxenAktualisieren();
            }
        }

        public CL_aldenorDGM_VDRAW UnteresDGM
        {
            get
            {
                return m_UnteresDGM;
            }
            set
            {

                m_UnteresDGM = value;
            }
        }
        public string NameUnteresDGM
        {
            get
            {
                return m_NameUnteresDGM;
            }
            set
            {
                m_NameUnteresDGM = value;
            }
        }

        /// <summary>
        /// Builds a new lower model on the current drawing and loads the file. If LoadKomplett
        /// returns false, m_UnteresDGM still holds the new, unloaded object and the lists are not
        /// refreshed.
        /// </summary>
        public string DateiUnteresDGM
        {
            get { return m_DateiUnteresDGM; }
            set
            {
                m_DateiUnteresDGM = value;
                m_UnteresDGM = new CL_aldenorDGM_VDRAW(m_clDgmApp, m_Plan);
                if (m_UnteresDGM.LoadKomplett(m_DateiUnteresDGM))
                {
                    m_UnteresDGM.DrawAsPNetz();
                    ListboxenAktualisieren();
                    // Both lists hold the same items, so an index found in LST_DGMUnten is valid
                    // for LST_DGMOben too. Without a top model the top list is left as it is.
                    if (m_OberesDGM != null)
                        LST_DGMOben.SelectedIndex = LST_DGMUnten.FindStringExact(m_OberesDGM.BaseName);
                    // FindStringExact returns -1 when the name is not listed, which clears the
                    // selection. Setting SelectedIndex to a new value raises
                    // LST_DGMObenUnten_SelectedIndexChanged, which loads the model by name again
                    // and may start the computation.
                    LST_DGMUnten.SelectedIndex = LST_DGMUnten.FindStringExact(m_UnteresDGM.BaseName);
                }
            }
        }

        public CL_aldenorDGM_VDRAW OberesDGM
        {
            get
            {
                return m_OberesDGM;
            }
            set
            {
                m_OberesDGM = value;
            }
        }
        public string NameOberesDGM
        {
            get
            {
                return m_NameOberesDGM;
            }
            set
            {
                m_NameOberesDGM = value;
            }
        }

        /// <summary>
        /// Mirror of DateiUnteresDGM for the upper model, with the same load-failure behaviour and
        /// the same selection events.
        /// </summary>
        public string DateiOberesDGM
        {
            get
            {
                return m_DateiOberesDGM;
            }
            set
            {
                m_DateiOberesDGM = value;
                m_OberesDGM = new CL_aldenorDGM_VDRAW(m_clDgmApp, m_Plan);
                if (m_OberesDGM.LoadKomplett(m_DateiOberesDGM))
                {
                    m_OberesDGM.DrawAsPNetz();
                    ListboxenAktualisieren();
                    // Same lookup as in DateiUnteresDGM. Without a bottom model the bottom list is
                    // left as it is.
                    LST_DGMOben.SelectedIndex = LST_DGMUnten.FindStringExact(m_OberesDGM.BaseName);
                    if (m_UnteresDGM != null)
                        LST_DGMUnten.SelectedIndex = LST_DGMUnten.FindStringExact(m_UnteresDGM.BaseName);
                }
            }
        }

        /// <summary>
        /// Write-only hand-back from the host after a pick in the drawing. The model goes to
        /// whichever side is in pick mode, that button returns to its off colour, and m_DGMListe is
        /// reloaded, but the list boxes are not refreshed here.
        /// </summary>
        public CL_aldenorDGM_VDRAW NeuesDGM
        {
            set
            {
                m_NeuesDGM = value;
                if (ButtonDGMOben)
                {
                    m_OberesDGM = m_NeuesDGM;
                    ButtonDGMOben = false;
                    BTN_DGMOben.BackColor = FarbeButtonInaktiv;
                }
                if (ButtonDGMUnten)
                {
                    m_UnteresDGM = m_NeuesDGM;
                    ButtonDGMUnten = false;
                    BTN_DGMUnten.BackColor = FarbeButtonInaktiv;
                }
                m_DGMListe = CL_aldenorDGM_VDRAW.GetDgmsOfDrawing(m_Plan);
            }
        }

        /// <summary>
        /// Stores the boundary and computes at once if every vertex lies on both models; otherwise
        /// UmringInnerhalbDGM shows the error panel. While the boundary button is still active, its
        /// handler is run again with a null sender.
        /// </summary>
        public aldenor.GEO.PolyLine3D UmringPolyLinie3D
        {
            get
            {
                return m_UmringPolyLinie3D;
            }
            set
            {
                m_UmringPolyLinie3D = value;
                if (UmringInnerhalbDGM())
                {
                    VolumenBerechnen();
                    if (BTN_Umring.Active)
                    {
                        BTN_Umring_Click(null, EventArgs.Empty);

                    }
                }
            }
        }

        public vdPolyline UmringVDPolyLine
        {
            get
            {
                return m_UmringVDPolyLine;
            }
            set
            {
                m_UmringVDPolyLine = value;
                // Converts the drawn polyline to the library's 3D polygon before the check, so the
                // check and the computation always use the converted copy.
                m_UmringPolyLinie3D = CL_aldenorVDRAW.GetPolyVekFromEntity(m_UmringVDPolyLine, true);
                if (UmringInnerhalbDGM())
                {
                    VolumenBerechnen();
                    if (BTN_Umring.Active)
                    {
                        BTN_Umring_Click(null, EventArgs.Empty);

                    }
                }
            }
        }

        /// <summary>
        /// Hides the hint panel first. A null handle only does that. Otherwise the polygon is read
        /// from the drawing by handle, and after a successful computation the boundary button is
        /// switched off and relabelled directly, without raising Umring_Stop_Click or Umring_Click.
        /// </summary>
        public vdHandle UmringHandle
        {
            get
            {
                return m_UmringHandle;
            }
            set
            {
                m_UmringHandle = value;
                PNL_Umring.Visible = false;
                if (m_UmringHandle != null)
                {
                    m_UmringPolyLinie3D = CL_aldenorVDRAW.GetPolyVekFromEntity(m_Plan, m_UmringHandle, true);
                    if (UmringInnerhalbDGM())
                    {
                        VolumenBerechnen();
                        if (BTN_Umring.Active)
                        {
                            BTN_Umring.Active = false;
                            BTN_Umring.Text = BTN_Umring.Active ? Uebersetzung.UebersetzeText("TXT_Umring_aus", "Umring beenden") : Uebersetzung.UebersetzeText("TXT_Umring_an", "Umring ziehen");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Results of the last computation. Reset zeroes base area, cut and fill, but not the two
        /// partial areas.
        /// </summary>
        public double Grundflaeche { get { return m_Grundflaeche; } }
        public double FlaecheAuftrag { get { return m_FlaecheAuftrag; } }
        public double FlaecheAbtrag { get { return m_FlaecheAbtrag; } }
        public double Abtrag { get { return m_Abtrag; } }
        public double Auftrag { get { return m_Auftrag; } }

        /// <summary>
        /// Sets the grid toggle and enables the grid inputs to match it.
        /// </summary>
        public Boolean RasterAnzeigen
        {
            set
            {
                BTN_Raster.Active = value;
                GRP_Raster.Enabled = BTN_Raster.Active;
            }
        }

        public Boolean FensterBehalten
        {
            set { m_FensterBehalten = value; }
        }

        public Boolean DGMKennzeichnen
        {
            set { m_DGMKennzeichnen = value; }
        }

        public Int32 FensterPositionX
        {
            set { m_PositionFensterX = value; }
        }

        public Int32 FensterPositionY
        {
            set { m_PositionFensterY = value; }
        }

        /// <summary>
        /// Shows or hides both buttons for picking a model from the drawing.
        /// </summary>
        public Boolean DGMausPlanLaden
        {
            set
            {
                m_DGMausPlanLaden = value;
                BTN_DGMOben.Visible = m_DGMausPlanLaden;
                BTN_DGMUnten.Visible = m_DGMausPlanLaden;

            }
        }

        public bool RasterAufAbtrag
        {
            get { return m_RasterAufAbtrag; }
            set
            {
                m_RasterAufAbtrag = value;
            }
        }

        public double RasterSchrittweite_Rechtswert
        {
            get { return m_RasterSchrittweite_Rechtswert; }
            set
            {
                m_RasterSchrittweite_Rechtswert = value;
            }
        }

        public double RasterSchrittweite_Hochwert
        {
            get { return m_RasterSchrittweite_Hochwert; }
            set
            {
                m_RasterSchrittweite_Hochwert = value;
            }
        }
        public double RasterSchriftgroesse
        {
            get { return m_RasterSchriftgroesse; }
            set
            {
                m_RasterSchriftgroesse = value;
            }
        }
        public Boolean IstEinPC
        {
            set { m_IstEinPC = value; }
        }

        public Boolean LoeschenAlles
        {
            get { return m_loeschen_alles; }
            set
            {
                m_loeschen_alles = value;
            }
        }

        /// <summary>
        /// Der gezeichnete Umring soll nach Berechnung gelöscht werden
        /// </summary>
        public Boolean UmringLoeschen
        {
            get { return m_UmringLoeschen; }
            set
            {
                m_UmringLoeschen = value;
            }
        }
        public CL_aldenorDGM_App DgmApp
        {
            set { m_clDgmApp = value; }
        }

        /// <summary>
        /// Applies the language at once by re-translating all listed controls.
        /// </summary>
        public String Laendercode
        {
            get { return m_Laendercode; }
            set
            {
                m_Laendercode = value;
                Uebersetzung.Code = m_Laendercode;
                SpracheUmsetzen();
            }
        }

        public Boolean LizenzPruefen
        {
            get { return m_LizenzPruefen; }
            set
            {
                m_LizenzPruefen = value;
                // hier keine Lizenzprüfung für Volumen
            }
        }
        #endregion

        #region Events


        /// <summary>
        /// Public delegate fields that the host assigns. Umring_Click and
        /// DGMOben_Click/DGMUnten_Click pass a boxed bool as sender instead of a control.
        /// </summary>
        public EventHandler Umring_Start_Click;
        public EventHandler Umring_Stop_Click;
        public EventHandler Umring_Click;
        public EventHandler Umring_Loeschen_Click;
        public EventHandler DGMOben_Click;
        public EventHandler DGMUnten_Click;
        public EventHandler FensterClose;


        #endregion

        /// <summary>
        /// InitializeComponent must run first because every following step touches controls. m_Plan
        /// is still null here, so EinheitAnzeigen only clears the unit label.
        /// </summary>
        public FRM_Volumen()
        {
            InitializeComponent();

            SpracheUmsetzen();
            EinheitAnzeigen();

            // Both position fields are still 0 at this point.
            this.Location = new System.Drawing.Point(m_PositionFensterX, m_PositionFensterY);


            BTN_Auf_Abtrag.BackColor = RasterAufAbtrag ? FarbeButtonAktiv : FarbeButtonInaktiv;
            GRP_Raster.Enabled = BTN_Raster.Active;
            PNL_Export_Button.Enabled = false;

            // Written with the invariant culture, so 10.0 appears as "10" and 0.25 as "0.25".
            // Parsing in VolumenBerechnen accepts a comma as well.
            TXT_Raster_Schrittweite_Rechtswert.Text = m_RasterSchrittweite_Rechtswert.ToString(CultureInfo.InvariantCulture);
            TXT_Raster_Schrittweite_Hochwert.Text = m_RasterSchrittweite_Hochwert.ToString(CultureInfo.InvariantCulture);
            TXT_Raster_Schriftgroesse.Text = m_RasterSchriftgroesse.ToString(CultureInfo.InvariantCulture);
        }


        /// <summary>
        /// SpracheUmsetzen already ran inside this(); it runs again here with the given country
        /// code.
        /// </summary>
        public FRM_Volumen(String Laendercode)
            : this()
        {
            m_Laendercode = Laendercode;
            Uebersetzung.Code = m_Laendercode;
            SpracheUmsetzen();
        }

        public FRM_Volumen(Int32 FensterPositionX, Int32 FensterPositionY)
            : this()
        {
            m_PositionFensterX = FensterPositionX;
            m_PositionFensterY = FensterPositionY;
        }

        /// <summary>
        /// Assigns the field directly and bypasses the Plan setter, so the lists are not filled and
        /// the unit labels are not updated.
        /// </summary>
        public FRM_Volumen(vdDocument Plan)
            : this()
        {
            m_Plan = Plan;
        }
        
        public FRM_Volumen(CL_aldenorDGM_VDRAW UnteresDGM, CL_aldenorDGM_VDRAW OberesDGM)
            : this()
        {
            m_UnteresDGM = UnteresDGM;
            m_OberesDGM = OberesDGM;
        }

        public FRM_Volumen(vdDocument Plan, CL_aldenorDGM_VDRAW UnteresDGM, CL_aldenorDGM_VDRAW OberesDGM)
            : this()
        {
            m_Plan = Plan;
            m_UnteresDGM = UnteresDGM;
            m_OberesDGM = OberesDGM;
        }
        /// <summary>
        /// Only the names are stored; no model is loaded and no list entry is selected.
        /// </summary>
        public FRM_Volumen(vdDocument Plan, String NameUnteresDGM, String NameOberesDGM)
            : this()
        {
            m_Plan = Plan;
            m_NameUnteresDGM = NameUnteresDGM;
            m_NameOberesDGM = NameOberesDGM;
        }

        /// <summary>
        /// DGMReset must come first because it needs DictDGMSichtbar and m_Plan, and both are
        /// cleared below. The grid steps become 0 while the text boxes keep their text, so the next
        /// computation reads the steps from the boxes again.
        /// </summary>
        public void Reset()
        {
            DGMReset();
            DictDGMSichtbar = new Dictionary<string, bool>();
            DGMausgeblendet = false;

            m_DGMListeVD = new List<CL_aldenorDGM_VDRAW>();
            m_DGMListe = new List<string>();
            m_UnteresDGM = null;
            m_aktivZurueck = null;
            m_NameUnteresDGM = string.Empty;
            m_OberesDGM = null;
            m_NameOberesDGM = string.Empty;
            m_NeuesDGM = null;
            m_UmringPolyLinie3D = null;
            m_UmringVDPolyLine = null;
            m_UmringHandle = null;
            m_Plan = null;
            m_RasterSchrittweite_Rechtswert = 0d;
            m_RasterSchrittweite_Hochwert = 0d;
            m_Abtrag = 0d;
            m_Auftrag = 0d;
            m_Grundflaeche = 0d;
            // These placeholders use a comma, whereas computed results are formatted with a point.
            LBL_Abtrag.Text = "0,000";
            LBL_Auftrag.Text = "0,000";
            LBL_Grundflaeche.Text = "0,000";
            PNL_Export_Button.Enabled = false;
            EinheitAnzeigen();

        }

        /// <summary>
        /// Restores every recorded layer to its Frozen state from when the lists were filled.
        /// Layers not in DictDGMSichtbar are left as they are.
        /// </summary>
        private void DGMReset()
        {
            if (m_Plan != null)
            {
                foreach (vdLayer layer in m_Plan.Layers)
                {
                    if (DictDGMSichtbar.ContainsKey(layer.Name))
                    {
                        layer.Frozen = DictDGMSichtbar[layer.Name];
                    }
                }
                m_Plan.Redraw(true);
            }
        }
        
        /// <summary>
        /// Freezes every recorded model layer. If one of them is the active layer, layer "0"
        /// becomes active first and the old one is kept in m_aktivZurueck so BTN_Ende can
        /// reactivate it.
        /// </summary>
        private void AlleDGMAusblenden()
        {
            if (!DGMausgeblendet)
            {
                if (Loggen)
                {

                    obmeno.Util.Logger.writeToLogFile(" : dict - ");
                    foreach (KeyValuePair<string, bool> kvp in DictDGMSichtbar)
                    {
                        obmeno.Util.Logger.writeToLogFile(" : dict - " + kvp.Key + "  " + kvp.Value + "\r\n");
                    }
                }

                foreach (vdLayer layer in m_Plan.Layers)
                {
                    if (DictDGMSichtbar.ContainsKey(layer.Name))
                    {
                        if (layer == m_Plan.ActiveLayer)
                        {
                            m_aktivZurueck = layer;
                            m_Plan.ActiveLayer = CL_aldenorVDRAW.GetLayer(m_Plan, "0");

                        }
                        if (Loggen)
                        {
                            obmeno.Util.Logger.writeToLogFile(" : Layer ausblenden - " + layer.Name + "\r\n");
                        }
                        layer.Frozen = true;
                    }

                }
                if (m_Plan != null)
                {
                    m_Plan.Redraw(true);
                }
                DGMausgeblendet = true;
            }
        }

        /// <summary>
        /// Asks m_NeuesDGM to load the named model from the drawing and returns whether that
        /// succeeded; m_NeuesDGM must have been assigned first.
        /// </summary>
        public bool IstEinDGM(string Name)
        {
            return m_NeuesDGM.Load_TotalgtcDgmByNameFromDrawing(Name);
        }


        #region Events

        /// <summary>
        /// Example: grabbing the label at (100, 20) and moving the cursor to screen (600, 300)
        /// places the form at (500, 280).
        /// </summary>
        private void LBL_Kopf_MouseDown(object sender, MouseEventArgs e)
        {
            FensterBewegen = true;
            MausPosition = new System.Drawing.Point(e.X,e.Y);
        }
        
        private void LBL_Kopf_MouseMove(object sender, MouseEventArgs e)
        {
            if (FensterBewegen)
            {
                Location = new Point(Control.MousePosition.X - MausPosition.X, Control.MousePosition.Y - MausPosition.Y);
            }
        }

        private void LBL_Kopf_MouseUp(object sender, MouseEventArgs e)
        {
            FensterBewegen = false;
        }

        #endregion

        /// <summary>
        /// Without any model, the orange error panel covers the form, the settings button is
        /// disabled and only the exit button remains useful. Otherwise the licence is checked once
        /// when licence checking is on.
        /// </summary>
        private void FRM_Volumen_Shown(object sender, EventArgs e)
        {
            if (DGMListe.Count == 0)
            {
                PNL_KeineDGM.BringToFront();
                PNL_KeineDGM.Visible = true;
                BTN_Settings.Enabled = false;
                keineLizenz = true;
            }
            else
            {
                PNL_KeineDGM.Visible = false;
                if (m_LizenzPruefen)
                {
                    // The licence server path and the local licence path are the same choice
                    // repeated in each user action below.
                    if (m_CL_UserConfig.LizenzServer)
                        obmeno.LizenzServer.Model.LizenzServer_Model.Instance.Check_Lizenz(obmeno.LizenzServer.Model.eProgram.VOLU1, System.Reflection.Assembly.GetExecutingAssembly().GetName().Version, Uebersetzung.aktuellesLand.Bribelia);
                    else
                        OBMENOLizenz.Lizenz.LizenzPruefen(OBMENOLizenz.LizenzProdukte.CalteLix, System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(), m_Laendercode);
                }
            }
        }



        /// <summary>
        /// Toggles pick mode for the upper model. If the lower one was also on, its handler runs
        /// and switches it off. Trace: Unten on, Oben clicked → Oben true → BTN_DGMUnten_Click sets
        /// Unten false and raises nothing → DGMOben_Click is raised with sender true.
        /// </summary>
        private void BTN_DGMOben_Click(object sender, EventArgs e)
        {
            if (m_LizenzPruefen)
            {
                if (m_CL_UserConfig.LizenzServer)
                    obmeno.LizenzServer.Model.LizenzServer_Model.Instance.Check_Lizenz(obmeno.LizenzServer.Model.eProgram.VOLU1, System.Reflection.Assembly.GetExecutingAssembly().GetName().Version, Uebersetzung.aktuellesLand.Bribelia);
                else
                    OBMENOLizenz.Lizenz.LizenzPruefen(OBMENOLizenz.LizenzProdukte.CalteLix, System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(), m_Laendercode);
            }
            
            ButtonDGMOben = !ButtonDGMOben;
            BTN_DGMOben.BackColor = ButtonDGMOben ? FarbeButtonAktiv : FarbeButtonInaktiv;
            if (ButtonDGMUnten & ButtonDGMOben)
            {
                BTN_DGMUnten_Click(null, null);

            }
            if (ButtonDGMOben)
            {
                DGMOben_Click((object)ButtonDGMOben, EventArgs.Empty);
            }

        }

        /// <summary>
        /// Mirror of BTN_DGMOben_Click for the lower model; the nested call switches the upper pick
        /// mode off.
        /// </summary>
        private void BTN_DGMUnten_Click(object sender, EventArgs e)
        {
            if (m_LizenzPruefen)
            {
                if (m_CL_UserConfig.LizenzServer)
                    obmeno.LizenzServer.Model.LizenzServer_Model.Instance.Check_Lizenz(obmeno.LizenzServer.Model.eProgram.VOLU1, System.Reflection.Assembly.GetExecutingAssembly().GetName().Version, Uebersetzung.aktuellesLand.Bribelia);
                else
                    OBMENOLizenz.Lizenz.LizenzPruefen(OBMENOLizenz.LizenzProdukte.CalteLix, System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(), m_Laendercode);
            }

            ButtonDGMUnten = !ButtonDGMUnten;
            
            BTN_DGMUnten.BackColor = ButtonDGMUnten ? FarbeButtonAktiv : FarbeButtonInaktiv;
            if (ButtonDGMUnten & ButtonDGMOben)
            {
                BTN_DGMOben_Click(null, null);
            }
            if (ButtonDGMUnten)
            {
                DGMUnten_Click((object)ButtonDGMUnten, EventArgs.Empty);
            }


        }

        /// <summary>
        /// Removes the previous boundary first, so a new drawing pass or a stop never leaves an old
        /// polygon behind. Active is the toggle state after the click and decides the label,
        /// whether the hint panel is shown, and whether start or stop is sent to the host.
        /// </summary>
        private void BTN_Umring_Click(object sender, EventArgs e)
        {
            UmringAusPlanLoeschen();
            BTN_Umring.Text = BTN_Umring.Active ? Uebersetzung.UebersetzeText("TXT_Umring_aus", "Umring beenden") : Uebersetzung.UebersetzeText("TXT_Umring_an", "Umring ziehen");

            PNL_Umring.Visible = BTN_Umring.Active;
            if (BTN_Umring.Active)
            {
                if (m_LizenzPruefen)
                {
                    if (m_CL_UserConfig.LizenzServer)
                        obmeno.LizenzServer.Model.LizenzServer_Model.Instance.Check_Lizenz(obmeno.LizenzServer.Model.eProgram.VOLU1, System.Reflection.Assembly.GetExecutingAssembly().GetName().Version, Uebersetzung.aktuellesLand.Bribelia);
                    else
                        OBMENOLizenz.Lizenz.LizenzPruefen(OBMENOLizenz.LizenzProdukte.CalteLix, System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(), m_Laendercode);
                }
                // Any exception while raising, including when no handler is attached, is ignored.
                try
                {
                    LBL_Umring_Ueberschrift.Text = Uebersetzung.UebersetzeText("TXT_Umring_Hinweis0", "Hinweis");
                    LBL_Umring_Text.Text = Uebersetzung.UebersetzeText("TXT_Umring_Hinweis1", "Der Umring muss innerhalb der verwendeten DGM's liegen" + "\r\n" + "\r\n" + "Er sollte möglichst geschlossen sein.");
                    PNL_Umring.BringToFront();
                    PNL_Umring.Visible = true;
                    Umring_Start_Click(sender, EventArgs.Empty);

                }
                catch (Exception)
                {
                }
                
            }
            else
            {
                try
                {
                    Umring_Stop_Click(sender, EventArgs.Empty);
                }
                catch
                {
                }

            }
            try
            {
                // The host receives the current toggle state as the sender.
                Umring_Click(BTN_Umring.Active, EventArgs.Empty);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Drops the boundary and reloads both models fresh by name from the list selections, so
        /// the next computation covers each whole model. A side without a selection becomes null
        /// and is then built from the other side's outline.
        /// </summary>
        private void BTN_Umring_Loeschen_Click(object sender, EventArgs e)
        {
            UmringAusPlanLoeschen();

            m_OberesDGM = new CL_aldenorDGM_VDRAW(m_clDgmApp, m_Plan);
            m_UnteresDGM = new CL_aldenorDGM_VDRAW(m_clDgmApp, m_Plan);

            if (LST_DGMOben.SelectedIndex != -1)
            {
                m_NameOberesDGM = LST_DGMOben.SelectedItem.ToString();
                m_OberesDGM.Load_TotalgtcDgmByNameFromDrawing(m_NameOberesDGM);
            }
            else
            {
                m_OberesDGM = null;
            }
            if (LST_DGMUnten.SelectedIndex != -1)
            {
                m_NameUnteresDGM = LST_DGMUnten.SelectedItem.ToString();
                m_UnteresDGM.Load_TotalgtcDgmByNameFromDrawing(m_NameUnteresDGM);
            }
            else
            {
                m_UnteresDGM = null;
            }

            m_UmringHandle = null;
            m_UmringPolyLinie3D = null;
            m_UmringVDPolyLine = null;

            // & binds tighter than ||, so this is true exactly when one of the two models is null.
            if (m_OberesDGM != null & m_UnteresDGM == null || m_OberesDGM == null & m_UnteresDGM != null)
            {
                VolumenAusEinemDGM();
            }

            // Equal names mean the same model on both sides (two empty names also match), so the
            // result is zero and no computation runs.
            if (!m_NameUnteresDGM.Equals(m_NameOberesDGM))
            {
                AlleDGMAusblenden();
                // LayerFreeze with true freezes, as in the selection handler where false thaws the
                // newly chosen model, so both selected model layers are frozen too before the
                // computation draws its own layers.
                CL_aldenorVDRAW.LayerFreeze("ALDENOR_DGM_" + m_NameOberesDGM, true, m_Plan);
                CL_aldenorVDRAW.LayerFreeze("ALDENOR_DGM_" + m_NameUnteresDGM, true, m_Plan);
                VolumenBerechnen();
            }
            else
            {
                LBL_Grundflaeche.Text = "0,00";
                LBL_Auftrag.Text = "0,00";
                LBL_Abtrag.Text = "0,00";
            }
            
        }

        /// <summary>
        /// Closes the boundary error panel and re-enables the form.
        /// </summary>
        private void BTN_Umring_Fehler_Click(object sender, EventArgs e)
        {
            PNL_Umring_Fehler.Visible = false;
            this.Enabled = true;
        }

        /// <summary>
        /// Copies the three REB 22 result files (.dat, .lst, .pdf) that the last computation
        /// produced for the upper model. The export panel is enabled only after a successful
        /// computation, which makes sure m_OberesDGM is set.
        /// </summary>
        private void BTN_REB_Click(object sender, EventArgs e)
        {
            if (m_LizenzPruefen)
            {
                if (m_CL_UserConfig.LizenzServer)
                    obmeno.LizenzServer.Model.LizenzServer_Model.Instance.Check_Lizenz(obmeno.LizenzServer.Model.eProgram.VOLU1, System.Reflection.Assembly.GetExecutingAssembly().GetName().Version, Uebersetzung.aktuellesLand.Bribelia);
                else
                    OBMENOLizenz.Lizenz.LizenzPruefen(OBMENOLizenz.LizenzProdukte.CalteLix, System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(), m_Laendercode);
            }
            
            String DateinameKomplett = String.Empty;
            String neuerDateiname = String.Empty;
            Dictionary<string, string> Dateiendungen = new Dictionary<string, string>()
            {
                {".dat",((CL_aldenorDGM)m_OberesDGM).FileName_REB22},
                {".lst",((CL_aldenorDGM)m_OberesDGM).FileName_REB22_Lst},
                {".pdf",((CL_aldenorDGM)m_OberesDGM).FileName_REB22_ResultPDF}
            };

            // Dateinamen abfragen für ein geeignetes Verzeichnis
            SpeichernDateiName = "REB_Dateien.dat";
            if (DateiSpeichern())
            {
                // neuen Dateinamen für Daten zusammenbauen
                neuerDateiname = Path.Combine( SpeichernVerzeichniss, Path.GetFileNameWithoutExtension(SpeichernDateiName));
                // Dateien kopieren
                foreach (var Endung in Dateiendungen)
                {
                    DateinameKomplett = neuerDateiname + Endung.Key;
                    try
                    {
                        File.Copy(Endung.Value, DateinameKomplett, true);
                    }
                    catch (Exception e1)
                    {
                        using (OBMENOMessageBoxen.ObmenoMessageBox InfoBox = new OBMENOMessageBoxen.ObmenoMessageBox(OBMENOMessageBoxen.MsgTitle.FEHLER, OBMENOMessageBoxen.ButLayout.Ok, "Speichern abgelehnt für Zielpfad: " + "\r\n" + DateinameKomplett + "\r\n\r\n" + "Bitte anderen Katalog wählen!" + "\r\n\r\n(Execption: " + e1.Message + ")", new Point(0, 0), new System.Drawing.Size(720, 560)))
                        {
                            if (InfoBox.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            {
                                InfoBox.Dispose();
                            }
                        }
                        // Stops at the first failed copy; files copied before it stay in place.
                        return;
                    }
                }
                MeldungAnzeigen("Dateien gespeichert :" + "\r\n" + SpeichernVerzeichniss);
            }
        }


        /// <summary>
        /// An empty text makes MeldungAnzeigen show its "not available" warning.
        /// </summary>
        private void BTN_Aufmassblatt_Click(object sender, EventArgs e)
        {
            MeldungAnzeigen("");
        }

        /// <summary>
        /// Layer restore and deletions must run before Reset, because Reset sets m_Plan and
        /// m_aktivZurueck to null. Reset itself thaws or freezes the model layers back to their
        /// recorded states.
        /// </summary>
        private void BTN_Ende_Click(object sender, EventArgs e)
        {
            PNL_KeineDGM.Visible = false;
            if (m_aktivZurueck != null)
            {
                m_aktivZurueck.Frozen = false;
                m_Plan.ActiveLayer = m_aktivZurueck;
                m_aktivZurueck = null;
            }
            if (BTN_Umring.Active)
            {
                Umring_Stop_Click?.Invoke(null, EventArgs.Empty);

            }
            if (m_loeschen_alles)
            {
                BerechnungsLayerLoeschen();
                UmringAusPlanLoeschen();
                VolumenLayerLoeschen();
            }
            Reset();
            if (!m_FensterBehalten)
            {
                this.Close();
            }
            else
            {
                FensterClose?.Invoke(sender, e);

            }
        }

        /// <summary>
        /// Opens the grid settings over the whole form. The expand button is hidden meanwhile, and
        /// the width is kept according to its current toggle state.
        /// </summary>
        private void BTN_Settings_Click(object sender, EventArgs e)
        {
            BTN_Expand.Visible = false;
            this.Width = BTN_Expand.Active ? MaxBreite + 12 + 17 : MinBreite + 12 + 17;
            PNL_Raster.Visible = true;
            PNL_Raster.BringToFront();

        }

        /// <summary>
        /// Closes the settings and recomputes with the new grid values. The expand button appears
        /// only when some layer name is wider than 385 pixels.
        /// </summary>
        private void BTN_Raster_OK_Click(object sender, EventArgs e)
        {
            PNL_Raster.Visible = false;
            BTN_Expand.Visible = MaxBreite > MinBreite;
            this.Width = BTN_Expand.Active ? MaxBreite + 12 + 17 : MinBreite + 12 + 17;
            VolumenBerechnen();
        }

        /// <summary>
        /// Closes the settings without recomputing; values typed in stay in the boxes and are read
        /// by the next computation.
        /// </summary>
        private void BTN_Raster_Cancel_Click(object sender, EventArgs e)
        {
            BTN_Expand.Visible = MaxBreite > MinBreite;
            this.Width = BTN_Expand.Active ? MaxBreite + 12 + 17 : MinBreite + 12 + 17;
            PNL_Raster.Visible = false;
        }
        
        /// <summary>
        /// The grid inputs are usable only while the grid toggle is on.
        /// </summary>
        private void BTN_Raster_Click(object sender, EventArgs e)
        {
            GRP_Raster.Enabled = BTN_Raster.Active;
        }

        private void BTN_Auf_Abtrag_Click(object sender, EventArgs e)
        {
            RasterAufAbtrag = !RasterAufAbtrag;
            BTN_Auf_Abtrag.BackColor = RasterAufAbtrag ? FarbeButtonAktiv : FarbeButtonInaktiv;
            
        }

        /// <summary>
        /// On a non-PC device, the keypad edits the box. After the northing step is edited, the
        /// text height follows it as 20 % of the step, rounded to two places: 10 gives 2, 12.5
        /// gives 2.5. Text that does not parse gives 0 for both.
        /// </summary>
        private void TXT_alle_Textboxen_Click(object sender, EventArgs e)
        {
            if (!m_IstEinPC)
            {
                TextBox textbox = (TextBox)sender;
                OBMENOTastatur.TastaturNum.Eingabe(textbox);
                if (textbox.Name.Equals("TXT_Raster_Schrittweite_Hochwert"))
                {
                    Double.TryParse(TXT_Raster_Schrittweite_Hochwert.Text.Replace(',', '.'), NumberStyles.Number, CultureInfo.InvariantCulture, out m_RasterSchrittweite_Hochwert);
                    m_RasterSchriftgroesse = Math.Round( m_RasterSchrittweite_Hochwert * 20.0 / 100.0 , 2);
                    TXT_Raster_Schriftgroesse.Text = m_RasterSchriftgroesse.ToString(CultureInfo.InvariantCulture);
                }
            }
        }
        
        /// <summary>
        /// Draws each entry with a yellow background instead of the system highlight when selected,
        /// by removing the Selected flag and passing yellow as back colour. Each drawn item's text
        /// is written to the log.
        /// </summary>
        private void ListBoxZeichnen(object sender, DrawItemEventArgs e)
        {

            ListBox TEMP = (ListBox)sender;

            // Index is -1 when the list is empty; nothing is drawn then.
            if (e.Index < 0)
                return;
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                
                e = new DrawItemEventArgs(e.Graphics, e.Font, e.Bounds, e.Index, e.State ^ DrawItemState.Selected, e.ForeColor, Color.Yellow);


            e.DrawBackground();
            obmeno.Util.Logger.writeToLogFile(TEMP.Items[e.Index].ToString());
            e.Graphics.DrawString(TEMP.Items[e.Index].ToString(), e.Font, Brushes.Black, e.Bounds, StringFormat.GenericDefault);
            e.DrawFocusRectangle();

        }

        /// <summary>
        /// Rebuilds the freeze record from scratch, measures every layer name for the expanded
        /// width, and refills both lists with the same items in the same order. The shared order is
        /// what lets one list's FindStringExact index be used for the other.
        /// </summary>
        private void ListboxenAktualisieren()
        {
            DictDGMSichtbar = new Dictionary<string, bool>();
            

            m_DGMListe = CL_aldenorDGM_VDRAW.GetDgmsOfDrawing(m_Plan);

            foreach (vdLayer layer in m_Plan.Layers)
            {
                String name = layer.Name;
                if (name.StartsWith("ALDENOR_DGM_"))
                {
                    // Strips the 12-character "ALDENOR_DGM_" prefix: "ALDENOR_DGM_Gelaende"
                    // becomes "Gelaende", which is then compared with the model names.
                    name = name.Substring(12);
                }
                
                LBL_Test.Text = name;
                MaxBreite = Math.Max(MaxBreite, (int)grfx.MeasureString(LBL_Test.Text, LBL_Test.Font).Width);

                // A layer is recorded when its stripped name is a known model or one of the two
                // fixed names; its current Frozen state is what DGMReset restores later.
                if (m_DGMListe.Contains(name) || name == "GalvoNix_DGM1" || name == "GalvoNix_DGM2")
                {
                    DictDGMSichtbar.Add(layer.Name, layer.Frozen);
                    if (Loggen)
                    {
                        obmeno.Util.Logger.writeToLogFile(" : DGM-Add - " + name + "  " + layer.Frozen + "\r\n");
                    }

                }
            }

            LST_DGMOben.Items.Clear();
            LST_DGMUnten.Items.Clear();


            foreach (string DGM in DGMListe)
            {
                LST_DGMOben.Items.Add(DGM);
                LST_DGMUnten.Items.Add(DGM);
            }

            if (Loggen)
            {
                obmeno.Util.Logger.writeToLogFile(" : Suche DGMs Ende  Listboxen");
            }
            BTN_Expand.Visible = MaxBreite > MinBreite;
        }

        /// <summary>
        /// Handles both lists. Choosing an entry loads that model by name and thaws its layer while
        /// the previously chosen model's layer is frozen. An empty selection or the entry already
        /// chosen clears that side. Once both sides are set and differ, the volume is computed.
        /// </summary>
        private void LST_DGMObenUnten_SelectedIndexChanged(object sender, EventArgs e)
        {
            // alle DGM's ausblenden nach der Berechnung
            Boolean ersteWahl = false;
            if (m_LizenzPruefen)
            {
                if (m_CL_UserConfig.LizenzServer)
                    obmeno.LizenzServer.Model.LizenzServer_Model.Instance.Check_Lizenz(obmeno.LizenzServer.Model.eProgram.VOLU1, System.Reflection.Assembly.GetExecutingAssembly().GetName().Version, Uebersetzung.aktuellesLand.Bribelia);
                else
                    OBMENOLizenz.Lizenz.LizenzPruefen(OBMENOLizenz.LizenzProdukte.CalteLix, System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(), m_Laendercode);
            }

            ListBox listbox = (ListBox)sender;
            BTN_Umring.Enabled = true;

            if (listbox.Name.Contains("Oben"))
            {
                if (LST_DGMOben.SelectedIndex == -1 || m_NameOberesDGM == LST_DGMOben.SelectedItem.ToString())
                {
                    // The handler is detached while the selection is cleared, so setting
                    // SelectedIndex to -1 does not run this handler again.
                    LST_DGMOben.SelectedIndexChanged -= LST_DGMObenUnten_SelectedIndexChanged;
                    LST_DGMOben.SelectedIndex = -1;
                    m_NameOberesDGM = string.Empty;
                    m_OberesDGM = null;

                    LST_DGMOben.SelectedIndexChanged += LST_DGMObenUnten_SelectedIndexChanged;

                }
                else
                {
                    // Freezes the previously chosen model's layer before the name is replaced, so
                    // only the new choice is thawed.
                    if (m_Plan != null & !string.IsNullOrEmpty(m_NameOberesDGM))
                    {
                        CL_aldenorVDRAW.LayerFreeze("ALDENOR_DGM_" + m_NameOberesDGM, true, m_Plan);
                    }
                    m_NameOberesDGM = LST_DGMOben.SelectedItem.ToString();
                    m_OberesDGM = new CL_aldenorDGM_VDRAW(m_clDgmApp, m_Plan);
                    m_OberesDGM.Load_TotalgtcDgmByNameFromDrawing(m_NameOberesDGM);
                    if (m_Plan != null)
                    {
                        CL_aldenorVDRAW.LayerFreeze("ALDENOR_DGM_" + m_NameOberesDGM, false, m_Plan);
                        m_Plan.Redraw(true);
                    }
                    ersteWahl = true;
                }
            }
            else
            {

                if (LST_DGMUnten.SelectedIndex == -1 || m_NameUnteresDGM == LST_DGMUnten.SelectedItem.ToString())
                {
                    LST_DGMUnten.SelectedIndexChanged -= LST_DGMObenUnten_SelectedIndexChanged;
                    LST_DGMUnten.SelectedIndex = -1;

                    m_NameUnteresDGM = string.Empty;
                    m_UnteresDGM = null;

                    LST_DGMUnten.SelectedIndexChanged += LST_DGMObenUnten_SelectedIndexChanged;

                }
                else
                {
                    if (m_Plan != null & !string.IsNullOrEmpty(m_NameUnteresDGM))
                    {
                        CL_aldenorVDRAW.LayerFreeze("ALDENOR_DGM_" + m_NameUnteresDGM, true, m_Plan);
                    }
                    m_NameUnteresDGM = LST_DGMUnten.SelectedItem.ToString();
                    m_UnteresDGM = new CL_aldenorDGM_VDRAW(m_clDgmApp, m_Plan);
                    m_UnteresDGM.Load_TotalgtcDgmByNameFromDrawing(m_NameUnteresDGM);
                    if (m_Plan != null)
                    {
                        CL_aldenorVDRAW.LayerFreeze("ALDENOR_DGM_" + m_NameUnteresDGM, false, m_Plan);
                        m_Plan.Redraw(true);
                    }
                    ersteWahl = true;

                }
            }

            // Selection state wins over the stored objects: a list without a selection always
            // means no model on that side.
            if (LST_DGMOben.SelectedIndex == -1)
            {
                m_OberesDGM = null;
            }
            if (LST_DGMUnten.SelectedIndex == -1)
            {
                m_UnteresDGM = null;
            }




            // Exactly one side set: the other side is built from its outline, so both are non-null
            // for the check below.
            if (m_OberesDGM != null & m_UnteresDGM == null || m_OberesDGM == null & m_UnteresDGM != null)
            {
                VolumenAusEinemDGM();
            }


            if (m_UnteresDGM == null | m_OberesDGM == null)
            {
                return;
            }
            else
            {
                if (!m_NameUnteresDGM.Equals(m_NameOberesDGM))
                {
                    AlleDGMAusblenden();
                    CL_aldenorVDRAW.LayerFreeze("ALDENOR_DGM_" + m_NameOberesDGM, true, m_Plan);
                    CL_aldenorVDRAW.LayerFreeze("ALDENOR_DGM_" + m_NameUnteresDGM, true, m_Plan);
                    VolumenBerechnen();
                }
                else
                {
                    LBL_Grundflaeche.Text = "0,00";
                    LBL_Auftrag.Text = "0,00";
                    LBL_Abtrag.Text = "0,00";
                }
                return;
            }
        }
        
        /// <summary>
        /// Both radio buttons share this handler, and reading one of them covers both.
        /// </summary>
        private void RDB_loeschen_alle_CheckedChanged(object sender, EventArgs e)
        {
            m_loeschen_alles = RDB_loeschen_alles.Checked;
        }

        /// <summary>
        /// Deletes the previous result layers first, so repeated runs do not pile up layers. It
        /// computes only when both models are set, and each return path stops the splash screen
        /// started at the form's centre.
        /// </summary>
        private void VolumenBerechnen()
        {
            SplashScreenClientLib.SplashScreenClient.Start(new Point(Location.X + this.Width / 2, Location.Y + this.Height / 2));
            BerechnungsLayerLoeschen();
            
            if (m_OberesDGM != null & m_UnteresDGM != null)
            {
                if (m_UmringPolyLinie3D != null)
                {
                    // The boundary is always treated as closed, even if it was drawn open; a
                    // vertex outside either model aborts the computation.
                    m_UmringPolyLinie3D.Closed = true;
                    if (!UmringInnerhalbDGM())
                    {
                        SplashScreenClientLib.SplashScreenClient.Stop();
                        return;
                    }
                }

                // The grid is always passed to the computation; the toggle only decides whether it
                // is drawn.
                m_ParamMassen.m_bDrawAufAbtrag = m_RasterAufAbtrag;
                m_ParamMassen.m_bDrawRaster = BTN_Raster.Active;
                m_ParamMassen.m_bMitRaster = true;

                m_ParamMassen.m_dTextHoehe = m_RasterSchriftgroesse;
                m_ParamMassen.m_bCreateREB22 = true;

                // Double.TryParse writes 0 into the field when the text does not parse. Step_RX
                // then keeps its previous value, but DefineDefaultGrid below receives the field,
                // which is now 0. A comma is read as the decimal point, so "10,5" reads as 10.5.
                if (Double.TryParse(TXT_Raster_Schrittweite_Rechtswert.Text.Replace(',', '.'), NumberStyles.Number, CultureInfo.InvariantCulture, out m_RasterSchrittweite_Rechtswert))
                {
                    m_ParamMassen.m_clGridNet.Step_RX = m_RasterSchrittweite_Rechtswert;
                }
                if (Double.TryParse(TXT_Raster_Schrittweite_Hochwert.Text.Replace(',', '.'), NumberStyles.Number, CultureInfo.InvariantCulture, out m_RasterSchrittweite_Hochwert))
                {
                    m_ParamMassen.m_clGridNet.Step_HY = m_RasterSchrittweite_Hochwert;
                }
                if (Double.TryParse(TXT_Raster_Schriftgroesse.Text.Replace(',', '.'), NumberStyles.Number, CultureInfo.InvariantCulture, out m_RasterSchriftgroesse))
                {
                    m_ParamMassen.m_dTextHoehe = m_RasterSchriftgroesse;
                }

                m_UnteresDGM.Prepare_Massenberechnung(m_OberesDGM, m_UmringPolyLinie3D, m_ParamMassen, false);
                m_ParamMassen.DefineDefaultGrid(m_UnteresDGM, m_RasterSchrittweite_Rechtswert, m_RasterSchrittweite_Hochwert);
                // Alpha blending of the shared application object is forced to 100 during the
                // computation and then restored to the saved value.
                Byte alpha = m_OberesDGM.Application.m_sDgmAlphaBlending;
                m_OberesDGM.Application.m_sDgmAlphaBlending = 100;
                m_UnteresDGM.Action_MassenberechnungEX(m_OberesDGM, m_ParamMassen, out m_Auftrag, out m_Abtrag, out m_FlaecheAuftrag, out m_FlaecheAbtrag);
                m_OberesDGM.Application.m_sDgmAlphaBlending = alpha;

                // Example: a fill area of 120.5 and a cut area of 79.5 give a base area of 200.00.
                m_Grundflaeche = m_FlaecheAuftrag + m_FlaecheAbtrag;

                // Invariant culture gives a decimal point: the area has two decimals ("200.00"),
                // the volumes three ("12.345").
                LBL_Grundflaeche.Text = string.Format(CultureInfo.InvariantCulture.NumberFormat, "{0:0.00}", m_Grundflaeche);
                LBL_Auftrag.Text = string.Format(CultureInfo.InvariantCulture.NumberFormat, "{0:0.000}", m_Auftrag);
                LBL_Abtrag.Text = string.Format(CultureInfo.InvariantCulture.NumberFormat, "{0:0.000}", m_Abtrag);
                if (m_Plan != null & (BTN_Raster.Active | m_RasterAufAbtrag))
                {
                    m_Plan.Redraw(true);
                }
                PNL_Export_Button.Enabled = true;

                // The names of the result layers are kept so BerechnungsLayerLoeschen and BTN_Ende
                // can delete them later.
                m_UnteresDGM.CreateLayerNamen_Massenberechnung(m_OberesDGM, out LoeschenLayer1, out LoeschenLayer2);
                SplashScreenClientLib.SplashScreenClient.Stop();
            }
            else
            {
                SplashScreenClientLib.SplashScreenClient.Stop();
            }
        }

        private void AlleLayerAusblenden()
        {

        }

        /// <summary>
        /// Deletes the layers of all models loaded from files, then redraws if a drawing is
        /// present.
        /// </summary>
        private void VolumenLayerLoeschen()
        {
            foreach (string layer in LoescheDGMNamen)
            {
                CL_aldenorVDRAW.DeleteLayer(layer, m_Plan);
            }
            if (m_Plan != null)
            {
                m_Plan.Redraw(true);
            }
        }

        /// <summary>
        /// Deletes the layers of the last result and, once a model has been built from an outline,
        /// the "tempEinDGM" layer. The names stay set, so a later call deletes by the same names
        /// again. It expects m_Plan to be set.
        /// </summary>
        private void BerechnungsLayerLoeschen()
        {
            if (LoeschenLayer1 != null)
            {
                CL_aldenorVDRAW.DeleteLayer(LoeschenLayer1, m_Plan);
            }
            if (LoeschenLayer2 != null)
            {
                CL_aldenorVDRAW.DeleteLayer(LoeschenLayer2, m_Plan);
            }
            if (nurEinDGM)
            {
                CL_aldenorVDRAW.DeleteLayer("tempEinDGM", m_Plan);
            }
            m_Plan.Redraw(true);
        }

        /// <summary>
        /// Opens the save dialog in the drawing's folder when the drawing has a file name, and
        /// otherwise in the last used folder. On OK, the chosen name and folder are stored and true
        /// is returned; on cancel, nothing changes and false is returned.
        /// </summary>
        private Boolean DateiSpeichern()
        {
            Boolean gespeichert = false;

            if (!String.IsNullOrEmpty(m_Plan.FileName))
            {
                SpeichernVerzeichniss = Path.GetDirectoryName(m_Plan.FileName);
            }

            OBMENO_Explorer_WPF.Transfer WPF_Explorer = new OBMENO_Explorer_WPF.Transfer();

            var interop = new System.Windows.Interop.WindowInteropHelper(WPF_Explorer);
            // Makes the form the owner of the WPF dialog window.
            interop.Owner = this.Handle;


            WPF_Explorer.PC = m_IstEinPC;
            WPF_Explorer.InitialDirectory = SpeichernVerzeichniss;
            WPF_Explorer.FileName = SpeichernDateiName;
            WPF_Explorer.LoadSave = OBMENO_Explorer_WPF.DialogType.Save;
            
            if (WPF_Explorer.ShowDialog() == true)
            {
                gespeichert = true;
                SpeichernDateiName = WPF_Explorer.FileName;
                SpeichernVerzeichniss = WPF_Explorer.FileDirectory;
            }
            return gespeichert;
        }

        
        /// <summary>
        /// Renders the active layout to a 400 x 600 bitmap over the grid extent, enlarged on each
        /// side by a fifth of the two margin values, and saves it under a fixed name in a fixed
        /// folder. The old file is deleted first, and the folder is created when it is missing.
        /// </summary>
        private void GrafikErzeugen()
        {
            // Grafik abspeichern
            Int32 Q, R;
            Q = 400;
            R = 600;
            System.Drawing.Image bitmap = null;
            String DateinameKomplett = "";

            m_Plan.Document.ActiveLayOut.Render.Width = Q;
            m_Plan.Document.ActiveLayOut.Render.Height = R;
            Box pRec = new Box();
            double puffer = m_Plan.Document.ActiveLayOut.Render.PixelSize * (m_ParamMassen.m_clGridNet.Point_TopRight.X - m_ParamMassen.m_clGridNet.Point_BottomLeft.X);
            double puffer2 = m_ParamMassen.m_clGridNet.Point_TopRight.Y - m_ParamMassen.m_clGridNet.Point_BottomLeft.Y;

            pRec.AddPoint(TransformPoint3DToGPoint(m_ParamMassen.m_clGridNet.Point_BottomLeft) - new gPoint(puffer / 5.0, puffer2 / 5.0));
            pRec.AddPoint(TransformPoint3DToGPoint(m_ParamMassen.m_clGridNet.Point_TopRight) + new gPoint(puffer / 5.0, puffer2 / 5.0));

            bitmap = new Bitmap(Q, R);
            Graphics grfx1;
            grfx1 = Graphics.FromImage(bitmap);
            {
                m_Plan.Document.ActiveLayOut.RenderToGraphics(grfx1, pRec, m_Plan.Document.ActiveLayOut.Render.Width, m_Plan.Document.ActiveLayOut.Render.Height);
            }
            grfx1.Dispose();

            if (!System.IO.Directory.Exists("C:\\obmeno-pilot-data\\OBMENO-Volumen"))
            {
                System.IO.Directory.CreateDirectory("C:\\obmeno-pilot-data\\OBMENO-Volumen");
            }

            DateinameKomplett = "C:\\obmeno-pilot-data\\OBMENO-Volumen\\tempGrafik" + ".jpg";
            System.IO.File.Delete(DateinameKomplett);
            bitmap.Save(DateinameKomplett);
        }
    

        /// <summary>
        /// Copies X, Y and Z into the VectorDraw point type.
        /// </summary>
        private gPoint TransformPoint3DToGPoint(aldenor.GEO.Point3D Punkt)
        {
            gPoint neuerPunkt = new gPoint(Punkt.X, Punkt.Y, Punkt.Z);
            return neuerPunkt;
        }

        /// <summary>
        /// An empty text turns into a "not available" warning with a cancel button; any other text
        /// is shown as information with an OK button.
        /// </summary>
        private void MeldungAnzeigen(String Meldungstext)
        {
            OBMENOMessageBoxen.MsgTitle Titel = OBMENOMessageBoxen.MsgTitle.INFO;
            OBMENOMessageBoxen.ButLayout Layout = OBMENOMessageBoxen.ButLayout.Ok;

            if (Meldungstext == String.Empty)
            {
                Meldungstext = "Funktion noch nicht verfügbar";
                Titel = OBMENOMessageBoxen.MsgTitle.WARNUNG;
                Layout = OBMENOMessageBoxen.ButLayout.Cancel;
            }
            using (OBMENOMessageBoxen.ObmenoMessageBox InfoBox = new OBMENOMessageBoxen.ObmenoMessageBox(Titel, Layout, Meldungstext, new Point(0, 0), new System.Drawing.Size(0, 0)))
            {
                InfoBox.ShowDialog();
                InfoBox.Dispose();
            }
        }

        /// <summary>
        /// Every vertex must get an interpolated height on both models; the first one that fails
        /// shows the error panel and returns false. With either model missing, no vertex is checked
        /// and the result is true.
        /// </summary>
        private Boolean UmringInnerhalbDGM()
        {
            Boolean RetVal = false;

            if (m_UmringPolyLinie3D == null || m_UmringPolyLinie3D.Count == 0)
            {
                FehlerUmring();
                return false;
            }

            if (m_UnteresDGM != null & m_OberesDGM != null)
            {
                Int32 UTDreiEcke = -1;
                foreach (Point3D Punkt in m_UmringPolyLinie3D)
                {
                    // The reference index is reset to -1 before each lookup, so no value from the
                    // previous vertex or model is passed on.
                    UTDreiEcke = -1;
                    if (!m_UnteresDGM.InterpolPktHoehe(Punkt, ref UTDreiEcke))
                    {
                        FehlerUmring();
                        return false;
                    }
                    UTDreiEcke = -1;
                    if (!m_OberesDGM.InterpolPktHoehe(Punkt, ref UTDreiEcke))
                    {
                        FehlerUmring();
                        return false;
                    }
                }
            }
            RetVal = true;
            // Success enables the "delete boundary" button; a failure leaves it as it was.
            BTN_Umring_Loeschen.Enabled = RetVal;
            return RetVal;
        }

        /// <summary>
        /// Brings the orange boundary error panel in front of all other controls.
        /// </summary>
        private void FehlerUmring()
        {
            PNL_Umring_Fehler.BringToFront();
            PNL_Umring_Fehler.Visible = true;
        }

        /// <summary>
        /// When the form deletes the boundary itself, a stored handle takes precedence and is
        /// resolved again in the drawing. The found polyline is marked deleted, and all three
        /// boundary fields are cleared. Otherwise the host's handler is asked, and its exceptions
        /// are ignored.
        /// </summary>
        private void UmringAusPlanLoeschen()
        {
            if (m_UmringLoeschen)
            {

                if (m_UmringVDPolyLine != null || m_UmringHandle != null)
                {
                    if (m_UmringHandle != null)
                    {
                        m_UmringVDPolyLine = (vdPolyline)m_Plan.FindFromHandle(m_UmringHandle, typeof(vdPolyline));
                    }
                    if (m_UmringVDPolyLine != null)
                    {
                        m_UmringVDPolyLine.Deleted = true;
                        m_UmringPolyLinie3D = null;
                        m_UmringVDPolyLine = null;
                        m_UmringHandle = null;
                    }
                }
            }
            else
            {
                try
                {
                    Umring_Loeschen_Click(null, EventArgs.Empty);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Shows the help panel in front of all other controls.
        /// </summary>
        private void PIC_Help_Click(object sender, EventArgs e)
        {
            PNL_Hilfe.BringToFront();
            PNL_Hilfe.Visible = true;
        }

        private void BTN_HilfeOK_Click(object sender, EventArgs e)
        {
            PNL_Hilfe.Visible = false;
        }

        /// <summary>
        /// Opens the PDF help modally with the same translator, so it uses the current language.
        /// </summary>
        private void BTN_HilfePDF_Click(object sender, EventArgs e)
        {
            FRM_Hilfe_PDF pdf = new FRM_Hilfe_PDF(Uebersetzung);
            pdf.ShowDialog();
        }
        /// <summary>
        /// Resets the translator's resource name and stream on each call, then translates each
        /// listed control. It runs from the constructors and whenever the country code changes.
        /// </summary>
        private void SpracheUmsetzen()
        {
            Uebersetzung.DLLName = "Volumen";
            Uebersetzung.ResourceStream = new MemoryStream(CalteLix.Properties.Resources.garviLor_Resources_Volumen);

            Uebersetzung.UebersetzeObjekt(BTN_Aufmassblatt);
            Uebersetzung.UebersetzeObjekt(BTN_DGMOben);
            Uebersetzung.UebersetzeObjekt(BTN_DGMUnten);
            Uebersetzung.UebersetzeObjekt(BTN_Umring);
            Uebersetzung.UebersetzeObjekt(BTN_Umring_Loeschen);
            Uebersetzung.UebersetzeObjekt(BTN_Auf_Abtrag);
            Uebersetzung.UebersetzeObjekt(BTN_Raster);
            Uebersetzung.UebersetzeObjekt(GRP_Loeschen);
            Uebersetzung.UebersetzeObjekt(GRP_Raster);
            Uebersetzung.UebersetzeObjekt(LBL_ERR_Umring_Oben);
            Uebersetzung.UebersetzeObjekt(LBL_ERR_Umring_Text);
            Uebersetzung.UebersetzeObjekt(LBL_ERR_DGM_Oben);
            Uebersetzung.UebersetzeObjekt(LBL_ERR_DGM_Text);
            Uebersetzung.UebersetzeObjekt(LBL_HLP_Oben);
            Uebersetzung.UebersetzeObjekt(LBL_HLP_Text);
            Uebersetzung.UebersetzeObjekt(LBL_Kopf);
            Uebersetzung.UebersetzeObjekt(LBL_Schriftgroesse);
            Uebersetzung.UebersetzeObjekt(LBL_Schrittweite_Hochwert);
            Uebersetzung.UebersetzeObjekt(LBL_Schrittweite_Rechtswert);
            Uebersetzung.UebersetzeObjekt(LBL_TXT_Abtrag);
            Uebersetzung.UebersetzeObjekt(LBL_TXT_Auftrag);
            Uebersetzung.UebersetzeObjekt(LBL_TXT_Grundflaeche);
            Uebersetzung.UebersetzeObjekt(RDB_loeschen_alles);
            Uebersetzung.UebersetzeObjekt(RDB_loeschen_nichts);

            Uebersetzung.UebersetzeObjekt(LBL_DGMOben);
            Uebersetzung.UebersetzeObjekt(LBL_DGMUnten);


        }

        /// <summary>
        /// Builds the missing side from the outline of the other model and gives it the name
        /// "tempEinDGM". Callers run it only when exactly one side is null.
        /// </summary>
        private void VolumenAusEinemDGM()
        {
            if (m_UnteresDGM == null)
            {
                m_UnteresDGM = DGMAusRandlinie_Umring(m_OberesDGM);
                m_NameUnteresDGM = m_NameUmringDGM;
            }
            if (m_OberesDGM == null)
            {
                m_OberesDGM = DGMAusRandlinie_Umring(m_UnteresDGM);
                m_NameOberesDGM = m_NameUmringDGM;
            }
            
        }

        /// <summary>
        /// Takes the outline of all points of the given model, builds a new model from it on a
        /// fresh application object, removes duplicate points, triangulates it and draws it on the
        /// "tempEinDGM" layer.
        /// </summary>
        private CL_aldenorDGM_VDRAW DGMAusRandlinie_Umring(CL_aldenorDGM_VDRAW einDGM)
        {
            nurEinDGM = true;


            gPoints pGPs = new gPoints();
            gPoints puGPs = new gPoints();

            foreach (CL_aldenorDGM_Punkt pPkt in einDGM.Punkte.m_alPunkte)
            {
                puGPs.Add(CL_aldenorVDRAW.New_gPoint(pPkt.Koordinaten));
            }


            pGPs = puGPs.GetOutlineBoundary();

            CL_aldenorDGM_App DGMApp = new CL_aldenorDGM_App();
            CL_aldenorDGM_VDRAW myDGM = new CL_aldenorDGM_VDRAW(DGMApp, m_Plan);

            int pktIndex = -1;
            List<string> pktNrn = new List<string>();
            List<string> pktNrfin = new List<string>();
            int pktIndexEnd = -1;
            m_NameUmringDGM = "tempEinDGM";

            // The last outline point is left out.
            for (int i = 0; i < pGPs.Count - 1; i++)
            {
                myDGM.Punkte.AddNewPunkt(CL_aldenorVDRAW.New_Point3D(pGPs[i]), null, out pktIndex);
            }

            var DPFertig = myDGM.DelDoppeltePunkte();

            myDGM.FileName_Pkt = m_NameUmringDGM;
            if (pktNrn.Count != 0)
            {
                if (!pktNrn[0].Equals(pktNrn[pktNrn.Count - 1]))
                {
                    pktNrn.Add(myDGM.Punkte[pktIndexEnd].PunktNr);
                }
                myDGM.LadeRandPolygoneVektor(pktNrn, false);

            }
            var PolyFertig = myDGM.DoTriangulation(true);
            myDGM.DrawAsPNetz(7, m_NameUmringDGM);
            return myDGM;
        }

        /// <summary>
        /// Runs the licence check once more on closing when checking is enabled.
        /// </summary>
        private void FRM_Volumen_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_LizenzPruefen)
            {
                if (m_CL_UserConfig.LizenzServer)
                    obmeno.LizenzServer.Model.LizenzServer_Model.Instance.Check_Lizenz(obmeno.LizenzServer.Model.eProgram.VOLU1, System.Reflection.Assembly.GetExecutingAssembly().GetName().Version, Uebersetzung.aktuellesLand.Bribelia);
                else
                    OBMENOLizenz.Lizenz.LizenzPruefen(OBMENOLizenz.LizenzProdukte.CalteLix, System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(), m_Laendercode);
            }
        }

        /// <summary>
        /// Example: InsUnits Meters shows "m", Feet shows "ft". The label is cleared first, so with
        /// no drawing or an unknown unit it stays empty.
        /// </summary>
        private void EinheitAnzeigen()
        {
            LBL_Einheit.Text = "";
            if (m_Plan != null)
            {
                if (Einheiten.ContainsKey(m_Plan.InsUnits.ToString()))
                {
                    LBL_Einheit.Text = Einheiten[m_Plan.InsUnits.ToString()];
                    LBL_m1.Text = Einheiten[m_Plan.InsUnits.ToString()];
                    LBL_m2.Text = Einheiten[m_Plan.InsUnits.ToString()];
                }
            }
        }

        /// <summary>
        /// Switches between the expanded width (widest name + 29) and the collapsed width (385 + 29
        /// = 414).
        /// </summary>
        private void BTN_Expand_Click(object sender, EventArgs e)
        {
            this.Width = BTN_Expand.Active ? MaxBreite + 12 + 17 : MinBreite + 12 + 17;
        }
    }
}
