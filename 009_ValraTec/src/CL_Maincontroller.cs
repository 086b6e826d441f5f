/*
 * Holds the shared working state of the pit workflow in one lazily created instance reached
 * through Maincontroller.Daten. That state covers drawing documents, captured and bottom points,
 * the pit, working-space and slope-top lines, terrain models, names, storage paths and progress
 * flags. Nearly every member is a plain field with a pass-through property, so only a few setters
 * and getters hold logic. Assigning AufnahmeArt derives the input mode, point limit and label from
 * the current Grubenart, Hoehenbezug is copied into the saved pit object, and assigning Baustelle
 * or Gewerk rebuilds the storage folder. Reset drops the instance, so the next Daten read starts
 * again from the field defaults.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using obmeno.PaL;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdPrimaries;
using aldenor.GEO;
using aldenor.DGM_VD;
using obmeno.Util;

namespace ValraTec
{
    /// <summary>
    /// Every field is internal and also exposed through a property, so code in the assembly can
    /// bypass the setters. Only the AufnahmeArt, Hoehenbezug, Baustelle, Gewerk and Uebersetzung
    /// setters do more than store a value, and writing their fields directly skips that extra work.
    /// </summary>
    class Maincontroller
    {
        /// <summary>Pit shape as stored in Grubenart.</summary>
        public enum eGrubenart { Kreis = 0 }
        /// <summary>Capture mode as stored in AufnahmeArt (keine: none chosen yet).</summary>
        public enum PunkteAufnahmeEingabeWeise { keine = 0 }
        /// <summary>
        /// Backing store for the single instance handed out by Daten; it is null until the first
        /// read and becomes null again after Reset.
        /// </summary>
        internal static Maincontroller m_Daten;


        /// <summary>
        /// Two drawing documents, exposed as Plan for the left one and PlanRechts for the right
        /// one; both stay null until assigned.
        /// </summary>
        internal vdDocument m_PlanLinks;
        internal vdDocument m_PlanRechts;

        public string PDFDatei { get; set; }

        /// <summary>
        /// Field initializers run once per instance. Each new instance that Daten builds after
        /// Reset therefore deserializes the configuration again and starts with a fresh translation
        /// form and empty collections.
        /// </summary>
        internal CL_UserConfig UserConfig = CL_UserConfig.DeserializeXML("");
        internal Baugrube_neu m_gespeicherteBaugrube = new Baugrube_neu();
        /// <summary>
        /// Nullable so that an unset reference height can be told apart from a height of zero; the
        /// value reaches m_gespeicherteBaugrube only through the Hoehenbezug setter.
        /// </summary>
        internal double? m_Hoehenbezug = null;
        internal double m_Sohlenhoehe = 0;
        /// <summary>
        /// Kept separately from m_alleWinkel, and nothing in this class converts one into the
        /// other, so updating one leaves the other as it was.
        /// </summary>
        internal double m_alleWinkelRad = 0;
        internal Werte m_alleWinkel = new Werte(0, 0);
        internal double m_alleArbeitsraeume = 0;
        /// <summary>
        /// The list setters below swap the whole reference, so code that kept an earlier list keeps
        /// editing that old list, not the one now stored here.
        /// </summary>
        internal List<CL_obmenoPoint> m_PunkteAufnahme = new List<CL_obmenoPoint>();
        internal List<CL_obmenoPoint> m_PunkteUnten = new List<CL_obmenoPoint>();
        internal List<CL_obmenoPoint> m_PunkteEbene = new List<CL_obmenoPoint>();
        /// <summary>
        /// Keys are matched with CL_obmenoPoint's own equality. Unless that type overrides Equals
        /// and GetHashCode, two points with equal coordinates are separate keys.
        /// </summary>
        internal Dictionary<CL_obmenoPoint, bool> m_Sohlenpunkte = new Dictionary<CL_obmenoPoint, bool>();
        internal List<PolyLine3D> m_SohlenLinien = new List<PolyLine3D>();
        internal QuickList<Auswahlpunkte> m_Auswahlpunkte = new QuickList<Auswahlpunkte>();
        internal double m_Humusstaerke = 0;
        internal int m_BoeschungEinheit = 1;
        internal bool m_PunktAufnahme = false;
        internal bool m_SohlenAufnahme = false;

        /// <summary>
        /// Clears only the static reference. Objects already holding the old instance keep using
        /// it, while the next Daten read builds a new one with every field back at its initializer
        /// value.
        /// </summary>
        public static void Reset()
        {
            m_Daten = null;
        }
        
        /// <summary>
        /// Creates the instance on the first read and returns that same instance on every later
        /// read until Reset.
        /// </summary>
        public static Maincontroller Daten
        {
            get
            {
                if (m_Daten == null)
                {
                    m_Daten = new Maincontroller();

                }
                return m_Daten;
            }
        }

        public Baugrube_neu gespeicherteBaugrube
        {
            get { return m_gespeicherteBaugrube; }
            set { m_gespeicherteBaugrube = value; }
        }

        /// <summary>
        /// Keeps two copies in step: the field here and the one on the saved pit object. If
        /// gespeicherteBaugrube is replaced later, the new object gets the value only on the next
        /// assignment here, and a null saved pit makes this setter throw.
        /// </summary>
        public double? Hoehenbezug
        {
            get { return m_Hoehenbezug; }
            set 
            { 
                m_Hoehenbezug = value;
                m_gespeicherteBaugrube.Hoehenbezug = m_Hoehenbezug;
            }
        }

        public List<CL_obmenoPoint> PunkteAufnahme
        {
            get { return m_PunkteAufnahme; }
            set { m_PunkteAufnahme = value; }
        }

        public List<CL_obmenoPoint> PunkteUnten
        {
            get { return m_PunkteUnten; }
            set { m_PunkteUnten = value; }
        }

        public List<CL_obmenoPoint> PunkteEbene
        {
            get { return m_PunkteEbene; }
            set { m_PunkteEbene = value; }
        }

        public Dictionary<CL_obmenoPoint, bool> Sohlenpunkte
        {
            get { return m_Sohlenpunkte; }
            set { m_Sohlenpunkte = value; }
        }

        public List<PolyLine3D> SohlenLinien
        {
            get { return m_SohlenLinien; }
            set { m_SohlenLinien = value; }
        }

        public double Sohlenhoehe
        {
            get { return m_Sohlenhoehe; }
            set { m_Sohlenhoehe = value; }
        }

        public double Humusstaerke
        {
            get { return m_Humusstaerke; }
            set { m_Humusstaerke = value; }
        }

        public Werte alleWinkel
        {
            get { return m_alleWinkel; }
            set { m_alleWinkel = value; }
        }

        public double alleWinkelRad
        {
            get { return m_alleWinkelRad; }
            set { m_alleWinkelRad = value; }
        }

        public double alleArbeitsraeume
        {
            get { return m_alleArbeitsraeume; }
            set { m_alleArbeitsraeume = value; }
        }

        public int BoeschungEinheit
        {
            get { return m_BoeschungEinheit; }
            set { m_BoeschungEinheit = value; }
        }

        public bool PunktAufnahme
        {
            get { return m_PunktAufnahme; }
            set { m_PunktAufnahme = value; }
        }

        public bool SohlenAufnahme
        {
            get { return m_SohlenAufnahme; }
            set { m_SohlenAufnahme = value; }
        }

        /// <summary>
        /// Stores the raw number without recomputing the capture settings. Set Grubenart before
        /// AufnahmeArt, because the AufnahmeArt setter reads the pit kind at the moment it runs.
        /// </summary>
        public int Grubenart
        {
            get { return m_Grubenart; }
            set { m_Grubenart = value; }
        }

        /// <summary>
        /// The start values 2 and 1 never pass through the AufnahmeArt setter, yet the initial
        /// m_AufnahmeEingabe, m_AufnahmeMaxPunkte and m_AufnahmeBeschriftung equal what case 2 of
        /// that setter would assign.
        /// </summary>
        internal int m_Grubenart = 2;
        internal int m_AufnahmeArt = 1;
        /// <summary>
        /// Derives three dependent settings from the pair (Grubenart, AufnahmeArt): whether a value
        /// must be typed in, how many points may be captured, and the label for the typed value.
        /// Example: Grubenart 1 with AufnahmeArt 2 gives input on, a limit of 3 points and the
        /// label T.
        /// </summary>
        public int AufnahmeArt
        {
            get { return m_AufnahmeArt; }
            set 
            { 
                m_AufnahmeArt = value;
                // Combinations not listed leave all three derived values as they were, so an
                // earlier limit can remain. Examples are Grubenart 0 with AufnahmeArt 5, or any
                // Grubenart above 2.
                switch (m_Grubenart)
                {
                    case 0:
                        switch (m_AufnahmeArt)
                        {
                            case 1:
                                m_AufnahmeEingabe = false;
                                m_AufnahmeMaxPunkte = 2;
                                m_AufnahmeBeschriftung = "";
                                break;
                            case 2:
                                m_AufnahmeEingabe = true;
                                m_AufnahmeMaxPunkte = 1;
                                m_AufnahmeBeschriftung = "R";
                                break;
                            case 3:
                                m_AufnahmeEingabe = true;
                                m_AufnahmeMaxPunkte = 2;
                                m_AufnahmeBeschriftung = "R";
                                break;
                            case 4:
                                m_AufnahmeEingabe = false;
                                m_AufnahmeMaxPunkte = 3;
                                m_AufnahmeBeschriftung = "";
                                break;
                        }

                        break;
                    case 1:
                        switch (m_AufnahmeArt)
                        {
                            case 1:
                                m_AufnahmeEingabe = false;
                                m_AufnahmeMaxPunkte = 4;
                                m_AufnahmeBeschriftung = "";
                                break;
                            case 2:
                                m_AufnahmeEingabe = true;
                                m_AufnahmeMaxPunkte = 3;
                                m_AufnahmeBeschriftung = "T";
                                break;
                            case 3:
                                m_AufnahmeEingabe = false;
                                m_AufnahmeMaxPunkte = 3;
                                m_AufnahmeBeschriftung = "";
                                break;
                        }

                        break;
                    // For Grubenart 2 the capture kind is ignored: input stays off, the label is
                    // cleared, and the limit returns to the field's start value whatever
                    // AufnahmeArt holds.
                    case 2:
                        m_AufnahmeEingabe = false;
                        m_AufnahmeMaxPunkte = 99999;
                        m_AufnahmeBeschriftung = "";
                        break;

                }
            }
        }

        internal bool m_Guide = false;
        public bool Guide
        {
            get { return m_Guide; }
            set { m_Guide = value; }
        }

        /// <summary>
        /// The start value is overwritten on each read of UhrzeigerSinn, so it carries no meaning
        /// before the first read.
        /// </summary>
        internal bool m_UhrzeigerSinn = true;
        public bool UhrzeigerSinn
        {
            // Reads the pit line of the shared instance through Daten, not of this object. Calling
            // it on another instance, or before any instance exists, therefore still uses, and may
            // create, the singleton. A negative Area gives true; zero or a positive Area gives
            // false.
            get 
            {   m_UhrzeigerSinn = false;
                if (Daten.GrubePolyLinie.Area < 0)
                {
                    m_UhrzeigerSinn = true;
                }
                return m_UhrzeigerSinn; 
            }
        }

        /// <summary>
        /// Read-only from outside; within this class only the AufnahmeArt setter changes it.
        /// </summary>
        internal bool m_AufnahmeEingabe = false;
        public bool  AufnahmeEingabe
        {
            get { return m_AufnahmeEingabe; }
        }

        /// <summary>
        /// Unlike the other two derived values, this one has a public setter. A limit set directly
        /// is overwritten on the next AufnahmeArt assignment whenever that assignment hits a listed
        /// case.
        /// </summary>
        internal int m_AufnahmeMaxPunkte = 99999;
        public int AufnahmeMaxPunkte
        {
            get { return m_AufnahmeMaxPunkte; }
            set { m_AufnahmeMaxPunkte = value; }
        }

        internal string m_AufnahmeBeschriftung = "";
        public string AufnahmeBeschriftung
        {
            get { return m_AufnahmeBeschriftung; }
        }

        internal double m_EingabeWert = 0;
        public double EingabeWert
        {
            get { return m_EingabeWert; }
            set { m_EingabeWert = value; }
        }

        internal Point m_BildschirmPosition;
        public Point BildschirmPosition
        {
            get { return m_BildschirmPosition; }
            set { m_BildschirmPosition = value; }
        }

        /// <summary>
        /// The pit outline whose Area sign decides UhrzeigerSinn; the _VD property below is a
        /// separate drawing object, and nothing here keeps the two in step.
        /// </summary>
        internal PolyLine3D m_GrubePolyLinie = new PolyLine3D();
        public PolyLine3D GrubePolyLinie
        {
            get { return m_GrubePolyLinie; }
            set { m_GrubePolyLinie = value; }
        }

        /// <summary>
        /// Starts as an empty polyline rather than null, as do the working-space line and the two
        /// circles below. BoeschungsKopf, BoeschungKopf_VD and BoeschungKreis_VD start null
        /// instead.
        /// </summary>
        internal vdPolyline m_GrubePolyLinie_VD = new vdPolyline();
        public vdPolyline GrubePolyLinie_VD
        {
            get { return m_GrubePolyLinie_VD; }
            set { m_GrubePolyLinie_VD = value; }
        }

        internal PolyLine3D m_ArbeitsraumLinie = new PolyLine3D();
        public PolyLine3D ArbeitsraumLinie
        {
            get { return m_ArbeitsraumLinie; }
            set { m_ArbeitsraumLinie = value; }
        }

        internal vdPolyline m_ArbeitsraumLinie_VD = new vdPolyline();
        public vdPolyline ArbeitsraumLinie_VD
        {
            get { return m_ArbeitsraumLinie_VD; }
            set { m_ArbeitsraumLinie_VD = value; }
        }

        internal vdCircle m_GrubeKreis = new vdCircle();
        public vdCircle GrubeKreis
        {
            get { return m_GrubeKreis; }
            set { m_GrubeKreis = value; }
        }

        internal vdCircle m_GrubeKreisArbeitsraum = new vdCircle();
        public vdCircle GrubeKreisArbeitsraum
        {
            get { return m_GrubeKreisArbeitsraum; }
            set { m_GrubeKreisArbeitsraum = value; }
        }
 
        /// <summary>
        /// Both branches of the getter return the same field, so the result is null until a
        /// document is assigned; Plan maps to the left document.
        /// </summary>
        public vdDocument Plan
        {
            get { if (m_PlanLinks == null)
                {
                return m_PlanLinks; }
                return m_PlanLinks; }
            set { m_PlanLinks = value; }
        }
        /// <summary>
        /// Like Plan, this yields null until a document is set.
        /// </summary>
        public vdDocument PlanRechts
        {
            get
            {
                if (m_PlanRechts == null)
                {
                    return m_PlanRechts; 
                }
                return m_PlanRechts;
            }
            set { m_PlanRechts = value; }
        }
        internal double m_KreisRadius = 0;
        public double KreisRadius
        {
            get { return m_KreisRadius; }
            set { m_KreisRadius = value; }
        }

        /// <summary>
        /// Null until set, unlike the radius, which starts at zero.
        /// </summary>
        internal gPoint m_KreisMitte = null;
        public gPoint KreisMitte
        {
            get { return m_KreisMitte; }
            set { m_KreisMitte = value; }
        }

        /// <summary>
        /// The four terrain models start null and are only stored here. The name strings further
        /// down are kept separately, and nothing in this class links a model to its name.
        /// </summary>
        internal CL_aldenorDGM_VDRAW m_OberesDGM = null;
        public CL_aldenorDGM_VDRAW OberesDGM
        {
            get { return m_OberesDGM; }
            set { m_OberesDGM = value; }
        }

        internal CL_aldenorDGM_VDRAW m_UnteresDGM = null;
        public CL_aldenorDGM_VDRAW UnteresDGM
        {
            get { return m_UnteresDGM; }
            set { m_UnteresDGM = value; }
        }

        internal CL_aldenorDGM_VDRAW m_HumusDGM = null;
        public CL_aldenorDGM_VDRAW HumusDGM
        {
            get { return m_HumusDGM; }
            set { m_HumusDGM = value; }
        }

        internal CL_aldenorDGM_VDRAW m_BoeschungDGM = null;
        public CL_aldenorDGM_VDRAW BoeschungDGM
        {
            get { return m_BoeschungDGM; }
            set { m_BoeschungDGM = value; }
        }

        internal double m_GrubenTiefe = 10;
        public double GrubenTiefe
        {
            get { return m_GrubenTiefe; }
            set { m_GrubenTiefe = value; }
        }

        internal double m_BoeschungAbstand = 0; // Abstand zwischen GrubenPolyLinie und BoeschungsKopf

        public double BoeschungAbstand
        {
            get { return m_BoeschungAbstand; }
            set { m_BoeschungAbstand = value; }
        }

        internal PolyLine3D m_BoeschungsKopf = null; // BoeschungsKopf
        public PolyLine3D BoeschungsKopf
        {
            get { return m_BoeschungsKopf; }
            set { m_BoeschungsKopf = value; }
        }

        /// <summary>
        /// Has no property, so code in this assembly reaches it only through the internal field.
        /// </summary>
        internal PolyLine3D m_BoeschungStrahl = new PolyLine3D();

        internal vdHandle m_BoeschungsKopfHandle = null;
        public vdHandle BoeschungsKopfHandle
        {
            get { return m_BoeschungsKopfHandle; }
            set { m_BoeschungsKopfHandle = value; }
        }

        internal vdPolyline m_BoeschungKopf_VD = null;

        public vdPolyline BoeschungKopf_VD
        {
            get { return m_BoeschungKopf_VD; }
            set { m_BoeschungKopf_VD = value; }
        }

        internal PolyLine3D m_BoeschungsKopfTemp = new PolyLine3D();
        public PolyLine3D BoeschungsKopfTemp
        {
            get { return m_BoeschungsKopfTemp; }
            set { m_BoeschungsKopfTemp = value; }
        }

        internal int m_FuehrungNummer = -1;
        public int FuehrungNummer
        {
            get { return m_FuehrungNummer; }
            set { m_FuehrungNummer = value; }
        }

        internal List<vdLine> m_FuehrungslinienListe = new List<vdLine>();
        public List<vdLine> FuehrungslinienListe
        {
            get { return m_FuehrungslinienListe; }
            set { m_FuehrungslinienListe = value; }
        }

        internal List<vdPolyline> m_EcklinienListe_VD = new List<vdPolyline>();
        public List<vdPolyline> EcklinienListe_VD
        {
            get { return m_EcklinienListe_VD; }
            set { m_EcklinienListe_VD = value; }
        }

        internal List<PolyLine3D> m_EcklinienListe = new List<PolyLine3D>();
        public List<PolyLine3D> EcklinienListe
        {
            get { return m_EcklinienListe; }
            set { m_EcklinienListe = value; }
        }

        /// <summary>
        /// Keyed by integer; Dictionary.Add with an existing key throws, while the indexer
        /// overwrites the earlier point.
        /// </summary>
        internal Dictionary<int, Point3D> m_LoeffelPunkte = new Dictionary<int, Point3D>();
        public Dictionary<int, Point3D> LoeffelPunkte
        {
            get { return m_LoeffelPunkte; }
            set { m_LoeffelPunkte = value; }
        }

        internal vdCircle m_BoeschungKreis_VD = null;
        public vdCircle BoeschungKreis_VD
        {
            get { return m_BoeschungKreis_VD; }
            set { m_BoeschungKreis_VD = value; }
        }

        internal double m_RadiusHilfsKreis = 0;
        public double RadiusHilfsKreis
        {
            get { return m_RadiusHilfsKreis; }
            set { m_RadiusHilfsKreis = value; }
        }

        internal gPoint m_KegelSpitze = null;
        public gPoint KegelSpitze
        {
            get { return m_KegelSpitze; }
            set { m_KegelSpitze = value; }
        }

        internal vdLine m_FuehrungslinieKreis = null;
        public vdLine FuehrungslinieKreis
        {
            get { return m_FuehrungslinieKreis; }
            set { m_FuehrungslinieKreis = value; }
        }

        internal gPoint m_RoverPosition = null;
        public gPoint RoverPosition
        {
            get { return m_RoverPosition; }
            set { m_RoverPosition = value; }
        }

        internal Util.Einstich m_Einstich;
        public Util.Einstich Einstich
        {
            get { return m_Einstich; }
            set { m_Einstich = value; }
        }

        /// <summary>
        /// The two zoom corners start at opposite large values, and their properties have no
        /// setter, so the points can be replaced only through the internal fields.
        /// </summary>
        internal gPoint m_Zoom_Links = new gPoint(999999, 999999);
        public gPoint Zoom_Links
        {
            get { return m_Zoom_Links; }
        }

        internal gPoint m_Zoom_Rechts = new gPoint(-999999, -999999);
        public gPoint Zoom_Rechts
        {
            get { return m_Zoom_Rechts; }
        }

        /// <summary>
        /// Fixed colors built on each read; with no setter, they cannot be configured through this
        /// class.
        /// </summary>
        public Color FarbeButtonAktiv
        {
            get { return Color.FromArgb(255, 204, 0); }
        }

        public Color FarbeButtonInaktiv
        {
            get { return Color.WhiteSmoke; }
        }

        internal bool m_AusCAD = false;
        public bool AusCAD
        {
            get { return m_AusCAD; }
            set { m_AusCAD = value; }
        }

        internal bool m_IstPC = false;
        public bool IstPC
        {
            get { return m_IstPC; }
            set { m_IstPC = value; }
        }

        internal CL_obmenoPointsAndLines m_PointsAndLines = null;
        public CL_obmenoPointsAndLines PointsAndLines
        {
            get { return m_PointsAndLines; }
            set { m_PointsAndLines = value; }
        }

        internal string m_LayerName = String.Empty;
        public string LayerName
        {
            get { return m_LayerName; }
            set { m_LayerName = value; }
        }

        internal string m_DGMObenName = String.Empty;
        public string DGMObenName
        {
            get { return m_DGMObenName; }
            set { m_DGMObenName = value; }
        }
        internal string m_DGMHumusName = String.Empty;
        public string DGMHumusName
        {
            get { return m_DGMHumusName; }
            set { m_DGMHumusName = value; }
        }
        internal string m_DGMUntenName = String.Empty;
        public string DGMUntenName
        {
            get { return m_DGMUntenName; }
            set { m_DGMUntenName = value; }
        }
        internal string m_ModellName = String.Empty;
        public string ModellName
        {
            get { return m_ModellName; }
            set { m_ModellName = value; }
        }
        internal string m_BoeschungName = String.Empty;
        public string BoeschungName
        {
            get { return m_BoeschungName; }
            set { m_BoeschungName = value; }
        }
        internal string m_TempName = String.Empty;
        public string TempName
        {
            get { return m_TempName; }
            set { m_TempName = value; }
        }
        internal string m_BemassungName = String.Empty;
        public string BemassungName
        {
            get { return m_BemassungName; }
            set { m_BemassungName = value; }
        }

        public QuickList<Auswahlpunkte> Auswahlpunkte
        {
            get { return m_Auswahlpunkte; }
            set { m_Auswahlpunkte = value; }
        }

        internal bool m_CADFertig = false;
        public bool CADFertig
        {
            get { return m_CADFertig; }
            set { m_CADFertig = value; }
        }

        internal vdPolyline m_CADLinie = new vdPolyline();
        public vdPolyline CADLinie
        {
            get { return m_CADLinie; }
            set { m_CADLinie = value; }
        }

        internal bool m_SingleGrip = true;
        public bool SingleGrip
        {
            get { return m_SingleGrip; }
            set { m_SingleGrip = value; }
        }

        internal string m_Baustelle = String.Empty;
        public string Baustelle
        {
            get { return m_Baustelle; }
            set
            {
                m_Baustelle = value;
                // The storage folder is rebuilt from both site and trade on each assignment.
                // Example: Baustelle "A" with Gewerk "B" gives
                // C:\obmeno-pilot-data\Current\Baustelle\A\Gewerk\B\Baugrube. Path.Combine
                // throws on a null segment, so assigning null here fails.
                m_SpeichernVerzeichniss = System.IO.Path.Combine("C:\\obmeno-pilot-data", "current", "Baustelle", m_Baustelle, "Gewerk", m_Gewerk, "Baugrube");
            }
        }

        /// <summary>
        /// Unlike the Baustelle setter, this setter also refreshes m_GewerkVerzeichnis, so the
        /// trade folder matches the current site only if Gewerk is assigned after Baustelle.
        /// Example: site A with trade B gives SpeichernVerzeichniss ending
        /// Baustelle\A\Gewerk\B\Baugrube, and GewerkVerzeichniss is the same path minus its last
        /// segment. A null value throws in Path.Combine.
        /// </summary>
        internal string m_Gewerk = String.Empty;
        public string Gewerk
        {
            get { return m_Gewerk; }
            set
            {
                m_Gewerk = value;
                m_SpeichernVerzeichniss = System.IO.Path.Combine("C:\\obmeno-pilot-data", "current", "Baustelle", m_Baustelle, "Gewerk", m_Gewerk, "Baugrube");
                m_GewerkVerzeichnis = System.IO.Path.GetDirectoryName(m_SpeichernVerzeichniss);
            }

        }

        internal bool m_DGMAusgewaehlt = false;
        public bool DGMAusgewaehlt
        {
            get { return m_DGMAusgewaehlt; }
            set { m_DGMAusgewaehlt = value; }
        }

        internal OBMENO_Sprache.FRM_Sprache m_Uebersetzung = new OBMENO_Sprache.FRM_Sprache();
        /// <summary>
        /// The setter stamps DLLName on each assigned form. The form created by the field
        /// initializer never passes through this setter, and assigning null throws when DLLName is
        /// set.
        /// </summary>
        public OBMENO_Sprache.FRM_Sprache Uebersetzung
        {
            get
            {
                return m_Uebersetzung;
            }
            set
            {
                m_Uebersetzung = value;
                m_Uebersetzung.DLLName = "ValraTec";
            }
        }

        /// <summary>
        /// Holds the bare root until Baustelle or Gewerk is assigned; a value set directly through
        /// SpeichernVerzeichniss lasts only until the next such assignment.
        /// </summary>
        internal string m_SpeichernVerzeichniss = @"C:\obmeno-pilot-data";
        public string SpeichernVerzeichniss
        {
            get { return m_SpeichernVerzeichniss; }
            set { m_SpeichernVerzeichniss = value; }
        }

        internal string m_SpeichernDateiName = String.Empty;
        public string SpeichernDateiName
        {
            get { return m_SpeichernDateiName; }
            set { m_SpeichernDateiName = value; }
        }

        internal string m_GewerkVerzeichnis = String.Empty;
        public string GewerkVerzeichniss
        {
            get { return m_GewerkVerzeichnis; }
            set { m_GewerkVerzeichnis = value; }
        }

        internal double m_VolumenGesamt = 0;
        public double VolumenGesamt
        {
            get { return m_VolumenGesamt; }
            set { m_VolumenGesamt = value; }
        }

        internal double m_VolumenHumus = 0;
        public double VolumenHumus
        {
            get { return m_VolumenHumus; }
            set { m_VolumenHumus = value; }
        }

        internal double m_FlaecheOben = 0;
        public double FlaecheOben
        {
            get { return m_FlaecheOben; }
            set { m_FlaecheOben = value; }
        }

        internal double m_FlaecheUnten = 0;
        public double FlaecheUnten
        {
            get { return m_FlaecheUnten; }
            set { m_FlaecheUnten = value; }
        }

        /// <summary>
        /// Default 0.001; this class only stores the value.
        /// </summary>
        internal double m_dDGM_Punktfang = 0.001;
        public double DGMPunktfang
        {
            get { return m_dDGM_Punktfang; }
            set { m_dDGM_Punktfang = value; }
        }

        internal vdView m_alteAnsicht = new vdView();
        public vdView alteAnsicht
        {
            get { return m_alteAnsicht; }
            set { m_alteAnsicht = value; }
        }

        internal Bitmap m_Unterschrift = null;
        public Bitmap Unterschrift
        {
            get { return m_Unterschrift; }
            set { m_Unterschrift = value; }
        }

        /// <summary>
        /// The property hands out the list itself, so adding or removing layers through it changes
        /// the stored state.
        /// </summary>
        internal List<vdLayer> m_ausgeblendeteLayer = new List<vdLayer>();
        public  List<vdLayer> ausgeblendeteLayer
        {
            get { return m_ausgeblendeteLayer; }
            set { m_ausgeblendeteLayer = value; }
        }

        internal string m_csSpeicherPfadCAD = "";
        public string SpeicherPfadCAD
        {
            get { return m_csSpeicherPfadCAD; }
            set { m_csSpeicherPfadCAD = value; }
        }

        /// <summary>
        /// Workflow flags that all start false, and nothing in this class sets them. They change
        /// only through their properties or fields, and return to false when Reset leads to a new
        /// instance.
        /// </summary>
        internal bool m_AufnahmeFertig = false;
        public bool AufnahmeFertig
        {
            get { return m_AufnahmeFertig; }
            set { m_AufnahmeFertig = value; }
        }

        internal bool m_PunkteNachUntenGerechnet = false;
        public bool PunkteNachUntenGerechnet
        {
            get { return m_PunkteNachUntenGerechnet; }
            set { m_PunkteNachUntenGerechnet = value; }
        }
        internal bool m_GrubenlinieFertig = false;
        public bool GrubenlinieFertig
        {
            get { return m_GrubenlinieFertig; }
            set { m_GrubenlinieFertig = value; }
        }
        internal bool m_ArbeitsraumlinieFertig = false;
        public bool ArbeitsraumlinieFertig
        {
            get { return m_ArbeitsraumlinieFertig; }
            set { m_ArbeitsraumlinieFertig = value; }
        }
        internal bool m_BoeschungskopfFertig = false;
        public bool BoeschungskopfFertig
        {
            get { return m_BoeschungskopfFertig; }
            set { m_BoeschungskopfFertig = value; }
        }
        internal bool m_DGMgerechnet = false;
        public bool DGMgerechnet
        {
            get { return m_DGMgerechnet; }
            set { m_DGMgerechnet = value; }
        }
        internal bool m_FuehrungslinienFertig = false;
        public bool FuehrungslinienFertig
        {
            get { return m_FuehrungslinienFertig; }
            set { m_FuehrungslinienFertig = value; }
        }
        internal bool m_EinstichFertig = false;
        public bool EinstichFertig
        {
            get { return m_EinstichFertig; }
            set { m_EinstichFertig = value; }
        }
    }

    /// <summary>
    /// Plain pair of doubles with public fields; alleWinkel starts as (0, 0), and no code here
    /// gives Wert1 or Wert2 a meaning.
    /// </summary>
    class Werte
    {
        public double Wert1 = 0;
        public double Wert2 = 0;

        public Werte(double WertEins, double WertZwei)
        {
            Wert1 = WertEins;
            Wert2 = WertZwei;
        }
    }
}
