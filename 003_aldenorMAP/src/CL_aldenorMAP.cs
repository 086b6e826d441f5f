/*
 * Computes and draws a map sheet frame into a VectorDraw document: coordinate strip, grid,
 * coordinate labels, an optional text frame, a title field with up to three stacked sections, fold
 * marks and a bar scale. Settings sit in internal fields behind public properties; Clear sets
 * defaults, Load reads an ini-style file, and Serialize and Deserialize use XML. Berechnen turns
 * the settings into paper rectangles in millimetres with the sheet's lower-left corner at the
 * origin, and it must run before any drawing. The drawing methods map world points to paper
 * through TransWKtoPS, clip against those rectangles and create entities. DrawKoordinatenLeiste
 * first shifts every rectangle by m_PbBasePoint.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Globalization;

using VectorDraw.Geometry;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;

using aldenor.Tools;
using aldenor.GEO;
using aldenor.TG;
using aldenor.VDRAW;

namespace aldenor.MAP
{
    /// <summary>
    /// Holds one sheet's settings and computed layout. The XmlInclude names the section type so
    /// XmlSerializer can handle the objects exposed by TextField1 to TextField3 when Serialize
    /// writes this class.
    /// </summary>
    [XmlInclude(typeof(CL_aldenorMAP_Abschnitt))]
    public class CL_aldenorMAP
    {
        // Textausrichtungen der Beschriftungen
        private const VdConstVerJust VERJUST_KOORD_BKS = (VdConstVerJust)8;
        /// <summary>
        /// Used by DrawKoordTextWks for labels drawn parallel to the paper axes. The BKS value
        /// above is used by the rotated labels in DrawKoordTextBks and by the bar-scale numbers.
        /// </summary>
        private const VdConstVerJust VERJUST_KOORD_WKS = (VdConstVerJust)24;
        private const VdConstHorJust HORJUST_LINKS = (VdConstHorJust)0;
        /// <summary>
        /// Used only for the bar-scale numbers in CreateStrichMasstab; HORJUST_LINKS serves every
        /// coordinate label.
        /// </summary>
        private const VdConstHorJust HORJUST_MASSSTAB = (VdConstHorJust)6;

        // Basis-Setup

        internal CL_aldenorMAP_App m_clMapApplication;

        /// <summary>
        /// Receives every entity created by this class and supplies the line and text style tables.
        /// It stays null after the parameterless constructor and after Deserialize.
        /// </summary>
        internal vdDocument m_vdDocument;   // letzter Zustand (OUT)
        /// <summary>
        /// ReInitialize empties it. Load stores the file name only after every block was parsed and
        /// Berechnen ran.
        /// </summary>
        internal string m_csMapDatei;       // letzter Zustand (INOUT)

        // interne Info's
        internal double m_dMasstab;			// Masstab (WK:PS)
        /// <summary>
        /// World units per paper millimetre, m_dMasstab × 0.001: at 1:5000 one millimetre is 5
        /// units. Clear and Berechnen compute it, while SetBlattschnitt and Load change only the
        /// scale. Berechnen must therefore run before TransWKtoPS divides by it or TransPStoWK
        /// multiplies by it.
        /// </summary>
        internal double m_dFaktorMMtoWK;	// Umrechnungsfaktor PS [mm] - WK [1:1]
        internal string m_csLayout;			// Name des Layouts, in dem der Plan angelegt wird
        internal string m_csLayer;			// gewünschter Layer = Default
        /// <summary>
        /// Layer name passed to every entity and rectangle drawn by this class; Clear resets it to
        /// an empty string.
        /// </summary>
        internal string m_csFullLayer;		// tatsächlicher Layer (== m_csLayer || <m_csLayer>_<Layout>)

        internal string m_csBksName;
        internal bool m_bDwgImWks;
        internal bool m_bImWks;				// Darstellung im WKS
        /// <summary>
        /// Paper-space offset that DrawKoordinatenLeiste adds to every layout rectangle just before
        /// drawing; Clear sets it to the origin.
        /// </summary>
        internal aldenor.GEO.Point3D m_PbBasePoint;	// Basispunkt des Pktbalkens

        /// <summary>
        /// Both rectangles are in paper millimetres and are filled by Berechnen. Lines[0] holds the
        /// lower-left corner, [1] the upper-left, [2] the upper-right and [3] the lower-right. Each
        /// corner has an outer point (m_PktAussen) and an inner point (m_PktInnen), separated by
        /// that side's line width. The strips lie between the outer rectangle's inner edge and the
        /// inner rectangle's outer edge.
        /// </summary>
        internal CL_aldenorMAP_RECT m_RectKlAussenMM;	// Außenrechteck der Koordinatenleiste
        internal CL_aldenorMAP_RECT m_RectKlInnenMM;	// Innenrechteck der Koordinatenleiste

        internal CL_aldenorMAP_RECT m_RectTextFeld;	// Rechteck des Textfeldes
        internal CL_aldenorMAP_RECT m_RectTitelFeld;	// Titelfeld
        /// <summary>
        /// Title field sections, stacked upward by Berechnen: section 3 at the bottom, section 2
        /// above it and section 1 filling the rest. Sections 1 and 3 can be split into two fields
        /// side by side; section 2 always uses its whole rectangle.
        /// </summary>
        internal CL_aldenorMAP_Abschnitt m_clAbs1;		// Abschnitt 1: Logo, Titelbeschreibungen
        internal CL_aldenorMAP_Abschnitt m_clAbs2;		// Abschnitt 2: Titelbeschreibungen, PlanOrt
        internal CL_aldenorMAP_Abschnitt m_clAbs3;		// Abschnitt 3: Masstab, Strichmassstab

        /// <summary>
        /// Corners of the mapped area in drawing coordinates. TransWKtoPS maps m_PickedPktUlDWG
        /// onto the inner lower-left corner of the map rectangle, and the grid and label loops run
        /// between the two corners. The BKS methods treat them as UCS points. SetBlattschnitt
        /// copies them from the chosen sheet.
        /// </summary>
        internal aldenor.GEO.Point3D m_PickedPktUlDWG;	// linke untere Ecke (DWG-KS)
        internal aldenor.GEO.Point3D m_PickedPktOrDWG;	// rechte obere Ecke (DWG-KS)
        internal Boolean m_bPunktGepicked;	// TRUE, wenn m_PickedPktUlDWG und m_PickedPktOrDWG gültig sind

        /// <summary>
        /// Sheet mode: LoadBlattschnitte and SetBlattschnitt set it, and SetPapierFmt clears it.
        /// </summary>
        internal Boolean m_bPfmtDoBlattschnitt;	// Blattschnitt aktiv
        internal Boolean m_bPfmtMapDefined;		// Mapdatei-Information gültig
        /// <summary>
        /// Together with m_bPfmtAnpassen it selects Berechnen's sizing branch. Only user-defined
        /// with fitting off keeps m_dPfmtBreiteMM × m_dPfmtHoeheMM as the map size and derives the
        /// sheet size. Every other combination starts from the maximum sheet size and derives the
        /// map size.
        /// </summary>
        internal Boolean m_bPfmtUserDefined;	// TRUE = Darstellungsbereich	= [Breite x Höhe]
                                                // FALSE = Papiergröße			= max. Zulässige Größe
        internal Boolean m_bPfmtAnpassen;	// Darstellungsbereich anpassen

        /// <summary>
        /// Both are -1 when nothing is selected in the paper-format or sheet table.
        /// </summary>
        internal int m_nPfmtIndex;		// Index auf Papierformat
        internal int m_nPfmtMapIndex;	// Index auf Mapformat

        internal string m_csPfmtName;	// Name des Papierformat und dazu passende Größe [mm]
        internal string m_csPfmtMapDatei;	// Blattschnitt-Datei

        /// <summary>
        /// Upper limit for the whole sheet in millimetres. It comes from the selected paper format;
        /// Berechnen overwrites it with the computed outer size when the map size is given.
        /// </summary>
        internal double m_dPfmtMaxBreiteMM;	// max. Breite			[mm]
        internal double m_dPfmtMaxHoeheMM;	// max. Höhe			[mm]
        /// <summary>
        /// Map area inside the coordinate strip. Depending on the sizing branch in Berechnen, the
        /// millimetre values are inputs or results. The WK values are always results: the
        /// millimetre size times m_dFaktorMMtoWK.
        /// </summary>
        internal double m_dPfmtBreiteMM;	// Breite des Planes	[mm]
        internal double m_dPfmtBreiteWK;	// Breite des Planes,	[WK]
        internal double m_dPfmtHoeheMM;		// höhe des Planes		[mm]
        internal double m_dPfmtHoeheWK;		// höhe des Planes,		[WK]

        /// <summary>
        /// Berechnen rewrites this from m_eKlStil, so it follows the strip style rather than the
        /// value loaded.
        /// </summary>
        internal Boolean m_bMitKoordleiste; // TRUE == Darstellung mit Koordinatenleiste
        internal egtcMAP_KoordLeiste m_eKlStil;		// Leistenausführung
        /// <summary>
        /// Bit set of sides that carry coordinates: 1 left, 2 right, 4 top, 8 bottom, as the label
        /// methods test it. Berechnen derives it from m_eKlStil; for example LINKS_OBEN gives 1 + 4
        /// = 5 and LINKS_RECHTS_OBEN_UNTEN gives 15.
        /// </summary>
        internal int m_nKlStilMask;         // Koordinatenleiste vorhanden: BitMask
        internal int m_nKlFarbe;		// gewünschte Koordinatenleistenfarbe
        internal double m_dKlBreiteMM;		// [mm]
        internal double m_dKlStrichstaerkeMM;       // [mm]
        /// <summary>
        /// Half the strip line width, refreshed by Berechnen.
        /// </summary>
        internal double m_dKlStrichstaerkeMM05;		// [mm]
        internal double m_dKlCharHoeheMM;	// [mm]
        internal string m_csKlCharTyp;	// Textstil
        internal int m_nKlCharTyp;      // Index auf Textstil
        internal egtcMAP_FORMAT m_eKlZahlenformat;      // in [m] oder [km]
        internal egtcMAP_GRID m_eGridStil;

        internal double m_dGridLaengeMM;	// [mm]
        /// <summary>
        /// Besides setting the grid spacing, this decides how many decimals FormatTextKoord prints
        /// in the kilometre format.
        /// </summary>
        internal double m_dGridStepWK;		// [WK] in 100, 250, 500, 1000, ...
        internal string m_csGridLineTyp;	// Streichstyle
        internal int m_nGridLineTyp;        // Index auf Strichstyle

        // Titel - Einstellungen
        internal Boolean m_bMitTitel;	// TRUE = mit Titelfeld
        /// <summary>
        /// Berechnen clears this for the title positions inside the map.
        /// </summary>
        internal Boolean m_bMitTextRahmen;	// TRUE == mit Textrahmen

        internal Boolean m_bMitFaltMarken;  // TRUE == Faltmarken vorhanden

        internal egtcMAP_POS_TITEL m_eTtlPosition;
        /// <summary>
        /// Bit set built from m_eTtlPosition in Berechnen. The bits tested in this class are 1
        /// (left), 4 (top), 16 (inside the map) and 64 (right of the map). For example,
        /// LINKS_UNTEN_INNEN gives 25 = 16 + 8 + 1, so both the inside test and the left test pass.
        /// Positions outside that switch leave it at 0.
        /// </summary>
        internal int m_nTtlPosMask;

        internal Boolean m_bTtlLogo;		// Logo wird angezeigt
        internal string m_csTtlLogoName;

        internal Boolean m_bTtlOrtDatum;	// Ort & Datum werden automatisch eingetragen
        internal Boolean m_bTtlTextMasstab;	// Text Masstab wird angezeigt
        internal Boolean m_bTtlStrichMasstab;	// Strich-Skala wird angezeigt
        /// <summary>
        /// Length of one bar-scale unit in world units; CreateStrichMasstab divides it by
        /// m_dFaktorMMtoWK to get millimetres on paper.
        /// </summary>
        internal double m_dTtlStrichEinheiten;	// die 0-te Teilung
        /// <summary>
        /// CreateStrichMasstab draws 25 units when this is 25 and 10 units for any other value;
        /// Load replaces non-positive values with 25.
        /// </summary>
        internal int m_nTtlStrichTeilungen; // Teilungen der Strich-Skala (25, 50)
        /// <summary>
        /// Extra text frame size. For most title positions Berechnen overwrites one or both values
        /// from the sheet or title size, so these act as inputs only where the chosen position
        /// leaves them alone.
        /// </summary>
        internal double m_dTxtBreiteMM;		// zusätzliche Textbreite [mm]
        internal double m_dTxtHoeheMM;		// zusätzliche Texthöhe [mm]
        internal double m_dTtlBreiteMM;		// Breite des Titelfeldes [mm]
        internal double m_dTtlHoeheMM;		// Höhe des Titelfeldes [mm]

        internal string m_csOrt;            // Ort der Planerstellung

        // Textabschnitt 1 (drei mögliche) .. weitere Abschnitte müssen auch hier ergänzt werden

        public CL_aldenorMAP_Abschnitt TextField1
        {
            // Exposes section 1 to XmlSerializer; Serialize does not write the internal field
            // itself.
            get { return m_clAbs1; }
            set { m_clAbs1 = value; }
        }

        public CL_aldenorMAP_Abschnitt TextField2
        {
            get { return m_clAbs2; }
            set { m_clAbs2 = value; }
        }

        public CL_aldenorMAP_Abschnitt TextField3
        {
            get { return m_clAbs3; }
            set { m_clAbs3 = value; }
        }

        /// <summary>
        /// Key/value list read by UpdateWildCardText in the form %%key%%value%%key%%value. The %%
        /// that ends a value also starts the next key, so %%P%%North%%Q%%7 yields the key %%P%%
        /// with value North and the key %%Q%% with value 7.
        /// </summary>
        internal string m_csWildCards;	// WildCards Eltern-String

        /// <summary>
        /// Lookup tables. DefStilTables refills the fixed choice lists and replaces the line and
        /// text style tables with new objects built from m_vdDocument. LoadPapierFmt can replace
        /// the paper table with a deserialized container.
        /// </summary>
        internal CL_aldenorMAP_PapersizeContainer clTypTbl_PapierFmt;	// TypeTable Papierformat, unsortiert
        internal CL_aldenorTypeTable clTypTbl_Blattschnitt;	// TypeTable Blattschnittliste (Map.mdf), unstortiert
        internal CL_aldenorTypeTable clTypTbl_KlPosition;		// lokale TypeTable für Koordinatendarstellung
        internal CL_aldenorTypeTable clTypTbl_CharType;		// aktuelle TypeTable Textstile (insertere Charsyles von VD)
        internal CL_aldenorTypeTable clTypTbl_KlFormat;		// lokale TypeTable für Koordinatenformate
        internal CL_aldenorTypeTable clTypTbl_GridType;		// lokale TypeTable für Rasterlienien
        internal CL_aldenorTypeTable clTypTbl_LineType;		// aktuelle TypeTabel LineTypes
        internal CL_aldenorTypeTable clTypTbl_TtlPosition;		// lokale TypeTable für die Titelposition
        internal CL_aldenorTypeTable clTypTbl_TtlAusrichtung;		// lokale TypeTable für die Titelausrichtung

        /// <summary>
        /// Transforms between the user and world coordinate systems. Only DrawGridBks and
        /// DrawKoordleisteTextBks use them, through TransformPt, so both matrices have to be set
        /// before those methods run.
        /// </summary>
        internal VectorDraw.Geometry.Matrix m_UcsToWcsMat;    		// Transformationsmatrix
        internal VectorDraw.Geometry.Matrix m_WcsToUcsMat;    		// Transformationsmatrix

        /// <summary>
        /// XmlSerializer needs this parameterless constructor; it leaves m_vdDocument null.
        /// </summary>
        public CL_aldenorMAP()
        {
            BaseInit();
        }

        /// <summary>
        /// BaseInit runs before the document is stored, so the line and text style tables it builds
        /// are read while m_vdDocument is still unset. Only later calls to DefStilTables,
        /// LoadLineTypes or LoadCharStyles read this document's styles.
        /// </summary>
        public CL_aldenorMAP(vdDocument clVdDocument)
        {
            BaseInit();
            m_vdDocument = clVdDocument;
        }

#region --> Properties
        /// <summary>
        /// Read-only, so XmlSerializer leaves it out; BaseInit creates the object.
        /// </summary>
        public CL_aldenorMAP_App Application
        {
            get { return m_clMapApplication; }
        }

        public string LayoutName
        {
            get { return m_csLayout; }
            set { m_csLayout = value; }
        }

        public string Layer
        {
            get { return m_csLayer; }
            set { m_csLayer = value; }
        }

        /// <summary>
        /// Setting the scale does not update m_dFaktorMMtoWK; Berechnen recomputes the factor.
        /// </summary>
        public double MapScale
        {
            get { return m_dMasstab; }
            set { m_dMasstab = value; }
        }

        public Boolean DrawWCS
        {
            get { return m_bImWks; }
            set { m_bImWks = value; }
        }

        public string MapTemplateFile
        {
            get { return m_csPfmtMapDatei; }
            set { m_csPfmtMapDatei = value; }
        }

        /// <summary>
        /// Together with FitMap, selects how Berechnen sizes the sheet. SetPapierFmt and
        /// SetBlattschnitt overwrite it.
        /// </summary>
        public Boolean UserDefined
        {
            get { return m_bPfmtUserDefined; }
            set { m_bPfmtUserDefined = value; }
        }

        public Boolean FitMap
        {
            get { return m_bPfmtAnpassen; }
            set { m_bPfmtAnpassen = value; }
        }

        /// <summary>
        /// Berechnen reads this only when UserDefined is true and FitMap is false. In every other
        /// case Berechnen writes the computed map width here.
        /// </summary>
        public double MapWidth
        {
            get { return m_dPfmtBreiteMM; }
            set { m_dPfmtBreiteMM = value; }
        }

        public double MapHeight
        {
            get { return m_dPfmtHoeheMM; }
            set { m_dPfmtHoeheMM = value; }
        }

        public string PageTemplateName
        {
            get { return m_csPfmtName; }
            set { m_csPfmtName = value; }
        }

        public Boolean WithCoordinates
        {
            get { return m_bMitKoordleiste; }
            set { m_bMitKoordleiste = value; }
        }

        /// <summary>
        /// Which sides get a coordinate strip. Berechnen turns it into m_nKlStilMask and the strip
        /// widths, and KEINE also switches WithCoordinates off.
        /// </summary>
        public egtcMAP_KoordLeiste CoordinatesStyle
        {
            get { return m_eKlStil; }
            set { m_eKlStil = value; }
        }

        public int CoordinatesColor
        {
            get { return m_nKlFarbe; }
            set { m_nKlFarbe = value; }
        }

        /// <summary>
        /// Total strip width. Each active side adds this minus the strip line width, which is 20 −
        /// 2 = 18 mm with the defaults.
        /// </summary>
        public double CoordinatesWidth
        {
            get { return m_dKlBreiteMM; }
            set { m_dKlBreiteMM = value; }
        }

        public double CoordinatesLineWidth
        {
            get { return m_dKlStrichstaerkeMM; }
            set { m_dKlStrichstaerkeMM = value; }
        }

        public double CoordinatesTextHeight
        {
            get { return m_dKlCharHoeheMM; }
            set { m_dKlCharHoeheMM = value; }
        }

        /// <summary>
        /// METER prints labels with one decimal. The kilometre format divides by 1000 and picks the
        /// number of decimals from GridStepWCS.
        /// </summary>
        public egtcMAP_FORMAT CoordinatesNumberStyle
        {
            get { return m_eKlZahlenformat; }
            set { m_eKlZahlenformat = value; }
        }

        public string CoordinatesCharStyle
        {
            get { return m_csKlCharTyp; }
            set { m_csKlCharTyp = value; }
        }
        public egtcMAP_GRID GridStyle
        {
            get { return m_eGridStil; }
            set { m_eGridStil = value; }
        }

        public double GridLengthMM
        {
            get { return m_dGridLaengeMM; }
            set { m_dGridLaengeMM = value; }
        }

        /// <summary>
        /// Grid spacing in world units. It also decides the label decimals; for example, 250 gives
        /// two decimals in kilometres.
        /// </summary>
        public double GridStepWCS
        {
            get { return m_dGridStepWK; }
            set { m_dGridStepWK = value; }
        }

        public string GridLineType
        {
            get { return m_csGridLineTyp; }
            set { m_csGridLineTyp = value; }
        }

        public Boolean WithCutMarks
        {
            get { return m_bMitFaltMarken; }
            set { m_bMitFaltMarken = value; }
        }

        public Boolean WithTitle
        {
            get { return m_bMitTitel; }
            set { m_bMitTitel = value; }
        }

        public Boolean WithTextField
        {
            get { return m_bMitTextRahmen; }
            set { m_bMitTextRahmen = value; }
        }

        /// <summary>
        /// The inside positions make Berechnen switch WithTextField off and zero the text frame
        /// size.
        /// </summary>
        public egtcMAP_POS_TITEL TitlePosition
        {
            get { return m_eTtlPosition; }
            set { m_eTtlPosition = value; }
        }

        public double TitleWidthMM
        {
            get { return m_dTtlBreiteMM; }
            set { m_dTtlBreiteMM = value; }
        }

        public double TitleHeightMM
        {
            get { return m_dTtlHoeheMM; }
            set { m_dTtlHoeheMM = value; }
        }

        /// <summary>
        /// Berechnen overwrites this for most title positions, like TextFieldHeightMM.
        /// </summary>
        public double TextFieldWidthMM
        {
            get { return m_dTxtBreiteMM; }
            set { m_dTxtBreiteMM = value; }
        }

        public double TextFieldHeightMM
        {
            get { return m_dTxtHoeheMM; }
            set { m_dTxtHoeheMM = value; }
        }

        /// <summary>
        /// When set, DrawTitel writes no text into section 1's first field.
        /// </summary>
        public Boolean DrawLogo
        {
            get { return m_bTtlLogo; }
            set { m_bTtlLogo = value; }
        }

        public string LogoFileName
        {
            get { return m_csTtlLogoName; }
            set { m_csTtlLogoName = value; }
        }

        /// <summary>
        /// When set and SiteName is not empty, DrawTitel replaces the site wildcard in section 2
        /// with SiteName.
        /// </summary>
        public Boolean UseSiteDate
        {
            get { return m_bTtlOrtDatum; }
            set { m_bTtlOrtDatum = value; }
        }

        public Boolean DrawTextScale
        {
            get { return m_bTtlTextMasstab; }
            set { m_bTtlTextMasstab = value; }
        }

        public Boolean DrawScaleSymbol
        {
            get { return m_bTtlStrichMasstab; }
            set { m_bTtlStrichMasstab = value; }
        }

        public double ScaleSymbolUnit
        {
            get { return m_dTtlStrichEinheiten; }
            set { m_dTtlStrichEinheiten = value; }
        }

        /// <summary>
        /// 25 draws a 25-unit bar with a label at 25 units; any other value draws 10 units.
        /// </summary>
        public int ScaleSymbolSteps
        {
            get { return m_nTtlStrichTeilungen; }
            set { m_nTtlStrichTeilungen = value; }
        }

        /// <summary>
        /// LoadStandardOrtName fills this from the user ini file at the end of Clear.
        /// </summary>
        public string SiteName
        {
            get { return m_csOrt; }
            set { m_csOrt = value; }
        }
#endregion
		/// <summary>
		/// Creates the application object and every rectangle, point, section and table before
		/// calling ReInitialize, because Clear calls Clear and Set on them and reads the style
		/// table counts. The application's file name is the executing assembly's location. The help
		/// file path is combined from its AppPath, and the last-used ini values are loaded into the
		/// application object before any defaults are set.
		/// </summary>
		private void BaseInit()
        {
            m_clMapApplication = new CL_aldenorMAP_App();
            System.Reflection.Assembly assmbly = System.Reflection.Assembly.GetExecutingAssembly();
            m_clMapApplication.AppFileName = assmbly.Location;
            m_clMapApplication.HelpFile = Path.Combine(m_clMapApplication.AppPath, Properties.Resources.File_aldenorMAP_chm);
            m_clMapApplication.Load_Ini_LastUsed();
            m_RectKlAussenMM = new CL_aldenorMAP_RECT();
            m_RectKlInnenMM = new CL_aldenorMAP_RECT();
            m_RectTextFeld = new CL_aldenorMAP_RECT();
            m_RectTitelFeld = new CL_aldenorMAP_RECT();

            m_PbBasePoint = new aldenor.GEO.Point3D();
            m_PickedPktUlDWG = new aldenor.GEO.Point3D();
            m_PickedPktOrDWG = new aldenor.GEO.Point3D();

            m_clAbs1 = new CL_aldenorMAP_Abschnitt();
            m_clAbs2 = new CL_aldenorMAP_Abschnitt();
            m_clAbs3 = new CL_aldenorMAP_Abschnitt();

            clTypTbl_PapierFmt = new CL_aldenorMAP_PapersizeContainer();
            clTypTbl_Blattschnitt = new CL_aldenorTypeTable(true);
            clTypTbl_KlPosition = new CL_aldenorTypeTable();
            clTypTbl_CharType = new CL_aldenorTypeTable();
            clTypTbl_KlFormat = new CL_aldenorTypeTable();
            clTypTbl_GridType = new CL_aldenorTypeTable();
            clTypTbl_LineType = new CL_aldenorTypeTable();
            clTypTbl_TtlPosition = new CL_aldenorTypeTable();
            clTypTbl_TtlAusrichtung = new CL_aldenorTypeTable();
            ReInitialize();
        }

        /// <summary>
        /// Resets every setting to its default without rebuilding the lookup tables. Style defaults
        /// come from entry 0 of the current line and text style tables, so they take effect only
        /// when an earlier DefStilTables filled those tables. It finishes by loading the default
        /// site name from the user ini file.
        /// </summary>
        internal void Clear()
        {
            // Default 1:5000, which gives 5000 × 0.001 = 5 world units per millimetre.
            m_dMasstab = 5000;
            m_dFaktorMMtoWK = m_dMasstab * 0.001;
            m_csLayout = "Layout1";
            m_csLayer = "aldenorMAP";
            m_csFullLayer = "";

            m_PbBasePoint.Set(0, 0, 0);
            m_bDwgImWks = true;
            m_csBksName = "";
            m_bImWks = true;
            m_bPunktGepicked = false;

            m_RectKlAussenMM.Clear();
            m_RectKlInnenMM.Clear();
            m_RectTextFeld.Clear();
            m_RectTitelFeld.Clear();

            m_clAbs1.Clear();
            m_clAbs2.Clear();
            m_clAbs3.Clear();

            // Setup Abschnitt3 FeldInhalte
            m_clAbs3.m_csFeld1 = Properties.Resources.IDS_MAP_20036 + m_dMasstab.ToString("F0");

            // Entry 0 of each style table becomes the style of all three sections. An empty table
            // leaves the sections with the values their own Clear set.
            if (clTypTbl_CharType.Count > 0)
            {
                m_clAbs1.m_csCharTyp = (clTypTbl_CharType[0]).m_csBezeichnung;
                m_clAbs2.m_csCharTyp = (clTypTbl_CharType[0]).m_csBezeichnung;
                m_clAbs3.m_csCharTyp = (clTypTbl_CharType[0]).m_csBezeichnung;
            }

            if (clTypTbl_LineType.Count > 0)
            {
                m_clAbs1.m_csLineTyp = (clTypTbl_LineType[0]).m_csBezeichnung;
                m_clAbs2.m_csLineTyp = (clTypTbl_LineType[0]).m_csBezeichnung;
                m_clAbs3.m_csLineTyp = (clTypTbl_LineType[0]).m_csBezeichnung;
            }           

            m_bPfmtDoBlattschnitt = false;
            m_csPfmtMapDatei = "";
            m_bPfmtMapDefined = false;
            m_bPfmtUserDefined = true;
            m_bPfmtAnpassen = true;

            m_nPfmtIndex = -1;
            m_nPfmtMapIndex = -1;
            m_csPfmtName = "";

            // Printable size used until SetPapierFmt selects a paper format or LoadPapierFmt
            // matches one.
            m_dPfmtMaxBreiteMM = 185.0F; // (bei einem DIN-A4-Blatt ist der Plotbereich von [Plotter] abhängig)
            m_dPfmtMaxHoeheMM = 270.0F;	// (bei einem DIN-A4-Blatt ist der Plotbereich von [Plotter] abhängig)

            m_dPfmtBreiteMM = 0;
            m_dPfmtBreiteWK = 0;
            m_dPfmtHoeheMM = 0;
            m_dPfmtHoeheWK = 0;

            // Strip defaults: 20 mm wide with a 2 mm line, so each active side of LINKS_OBEN adds
            // 18 mm in Berechnen.
            m_bMitKoordleiste = true;
            m_eKlStil = egtcMAP_KoordLeiste.LINKS_OBEN;
            m_nKlFarbe = 7;				// weiß
            m_dKlBreiteMM = 20;			// 20 mm
            m_dKlStrichstaerkeMM = 2;	// 2 mm
            m_dKlCharHoeheMM = 4;		// Texthoehe 4 mm
            m_eKlZahlenformat = egtcMAP_FORMAT.KILOMETER;

            m_csKlCharTyp = "";
            m_nKlCharTyp = 0;

            if (clTypTbl_CharType.Count > 0)
                m_csKlCharTyp = (clTypTbl_CharType[0]).m_csBezeichnung;
    
            // Grid defaults: crosses 4 mm long every 250 world units. 250 is divisible by 10 but
            // not by 100, so kilometre labels get two decimals.
            m_eGridStil = egtcMAP_GRID.KREUZE;
            m_dGridLaengeMM = 4;        // mm Länge
            m_dGridStepWK = 250;        // Schrittweite
            m_csGridLineTyp = "CONTINUOUS";
            m_nGridLineTyp=0;

            if (clTypTbl_LineType.Count > 0)
                m_csGridLineTyp = (clTypTbl_LineType[0]).m_csBezeichnung;

            // LINKS_UNTEN_INNEN is an inside position, so Berechnen turns the text frame off again
            // although m_bMitTextRahmen starts true.
            m_bMitTitel = true;			// mit Titel
            m_bMitTextRahmen = true;	// mit Text
            m_bMitFaltMarken = false;	// ohne Faltmarken

            m_eTtlPosition = egtcMAP_POS_TITEL.LINKS_UNTEN_INNEN;

            m_bTtlLogo = false;			// nicht anzeigen
            m_csTtlLogoName = "";

            m_bTtlOrtDatum = false;
            m_bTtlTextMasstab = true;
            m_bTtlStrichMasstab = false;
            m_dTtlStrichEinheiten = 10;
            m_nTtlStrichTeilungen = 25;
            m_dTxtBreiteMM = 100;
            m_dTxtHoeheMM = 100;
            m_dTtlBreiteMM = 100;
            m_dTtlHoeheMM = 100;

            m_clAbs3.m_csFeld1 = Properties.Resources.IDS_MAP_20036 + m_dMasstab.ToString("F0");

            m_csOrt = "";
            m_csWildCards = "";

            // Finds the ini path through Application, which BaseInit creates before ReInitialize
            // reaches this call.
            LoadStandardOrtName();
        }

        //  generelle Einstellung und erneute Initialisierung
        internal void ReInitialize()
        {
            // Order matters here. Clear resets the settings while the style tables are still the
            // previous ones, and DefStilTables then rebuilds every lookup table. LoadPapierFmt
            // matches the paper name that Clear has just emptied, so normally no format matches
            // and the first table entry is selected below.
            m_csMapDatei = "";

            Clear();
            DefStilTables();

            LoadPapierFmt();

            // SetPapierFmt(0) clears the user-defined and fit flags, so a fresh object sizes the
            // sheet from the first paper format.
            if (clTypTbl_PapierFmt.Count > 0)
                SetPapierFmt(0);
        }

        /// <summary>
        /// Refills the fixed choice lists from resource strings, with indices counted from 0 in
        /// insertion order, then reloads the line and text style tables from m_vdDocument. The
        /// order of the AddToList calls decides each entry's index.
        /// </summary>
        internal void DefStilTables()
        {
            int nIndex = 0;

            clTypTbl_KlPosition.Clear();
            clTypTbl_KlPosition.AddToList(nIndex++, -1, Properties.Resources.IDS_MAP_20110 );
            clTypTbl_KlPosition.AddToList(nIndex++, -1, Properties.Resources.IDS_MAP_20111 );
            clTypTbl_KlPosition.AddToList(nIndex++, -1, Properties.Resources.IDS_MAP_20112 );
            clTypTbl_KlPosition.AddToList(nIndex++, -1, Properties.Resources.IDS_MAP_20113 );
            clTypTbl_KlPosition.AddToList(nIndex++, -1, Properties.Resources.IDS_MAP_20114 );
            clTypTbl_KlPosition.AddToList(nIndex++, -1, Properties.Resources.IDS_MAP_20115 );
            clTypTbl_KlPosition.AddToList(nIndex++, -1, Properties.Resources.IDS_MAP_20116 );
            clTypTbl_KlPosition.AddToList(nIndex++, -1, Properties.Resources.IDS_MAP_20117 );
            clTypTbl_KlPosition.AddToList(nIndex++, -1, Properties.Resources.IDS_MAP_20118 );
            clTypTbl_KlPosition.AddToList(nIndex++, -1, Properties.Resources.IDS_MAP_20119 );


            nIndex = 0;

            clTypTbl_TtlPosition.Clear();
            clTypTbl_TtlPosition.AddToList(nIndex++, -1, Properties.Resources.IDS_MAP_20130 );
            clTypTbl_TtlPosition.AddToList(nIndex++, -1, Properties.Resources.IDS_MAP_20131 );
            clTypTbl_TtlPosition.AddToList(nIndex++, -1, Properties.Resources.IDS_MAP_20132 );
            clTypTbl_TtlPosition.AddToList(nIndex++, -1, Properties.Resources.IDS_MAP_20133 );
            clTypTbl_TtlPosition.AddToList(nIndex++, -1, Properties.Resources.IDS_MAP_20134 );
            clTypTbl_TtlPosition.AddToList(nIndex++, -1, Properties.Resources.IDS_MAP_20135 );


            nIndex = 0;

            clTypTbl_GridType.Clear();
            clTypTbl_GridType.AddToList(nIndex++, -1, Properties.Resources.IDS_MAP_20100 );
            clTypTbl_GridType.AddToList(nIndex++, -1, Properties.Resources.IDS_MAP_20101 );
            clTypTbl_GridType.AddToList(nIndex++, -1, Properties.Resources.IDS_MAP_20102 );

            nIndex = 0;

            clTypTbl_KlFormat.Clear();
            clTypTbl_KlFormat.AddToList(nIndex++, -1, Properties.Resources.IDS_MAP_20105 );
            clTypTbl_KlFormat.AddToList(nIndex++, -1, Properties.Resources.IDS_MAP_20106 );

            LoadLineTypes();
            LoadCharStyles();

            nIndex = 0;

            clTypTbl_TtlAusrichtung.Clear();
            clTypTbl_TtlAusrichtung.AddToList(nIndex++, -1, Properties.Resources.IDS_MAP_20140 );
            clTypTbl_TtlAusrichtung.AddToList(nIndex++, -1, Properties.Resources.IDS_MAP_20141 );
            clTypTbl_TtlAusrichtung.AddToList(nIndex++, -1, Properties.Resources.IDS_MAP_20142 );
        }

        // laden der Blattschnitte
        internal void LoadBlattschnitte()
        {
            // Rebuilds the sheet table from m_csPfmtMapDatei. Flags and index are reset first, so
            // a missing file or a file without sheets leaves sheet mode off. FileExist returns the
            // resolved name, which replaces the stored one. With at least one sheet, the first is
            // applied through SetBlattschnitt, which overwrites the corners, scale, strip and grid
            // settings.
            string csFileName;
            string csResFileName;

            clTypTbl_Blattschnitt.Clear();

            m_bPfmtDoBlattschnitt = false;
            m_bPfmtMapDefined = false;
            m_nPfmtMapIndex = -1;

            csFileName = m_csPfmtMapDatei;
            csResFileName = "";

            // Datei einlesen und TypeTable aufbauen
            if (!VDRAW.CL_aldenorVDRAW.FileExist(csFileName, ref csResFileName)) return;

            m_csPfmtMapDatei = csResFileName;

            CL_aldenorMAP_Blattschnitt.LoadTypeTable(clTypTbl_Blattschnitt, m_csPfmtMapDatei);
            
            if (clTypTbl_Blattschnitt.Count > 0)
            {
                m_bPfmtDoBlattschnitt = true;  // Blattschnitt wird angelegt
                m_bPfmtMapDefined   = true;     // Dateioperationen sind erfolgreich
                SetBlattschnitt(0);
            }
            else
            {
               clTypTbl_Blattschnitt.Clear();
            }
        }

        /// <summary>
        /// Stores the file name and delegates. The stored name is replaced by the resolved full
        /// name only when the file is found.
        /// </summary>
        internal void LoadBlattschnitte(string csFileName)
        {
            m_csPfmtMapDatei = csFileName;
            LoadBlattschnitte();
        }

        /// <summary>
        /// Applies a sheet. A valid index is used only when the sheet file loaded; otherwise entry
        /// 0 is taken if the table has entries. With an empty table it falls back to the current
        /// paper format and returns. The sheet supplies the map corners, scale, strip style, number
        /// format and grid. m_dFaktorMMtoWK is not updated, so Berechnen has to run afterwards.
        /// </summary>
        internal void SetBlattschnitt(int nIndex)
        {
            if (m_bPfmtMapDefined && nIndex >= 0 && nIndex < clTypTbl_Blattschnitt.Count)
                m_nPfmtMapIndex = nIndex;
            else if (clTypTbl_Blattschnitt.Count > 0)
                m_nPfmtMapIndex = 0;
            else
            {
                SetPapierFmt(m_nPfmtIndex);
                return;
            }

            // Sheet mode sets user-defined with fitting on, which makes Berechnen take the sheet
            // size from the paper maximum.
            m_bPfmtDoBlattschnitt = true;
            m_bPfmtUserDefined = true;
            m_bPfmtAnpassen = true;

            CL_aldenorMAP_Blattschnitt clBsc;

            clBsc = (CL_aldenorMAP_Blattschnitt)(clTypTbl_Blattschnitt.GetAttribut(m_nPfmtMapIndex));

            m_PickedPktUlDWG.Set(clBsc.m_PktUl);
            m_PickedPktOrDWG.Set(clBsc.m_PktOr);
            m_dMasstab = clBsc.m_dMasstab;

            m_eKlStil = clBsc.m_eKlStil;
            m_eKlZahlenformat = clBsc.m_eKlFmt;

            m_eGridStil = clBsc.m_eGridStil;
            m_dGridStepWK = clBsc.m_dGridStep;
        }

        //  Papierformat laden
        internal void LoadPapierFmt()
        {
            // Loads the paper formats, preferring the XML file in the user ini folder. When that
            // file is missing or cannot be deserialized, the ini file is read instead and the
            // result is written as XML, so later calls take the XML path. If neither file exists,
            // the method returns with the table empty, m_nPfmtIndex at -1 and m_bPfmtUserDefined
            // untouched.
            string csFileName;
            string csIniFileName;
            bool bDeserializeError = true;
            string csFullFileName = string.Empty;
            
            clTypTbl_PapierFmt.Items.Clear();

            m_nPfmtIndex = -1;

            csFileName = Application.FileNameAtUserIniPath(Properties.Resources.File_aldenorMAP_PaperFmt);

            if (aldenor.VDRAW.CL_aldenorVDRAW.FileExist(csFileName, ref csFullFileName))
            {
                CL_aldenorMAP_PapersizeContainer clPapersizeContainer;
                clPapersizeContainer = CL_aldenorMAP_PapersizeContainer.Deserialize(csFullFileName);
                if (clPapersizeContainer != null)
                {
                    bDeserializeError = false;
                    // The deserialized container replaces the table object rather than being
                    // copied into it.
                    clTypTbl_PapierFmt = clPapersizeContainer;
                }
            }

            if (bDeserializeError)
            {
                csIniFileName = Application.FileNameAtUserIniPath(Properties.Resources.IDS_MAP_20007);

                if (!aldenor.VDRAW.CL_aldenorVDRAW.FileExist(csIniFileName, ref csFullFileName))
                    return;
                
                clTypTbl_PapierFmt.Load(csFullFileName);
                clTypTbl_PapierFmt.Serialize(csFileName);

            }

            CL_aldenorMAP_Papersize clPapersize = null;

            // Looks up the current m_csPfmtName. The loop does not stop at a match, so with
            // duplicate names the last one sets the index and maximum size.
            for (int i = 0; i < clTypTbl_PapierFmt.Count; i++)
            {
                clPapersize = clTypTbl_PapierFmt.Items[i];
                if (clPapersize.m_csName.CompareTo(m_csPfmtName) == 0)
                {
                    m_nPfmtIndex = i;
                    m_dPfmtMaxBreiteMM = clPapersize.m_dDeltaX;
                    m_dPfmtMaxHoeheMM = clPapersize.m_dDeltaY;
                }
            }

            // Without a matching format the size counts as user-defined; a match leaves the flag
            // as it was.
            m_bPfmtUserDefined = m_bPfmtUserDefined || (m_nPfmtIndex == -1);
        }

        /// <summary>
        /// Selecting a paper format always leaves sheet mode and turns off the user-defined and fit
        /// flags. An index outside the table sets m_nPfmtIndex to -1 and keeps the previous name
        /// and maximum size. A valid index copies the entry's name and size; for example, an entry
        /// with DeltaX 185 and DeltaY 270 gives a 185 × 270 mm limit.
        /// </summary>
        internal void SetPapierFmt(int nIndex)
        {
            m_bPfmtDoBlattschnitt = false;

            if (nIndex < 0 || nIndex >= clTypTbl_PapierFmt.Count)
            {
                m_bPfmtUserDefined = false;
                m_bPfmtAnpassen = false;
                m_nPfmtIndex = -1;
            }
            else
            {
                m_nPfmtIndex = nIndex;

                CL_aldenorMAP_Papersize clPapersize;

                clPapersize = clTypTbl_PapierFmt.Items[nIndex];
                m_csPfmtName = clTypTbl_PapierFmt.Items[nIndex].m_csName;
                m_dPfmtMaxBreiteMM = clPapersize.m_dDeltaX;
                m_dPfmtMaxHoeheMM = clPapersize.m_dDeltaY;
                m_bPfmtUserDefined = false;
                m_bPfmtAnpassen = false;
            }
        }

        /// <summary>
        /// Unknown names are ignored and leave the selection unchanged.
        /// </summary>
        internal void SetPapierFmt(string csPfmtName)
        {
            int nIndex = clTypTbl_PapierFmt.GetIndex(csPfmtName);
            if (nIndex < 0) return;

            SetPapierFmt(nIndex);
        }

        /// <summary>
        /// Counts lines as the number of newline characters plus one for a non-empty text. Carriage
        /// returns become spaces first, so CR LF counts once. The last character is not checked, so
        /// a trailing newline adds nothing: "a\nb" gives 2, "a\n" gives 1 and an empty string gives
        /// 0.
        /// </summary>
        private int CountLines(string csText)
        {
            int nLines = 0;

            csText = csText.Replace('\r', ' ');

            for (int i = 0; i < csText.Length - 1; i++)
            {
                if (csText[i] == '\n') nLines++;
            }
            if (csText.Length > 0)
                nLines++;

            return nLines;
        }

        /// <summary>
        /// Returns through PktMin and PktMax the bounding box of the strip rectangle plus, when
        /// present, the text frame and the title field. It uses the outer lower-left (Lines[0]) and
        /// upper-right (Lines[2]) corners. DrawFaltMarken uses it as the sheet extent.
        /// </summary>
        internal void PaperSpace(aldenor.GEO.Point3D PktMin, aldenor.GEO.Point3D PktMax)
        {
            PktMin.Set(m_RectKlAussenMM.Lines[0].m_PktAussen);
            PktMax.Set(m_RectKlAussenMM.Lines[2].m_PktAussen);

            if (m_bMitTextRahmen)
            {
                PktMin.X = Math.Min(PktMin.X, m_RectTextFeld.Lines[0].m_PktAussen.X);
                PktMin.Y = Math.Min(PktMin.Y, m_RectTextFeld.Lines[0].m_PktAussen.Y);

                PktMax.X = Math.Max(PktMax.X, m_RectTextFeld.Lines[2].m_PktAussen.X);
                PktMax.Y = Math.Max(PktMax.Y, m_RectTextFeld.Lines[2].m_PktAussen.Y);
            }

            if (m_bMitTitel)
            {
                PktMin.X = Math.Min(PktMin.X, m_RectTitelFeld.Lines[0].m_PktAussen.X);
                PktMin.Y = Math.Min(PktMin.Y, m_RectTitelFeld.Lines[0].m_PktAussen.Y);

                PktMax.X = Math.Max(PktMax.X, m_RectTitelFeld.Lines[2].m_PktAussen.X);
                PktMax.Y = Math.Max(PktMax.Y, m_RectTitelFeld.Lines[2].m_PktAussen.Y);
            }

        }

        /// <summary>
        /// Computes the whole layout in paper millimetres, in this order: strip widths and mask,
        /// title position and reserve, and the strip and map rectangles in one of two sizing
        /// branches. Then come the world size of the map, the text frame, the title field and its
        /// sections, and finally a shift so the lowest lower-left corner lies at the origin. It
        /// also rewrites several settings (strip flag, text frame flag and size, map or maximum
        /// size), so those fields hold the effective values afterwards.
        /// </summary>
        internal void Berechnen()
        {
            bool bKlLsu = false;    // Koordinatenleiste links
            bool bKlRso = false;    // Koordinatenleiste rechts
            bool bKlLso = false;    // Koordinatenleiste oben
            bool bKlRsu = false;    // Koordinatenleiste unten

            double dKlLuX, dKlRuX, dKlLoX, dKlLmX;
            double dAddX, dAddY;

            aldenor.GEO.Point3D BasePoint = new aldenor.GEO.Point3D();

            m_dKlStrichstaerkeMM05 = m_dKlStrichstaerkeMM / 2;
            // The scale factor is refreshed here, which is why changes to m_dMasstab take effect
            // only after this method.
            m_dFaktorMMtoWK = m_dMasstab * 0.001;

            dKlLuX = dKlRuX = dKlLoX = dKlLmX = 0.0F;
            bKlLsu = bKlRso = bKlLso = bKlRsu = false;

            // The strip flag follows the style: anything but KEINE turns it on, whatever Load
            // read.
            m_bMitKoordleiste = true;
            m_nKlStilMask = 0;
            // Each active side adds strip width minus line width to that side (18 mm with the
            // defaults) and sets a flag for the inner frame's line on that side. Pairing the cases
            // with the mask shows the sides: dKlLuX is left, dKlLoX top, dKlRuX right and dKlLmX
            // bottom, and the mask adds 1, 4, 2 and 8 for them. For example, RECHTS_UNTEN gives 2
            // + 8 = 10.
            switch (m_eKlStil)
            {
                case egtcMAP_KoordLeiste.KEINE:
                    m_bMitKoordleiste = false;
                    break;
                case egtcMAP_KoordLeiste.LINKS_OBEN:
                    dKlLuX += (m_dKlBreiteMM - m_dKlStrichstaerkeMM);
                    dKlLoX += (m_dKlBreiteMM - m_dKlStrichstaerkeMM);
                    bKlLsu = true;
                    bKlLso = true;
                    m_nKlStilMask = 5;
                    break;
                case egtcMAP_KoordLeiste.LINKS_UNTEN:
                    dKlLuX += (m_dKlBreiteMM - m_dKlStrichstaerkeMM);
                    dKlLmX += (m_dKlBreiteMM - m_dKlStrichstaerkeMM);
                    bKlLsu = true;
                    bKlRsu = true;
                    m_nKlStilMask = 9;
                    break;
                case egtcMAP_KoordLeiste.RECHTS_OBEN:
                    dKlRuX += (m_dKlBreiteMM - m_dKlStrichstaerkeMM);
                    dKlLoX += (m_dKlBreiteMM - m_dKlStrichstaerkeMM);
                    bKlRso = true;
                    bKlLso = true;
                    m_nKlStilMask = 6;
                    break;
                case egtcMAP_KoordLeiste.RECHTS_UNTEN:
                    dKlRuX += (m_dKlBreiteMM - m_dKlStrichstaerkeMM);
                    dKlLmX += (m_dKlBreiteMM - m_dKlStrichstaerkeMM);
                    bKlRso = true;
                    bKlRsu = true;
                    m_nKlStilMask = 10;
                    break;
                case egtcMAP_KoordLeiste.LINKS_RECHTS_OBEN:
                    dKlLuX += (m_dKlBreiteMM - m_dKlStrichstaerkeMM);
                    dKlRuX += (m_dKlBreiteMM - m_dKlStrichstaerkeMM);
                    dKlLoX += (m_dKlBreiteMM - m_dKlStrichstaerkeMM);
                    bKlLsu = true;
                    bKlRso = true;
                    bKlLso = true;
                    m_nKlStilMask = 7;
                    break;
                case egtcMAP_KoordLeiste.LINKS_RECHTS_UNTEN:
                    dKlLuX += (m_dKlBreiteMM - m_dKlStrichstaerkeMM);
                    dKlRuX += (m_dKlBreiteMM - m_dKlStrichstaerkeMM);
                    dKlLmX += (m_dKlBreiteMM - m_dKlStrichstaerkeMM);
                    bKlLsu = true;
                    bKlRso = true;
                    bKlRsu = true;
                    m_nKlStilMask = 11;
                    break;
                case egtcMAP_KoordLeiste.LINKS_OBEN_UNTEN:
                    dKlLuX += (m_dKlBreiteMM - m_dKlStrichstaerkeMM);
                    dKlLoX += (m_dKlBreiteMM - m_dKlStrichstaerkeMM);
                    dKlLmX += (m_dKlBreiteMM - m_dKlStrichstaerkeMM);
                    bKlLsu = true;
                    bKlLso = true;
                    bKlRsu = true;
                    m_nKlStilMask = 13;
                    break;
                case egtcMAP_KoordLeiste.RECHTS_OBEN_UNTEN:
                    dKlRuX += (m_dKlBreiteMM - m_dKlStrichstaerkeMM);
                    dKlLoX += (m_dKlBreiteMM - m_dKlStrichstaerkeMM);
                    dKlLmX += (m_dKlBreiteMM - m_dKlStrichstaerkeMM);
                    bKlLso = true;
                    bKlRso = true;
                    bKlRsu = true;
                    m_nKlStilMask = 14;
                    break;
                case egtcMAP_KoordLeiste.LINKS_RECHTS_OBEN_UNTEN:
                    dKlLuX += (m_dKlBreiteMM - m_dKlStrichstaerkeMM);
                    dKlRuX += (m_dKlBreiteMM - m_dKlStrichstaerkeMM);
                    dKlLoX += (m_dKlBreiteMM - m_dKlStrichstaerkeMM);
                    dKlLmX += (m_dKlBreiteMM - m_dKlStrichstaerkeMM);
                    bKlLsu = true;
                    bKlLso = true;
                    bKlRsu = true;
                    bKlRso = true;
                    m_nKlStilMask = 15;
                    break;
            }

            BasePoint.X = 0;
            BasePoint.Y = 0;

            dAddX = dAddY = 0;
            m_nTtlPosMask = 0;

            // The title position decides where the text frame goes and how much of the sheet it
            // reserves. Inside positions drop the text frame. Below-outside positions make it
            // sheet-wide and reserve its height in dAddY; right-side positions make it sheet-tall
            // and reserve its width in dAddX. When both title and frame exist, the frame takes the
            // title's height or width, so the reserve equals the title size.
            if (m_bMitTitel || m_bMitTextRahmen)
            {
                // Without a text frame its size is zeroed, so no placement below adds it.
                if (!m_bMitTextRahmen)
                {
                    m_dTxtBreiteMM = 0;
                    m_dTxtHoeheMM = 0;
                }

                switch (m_eTtlPosition)
                {
                    // Inside positions: 26 = 16 + 8 + 2 and 25 = 16 + 8 + 1. Bit 1 decides between
                    // the map's left and right lower corner.
                    case egtcMAP_POS_TITEL.RECHTS_UNTEN_INNEN:
                        m_bMitTextRahmen = false;
                        m_nTtlPosMask = 26;
                        m_dTxtBreiteMM = 0;
                        m_dTxtHoeheMM = 0;
                        break;

                    case egtcMAP_POS_TITEL.LINKS_UNTEN_INNEN:
                        m_bMitTextRahmen = false;
                        m_nTtlPosMask = 25;
                        m_dTxtBreiteMM = 0;
                        m_dTxtHoeheMM = 0;
                        break;

                    // 42 = 32 + 8 + 2 has neither the inside bit nor the right-of-map bit, so a
                    // text frame goes below the map and the title into its right corner. For
                    // example, with a frame and a 100 mm high title, the frame becomes 100 mm high
                    // and the sheet loses 100 mm of height.
                    case egtcMAP_POS_TITEL.RECHTS_UNTERH_AUSSEN:
                        m_nTtlPosMask = 42;
                        if (m_bMitTextRahmen)
                            m_dTxtBreiteMM = m_dPfmtMaxBreiteMM;
                        if (m_bMitTitel && m_bMitTextRahmen)
                            m_dTxtHoeheMM = m_dTtlHoeheMM;
                        if (m_bMitTextRahmen)
                            dAddY = m_dTxtHoeheMM;
                        if (m_bMitTitel)
                            dAddY = m_dTtlHoeheMM;
                        break;

                    // 41 = 32 + 8 + 1: the same as above, with the title in the left corner.
                    case egtcMAP_POS_TITEL.LINKS_UNTERH_AUSSEN:
                        m_nTtlPosMask = 41;
                        if (m_bMitTextRahmen)
                            m_dTxtBreiteMM = m_dPfmtMaxBreiteMM;
                        if (m_bMitTitel && m_bMitTextRahmen)
                            m_dTxtHoeheMM = m_dTtlHoeheMM;
                        if (m_bMitTextRahmen)
                            dAddY = m_dTxtHoeheMM;
                        if (m_bMitTitel)
                            dAddY = m_dTtlHoeheMM;
                        break;

                    // 106 = 64 + 32 + 8 + 2: right of the map without the top bit. The title sits
                    // at the bottom of the right-hand frame or, without a frame, next to the
                    // strip's lower-right corner.
                    case egtcMAP_POS_TITEL.RECHTS_UNTEN:
                        m_nTtlPosMask = 106;
                        if (m_bMitTextRahmen)
                            m_dTxtHoeheMM = m_dPfmtMaxHoeheMM;
                        if (m_bMitTitel && m_bMitTextRahmen)
                            m_dTxtBreiteMM = m_dTtlBreiteMM;
                        if (m_bMitTextRahmen)
                            dAddX = m_dTxtBreiteMM;
                        if (m_bMitTitel)
                            dAddX = m_dTtlBreiteMM;
                        break;

                    // 101 = 64 + 32 + 4 + 1: right of the map with the top bit, so the title is
                    // placed against the top.
                    case egtcMAP_POS_TITEL.RECHTS_OBEN:
                        m_nTtlPosMask = 101;
                        if (m_bMitTextRahmen)
                            m_dTxtHoeheMM = m_dPfmtMaxHoeheMM;
                        if (m_bMitTitel && m_bMitTextRahmen)
                            m_dTxtBreiteMM = m_dTtlBreiteMM;
                        if (m_bMitTextRahmen)
                            dAddX = m_dTxtBreiteMM;
                        if (m_bMitTitel)
                            dAddX = m_dTtlBreiteMM;
                        break;
                }
            }

            // Given map size: the inner rectangle is built at the origin from m_dPfmtBreiteMM ×
            // m_dPfmtHoeheMM and the strip rectangle grows from it by the strip widths. The
            // resulting outer size becomes the maximum sheet size. The title and text frame
            // reserves play no part in this branch.
            if (m_bPfmtUserDefined && !m_bPfmtAnpassen)
            {
                m_RectKlInnenMM.SetInnen(BasePoint.X,
                                        BasePoint.Y,
                                        BasePoint.Z,
                                        m_dPfmtBreiteMM,
                                        m_dPfmtHoeheMM);

                m_RectKlInnenMM.BerechneAussen(m_dKlStrichstaerkeMM,
                                                m_dKlStrichstaerkeMM,
                                                m_dKlStrichstaerkeMM,
                                                m_dKlStrichstaerkeMM);

                m_RectKlInnenMM.Copy(m_RectKlAussenMM);
                m_RectKlAussenMM.AddAussen(dKlLuX, dKlLoX, dKlRuX, dKlLmX);
                m_RectKlAussenMM.BerechneInnen(m_dKlStrichstaerkeMM,
                                                m_dKlStrichstaerkeMM,
                                                m_dKlStrichstaerkeMM,
                                                m_dKlStrichstaerkeMM);
                m_RectKlAussenMM.SetDraw(true, true, true, true);
                m_RectKlInnenMM.SetDraw(bKlLsu, bKlLso, bKlRso, bKlRsu);

                // Outer width and height, from the lower-left to the upper-right outer corner, are
                // written back as the sheet maximum.
                m_dPfmtMaxBreiteMM = m_RectKlAussenMM.m_clLines[2].m_PktAussen.X
                                    - m_RectKlAussenMM.m_clLines[0].m_PktAussen.X;
                m_dPfmtMaxHoeheMM = m_RectKlAussenMM.m_clLines[2].m_PktAussen.Y
                                    - m_RectKlAussenMM.m_clLines[0].m_PktAussen.Y;

            }
            else
            {
                // From the sheet size: the strip rectangle takes the maximum size minus the
                // reserve for an outside text frame or title. For example, a 270 mm high sheet
                // with a 100 mm title below leaves 170 mm. The inner map rectangle is then shrunk
                // from it by the strip widths.
                m_RectKlAussenMM.SetAussen(BasePoint.X,
                                            BasePoint.Y,
                                            BasePoint.Z,
                                            m_dPfmtMaxBreiteMM - dAddX,
                                            m_dPfmtMaxHoeheMM - dAddY);

                m_RectKlAussenMM.BerechneInnen( m_dKlStrichstaerkeMM,
                                                m_dKlStrichstaerkeMM,
                                                m_dKlStrichstaerkeMM,
                                                m_dKlStrichstaerkeMM);

                m_RectKlInnenMM.Copy(m_RectKlAussenMM);
                m_RectKlInnenMM.SubAussen(dKlLuX, dKlLoX, dKlRuX, dKlLmX);
                m_RectKlInnenMM.BerechneInnen(  m_dKlStrichstaerkeMM,
                                                m_dKlStrichstaerkeMM,
                                                m_dKlStrichstaerkeMM,
                                                m_dKlStrichstaerkeMM);
                m_RectKlAussenMM.SetDraw(true, true, true, true);
                m_RectKlInnenMM.SetDraw(bKlLsu, bKlLso, bKlRso, bKlRsu);

                // The map size is read back from the inner rectangle's inner corners, i.e. the
                // area left after the strips and line widths.
                m_dPfmtBreiteMM = m_RectKlInnenMM.m_clLines[2].m_PktInnen.X
                                - m_RectKlInnenMM.m_clLines[0].m_PktInnen.X;
                m_dPfmtHoeheMM = m_RectKlInnenMM.m_clLines[2].m_PktInnen.Y
                                - m_RectKlInnenMM.m_clLines[0].m_PktInnen.Y;
            }

            // World size of the map; for example, 160 mm at 1:5000 (factor 5) gives 800 units.
            m_dPfmtBreiteWK = m_dPfmtBreiteMM * m_dFaktorMMtoWK;
            m_dPfmtHoeheWK = m_dPfmtHoeheMM * m_dFaktorMMtoWK;

            if (m_bMitTextRahmen)
            {
                // Text frame right of the map: it starts at the strip rectangle's lower-right
                // outer corner and is as tall as the sheet. Its first (left) side gets no line
                // width and is not drawn, since that edge lies on the strip rectangle's right
                // edge.
                if ((m_nTtlPosMask & 64) == 64) // Textfeld am rechten Rand
                {
                    m_RectTextFeld.SetAussen(m_RectKlAussenMM.m_clLines[3].m_PktAussen.X,
                                            m_RectKlAussenMM.m_clLines[3].m_PktAussen.Y,
                                            0.0F,
                                            m_dTxtBreiteMM,
                                            m_dPfmtMaxHoeheMM);

                    m_RectTextFeld.BerechneInnen(0,
                                                m_dKlStrichstaerkeMM,
                                                m_dKlStrichstaerkeMM,
                                                m_dKlStrichstaerkeMM);
                    m_RectTextFeld.SetDraw(false, true, true, true);

                    // Titelfeld bezieht sich auf Textfeld
                    if (m_bMitTitel)
                    {
                        double dLw = 0;

                        // Title at the top of the frame, with its top edge at the frame's
                        // upper-left corner. The bottom line width comes from the lowest enabled
                        // section (3, then 2, else 1), and only that bottom line is drawn.
                        if ((m_nTtlPosMask & 4) == 4) // Titelfeld oben
                        {
                            // Linienbreite
                            if (m_clAbs3.m_bTtl)
                                dLw = m_clAbs3.m_dStrichstaerkeMM;
                            else if (m_clAbs2.m_bTtl)
                                dLw = m_clAbs2.m_dStrichstaerkeMM;
                            else
                                dLw = m_clAbs1.m_dStrichstaerkeMM;

                            m_RectTitelFeld.SetAussen(m_RectTextFeld.m_clLines[1].m_PktAussen.X,
                                                        m_RectTextFeld.m_clLines[1].m_PktAussen.Y - m_dTtlHoeheMM,
                                                        0.0F,
                                                        m_dTtlBreiteMM,
                                                        m_dTtlHoeheMM);

                            m_RectTitelFeld.BerechneInnen(0,
                                                            m_dKlStrichstaerkeMM,
                                                            m_dKlStrichstaerkeMM,
                                                            dLw);
                            m_RectTitelFeld.SetDraw(false, false, false, true);
                        }
                        else    // Titelfeld unten
                        {
                            // Linienbreite
                            if (m_clAbs1.m_bTtl)
                                dLw = m_clAbs1.m_dStrichstaerkeMM;
                            else if (m_clAbs2.m_bTtl)
                                dLw = m_clAbs2.m_dStrichstaerkeMM;
                            else
                                dLw = m_clAbs3.m_dStrichstaerkeMM;

                            // Title at the bottom of the frame, sharing its lower-left corner. The
                            // top line width comes from the highest enabled section (1, then 2,
                            // else 3), and only the top line is drawn.
                            m_RectTitelFeld.SetAussen(m_RectTextFeld.m_clLines[0].m_PktAussen.X,
                                                        m_RectTextFeld.m_clLines[0].m_PktAussen.Y,
                                                        0.0F,
                                                        m_dTtlBreiteMM,
                                                        m_dTtlHoeheMM);
                            m_RectTitelFeld.BerechneInnen(0,
                                                            dLw,
                                                            m_dKlStrichstaerkeMM,
                                                            m_dKlStrichstaerkeMM);
                            m_RectTitelFeld.SetDraw(false, true, false, false);
                        }
                    }
                }
                else  // Textfeld unterhalb des Planes
                {
                    // Text frame below the map: its top edge is the strip rectangle's bottom edge
                    // and its width is the sheet width. The top side gets no line width and is not
                    // drawn.
                    m_RectTextFeld.SetAussen(m_RectKlAussenMM.m_clLines[0].m_PktAussen.X, // linke untere Ecke der Koordinatenleiste
                                            m_RectKlAussenMM.m_clLines[0].m_PktAussen.Y - m_dTxtHoeheMM,
                                            0.0F,
                                            m_dPfmtMaxBreiteMM, // PfmaxBreite == TxtBreite
                                            m_dTxtHoeheMM);

                    m_RectTextFeld.BerechneInnen(m_dKlStrichstaerkeMM,
                                                0,
                                                m_dKlStrichstaerkeMM,
                                                m_dKlStrichstaerkeMM);
                    m_RectTextFeld.SetDraw(true, false, true, true);

                    if (m_bMitTitel)
                    {
                        // The title's inner side line takes section 2's width, then section 1's,
                        // else section 3's.
                        double dLw = 0;

                        // Linienbreite
                        if (m_clAbs2.m_bTtl)
                            dLw = m_clAbs2.m_dStrichstaerkeMM;
                        else if (m_clAbs1.m_bTtl)
                            dLw = m_clAbs1.m_dStrichstaerkeMM;
                        else
                            dLw = m_clAbs3.m_dStrichstaerkeMM;

                        // In the frame's left corner, only the title's right side, which faces the
                        // rest of the frame, gets that width and is drawn. The right-corner case
                        // mirrors this on the left side.
                        if ((m_nTtlPosMask & 1) == 1) // links-UNTEN
                        {
                            m_RectTitelFeld.SetAussen(m_RectTextFeld.m_clLines[0].m_PktAussen.X,
                                                        m_RectTextFeld.m_clLines[0].m_PktAussen.Y,
                                                        0.0F,
                                                        m_dTtlBreiteMM,
                                                        m_dTtlHoeheMM);

                            m_RectTitelFeld.BerechneInnen(m_dKlStrichstaerkeMM,
                                                            0,
                                                            dLw,
                                                            m_dKlStrichstaerkeMM);
                            m_RectTitelFeld.SetDraw(false, false, true, false);
                        }
                        else // rechts-UNTEN
                        {
                            m_RectTitelFeld.SetAussen(m_RectTextFeld.m_clLines[3].m_PktAussen.X - m_dTtlBreiteMM,
                                                        m_RectTextFeld.m_clLines[3].m_PktAussen.Y,
                                                        0.0F,
                                                        m_dTtlBreiteMM,
                                                        m_dTtlHoeheMM);

                            m_RectTitelFeld.BerechneInnen(dLw,
                                                            0,
                                                            m_dKlStrichstaerkeMM,
                                                            m_dKlStrichstaerkeMM);
                            m_RectTitelFeld.SetDraw(true, false, false, false);
                        }
                    }
                }
            }
            else if (m_bMitTitel)
            {
                // Title without a text frame, either inside the map or outside the strip.
                double dLw = 0;
                double dLw1;

                // Inside the map the title sits in the inner rectangle's lower-left or lower-right
                // corner. dLw (section 1 first) sets its top line and dLw1 (section 2 first) the
                // side facing the map. Only those two lines are drawn, because the other two lie
                // on the map frame.
                if ((m_nTtlPosMask & 16) == 16) // Titelfeld innen
                {
                    // Linienbreite
                    if (m_clAbs1.m_bTtl)
                        dLw = m_clAbs1.m_dStrichstaerkeMM;
                    else if (m_clAbs2.m_bTtl)
                        dLw = m_clAbs2.m_dStrichstaerkeMM;
                    else
                        dLw = m_clAbs3.m_dStrichstaerkeMM;

                    // Linienbreite
                    if (m_clAbs2.m_bTtl)
                        dLw1 = m_clAbs2.m_dStrichstaerkeMM;
                    else if (m_clAbs1.m_bTtl)
                        dLw1 = m_clAbs1.m_dStrichstaerkeMM;
                    else
                        dLw1 = m_clAbs3.m_dStrichstaerkeMM;

                    if ((m_nTtlPosMask & 1) == 1) // links-UNTEN-INNEN
                    {
                        m_RectTitelFeld.SetAussen(m_RectKlInnenMM.m_clLines[0].m_PktAussen.X,
                                                    m_RectKlInnenMM.m_clLines[0].m_PktAussen.Y,
                                                    0.0F,
                                                    m_dTtlBreiteMM,
                                                    m_dTtlHoeheMM);

                        m_RectTitelFeld.BerechneInnen(m_dKlStrichstaerkeMM,
                                                        dLw,
                                                        dLw1,
                                                        m_dKlStrichstaerkeMM);
                        m_RectTitelFeld.SetDraw(false, true, true, false);
                    }
                    else // rechts-UNTEN-INNEN
                    {
                        m_RectTitelFeld.SetAussen(m_RectKlInnenMM.m_clLines[3].m_PktAussen.X - m_dTtlBreiteMM,
                                                    m_RectKlInnenMM.m_clLines[3].m_PktAussen.Y,
                                                    0.0F,
                                                    m_dTtlBreiteMM,
                                                    m_dTtlHoeheMM);

                        m_RectTitelFeld.BerechneInnen(dLw1,
                                                        dLw,
                                                        m_dKlStrichstaerkeMM,
                                                        m_dKlStrichstaerkeMM);
                        m_RectTitelFeld.SetDraw(true, true, false, false);
                    }
                }
                else // Titelfeld außerhalb des Planes
                {
                    // Linienbreiten Titlefeld
                    if (m_clAbs2.m_bTtl)
                        dLw1 = m_clAbs2.m_dStrichstaerkeMM;
                    else if (m_clAbs1.m_bTtl)
                        dLw1 = m_clAbs1.m_dStrichstaerkeMM;
                    else
                        dLw1 = m_clAbs3.m_dStrichstaerkeMM;

                    // Right of the strip: the left side gets no width and is not drawn, because it
                    // lies on the strip rectangle's right edge. The title hangs from the top
                    // corner or stands on the bottom corner.
                    if ((m_nTtlPosMask & 64) == 64) // rechts neben dem Plan
                    {
                        if ((m_nTtlPosMask & 4) == 4) // rechts oben
                        {
                            m_RectTitelFeld.SetAussen(m_RectKlAussenMM.m_clLines[2].m_PktAussen.X,
                                                        m_RectKlAussenMM.m_clLines[2].m_PktAussen.Y - m_dTtlHoeheMM,
                                                        0.0F,
                                                        m_dTtlBreiteMM,
                                                        m_dTtlHoeheMM);

                            m_RectTitelFeld.BerechneInnen(0,
                                                            dLw1,
                                                            dLw1,
                                                            dLw1);
                            m_RectTitelFeld.SetDraw(false, true, true, true);
                        }
                        else // rechts unten
                        {
                            m_RectTitelFeld.SetAussen(m_RectKlAussenMM.m_clLines[3].m_PktAussen.X,
                                                        m_RectKlAussenMM.m_clLines[3].m_PktAussen.Y,
                                                        0.0F,
                                                        m_dTtlBreiteMM,
                                                        m_dTtlHoeheMM);

                            m_RectTitelFeld.BerechneInnen(0,
                                                            dLw1,
                                                            dLw1,
                                                            dLw1);
                            m_RectTitelFeld.SetDraw(false, true, true, true);
                        }

                    }
                    else // unterhalb des Planes
                    {

                        // Below the strip: the top side gets no width and is not drawn, because it
                        // lies on the strip rectangle's bottom edge. The title aligns with the
                        // left or right outer corner.
                        if ((m_nTtlPosMask & 1) == 1) // links unterhalb
                        {
                            m_RectTitelFeld.SetAussen(m_RectKlAussenMM.m_clLines[0].m_PktAussen.X,
                                                        m_RectKlAussenMM.m_clLines[0].m_PktAussen.Y - m_dTtlHoeheMM,
                                                        0.0F,
                                                        m_dTtlBreiteMM,
                                                        m_dTtlHoeheMM);

                            m_RectTitelFeld.BerechneInnen(dLw1,
                                                            0,
                                                            dLw1,
                                                            dLw1);
                            m_RectTitelFeld.SetDraw(true, false, true, true);
                        }
                        else // rechts unterhalb
                        {
                            m_RectTitelFeld.SetAussen(m_RectKlAussenMM.m_clLines[3].m_PktAussen.X - m_dTtlBreiteMM,
                                                        m_RectKlAussenMM.m_clLines[0].m_PktAussen.Y - m_dTtlHoeheMM,
                                                        0.0F,
                                                        m_dTtlBreiteMM,
                                                        m_dTtlHoeheMM);

                            m_RectTitelFeld.BerechneInnen(dLw1,
                                                            0,
                                                            dLw1,
                                                            dLw1);
                            m_RectTitelFeld.SetDraw(true, false, true, true); // wie vor
                        }
                    }
                }
            }

            // Abschnitte im Titelfeld

            if (m_bMitTitel)
            {
                // Sections are stacked upward from the title's lower-left outer corner. Pkt is the
                // base of the next section, and dLw carries the width of the line below it,
                // starting with the title's bottom line (Lines[3]).
                aldenor.GEO.Point3D Pkt = new aldenor.GEO.Point3D(m_RectTitelFeld.m_clLines[0].m_PktAussen);
                double dLw = m_RectTitelFeld.Lines[3].m_dLineWidth;

                // Every section rectangle is first set to draw nothing; only the SetDraw calls
                // below enable dividers.
                m_clAbs1.m_Rect.SetDraw(false, false, false, false);
                m_clAbs2.m_Rect.SetDraw(false, false, false, false);
                m_clAbs3.m_Rect.SetDraw(false, false, false, false);
                m_clAbs1.m_RectFeld1.SetDraw(false, false, false, false);
                m_clAbs1.m_RectFeld2.SetDraw(false, false, false, false);
                m_clAbs3.m_RectFeld1.SetDraw(false, false, false, false);
                m_clAbs3.m_RectFeld2.SetDraw(false, false, false, false);

                if (m_clAbs3.m_bTtl)
                {
                    // Section 3 is taller by dLw1, the width of the divider above it. That width
                    // belongs to the next enabled section (2, then 1, else 3 itself).
                    double dLw1 = 0;

                    // Linienbreiten
                    if (m_clAbs2.m_bTtl)
                        dLw1 = m_clAbs2.m_dStrichstaerkeMM;
                    else if (m_clAbs1.m_bTtl)
                        dLw1 = m_clAbs1.m_dStrichstaerkeMM;
                    else
                        dLw1 = m_clAbs3.m_dStrichstaerkeMM;

                    m_clAbs3.m_Rect.SetAussen(Pkt.X,
                                                Pkt.Y,
                                                0.0F,
                                                m_dTtlBreiteMM,
                                                m_clAbs3.m_dTtlHoeheMM + dLw1);

                    m_clAbs3.m_Rect.BerechneInnen(m_RectTitelFeld.Lines[0].m_dLineWidth,
                                                    dLw1,
                                                    m_RectTitelFeld.Lines[2].m_dLineWidth,
                                                    dLw);
                    m_clAbs3.m_Rect.SetDraw(false, false, false, false);
                    m_clAbs3.m_Rect.LineType = m_clAbs3.m_csLineTyp;

                    // Split section: field 1 ends at the left edge plus m_dTtlFeld1BreiteMM, and
                    // field 2 starts at field 1's inner right edge. The divider is therefore field
                    // 1's right side, the only line field 1 draws. For example, a left edge at 0
                    // with a field width of 40 puts the divider's outer edge at 40.
                    if (m_clAbs3.m_bTtlFeld2)
                    {
                        m_clAbs3.m_RectFeld1.Copy(m_clAbs3.m_Rect);
                        m_clAbs3.m_RectFeld2.Copy(m_clAbs3.m_Rect);

                        m_clAbs3.m_RectFeld1.m_clLines[2].m_PktAussen.X =
                            m_clAbs3.m_RectFeld1.m_clLines[0].m_PktAussen.X + m_clAbs3.m_dTtlFeld1BreiteMM;
                        m_clAbs3.m_RectFeld1.m_clLines[3].m_PktAussen.X =
                            m_clAbs3.m_RectFeld1.m_clLines[0].m_PktAussen.X + m_clAbs3.m_dTtlFeld1BreiteMM;

                        m_clAbs3.m_RectFeld1.BerechneInnen(m_RectTitelFeld.Lines[0].m_dLineWidth,
                                                            dLw1,
                                                            m_clAbs3.m_dStrichstaerkeMM,
                                                            dLw);
                        m_clAbs3.m_RectFeld1.SetDraw(false, false, true, false);

                        m_clAbs3.m_RectFeld2.m_clLines[0].m_PktAussen.X
                            = m_clAbs3.m_RectFeld1.m_clLines[3].m_PktInnen.X;
                        m_clAbs3.m_RectFeld2.m_clLines[1].m_PktAussen.X =
                            m_clAbs3.m_RectFeld1.m_clLines[2].m_PktInnen.X;

                        m_clAbs3.m_RectFeld2.BerechneInnen(m_RectTitelFeld.Lines[0].m_dLineWidth,
                                                            dLw1,
                                                            m_clAbs3.m_dStrichstaerkeMM,
                                                            dLw);
                        m_clAbs3.m_RectFeld2.SetDraw(false, false, false, false);
                    }
                    else
                    {
                        m_clAbs3.m_RectFeld1.Copy(m_clAbs3.m_Rect);
                        m_clAbs3.m_RectFeld1.BerechneInnen(m_RectTitelFeld.Lines[0].m_dLineWidth,
                                                            dLw1,
                                                            m_clAbs3.m_dStrichstaerkeMM,
                                                            m_RectTitelFeld.Lines[3].m_dLineWidth);

                        m_clAbs3.m_RectFeld1.SetDraw(false, false, false, false);
                    }

                    // The next section starts above section 3's top line, at its inner top edge.
                    Pkt.Set(  m_clAbs3.m_Rect.m_clLines[0].m_PktAussen.X,
                                m_clAbs3.m_Rect.m_clLines[1].m_PktInnen.Y,
                                0.0F);
                    dLw = dLw1;
                }

                if (m_clAbs2.m_bTtl)
                {
                    // Section 2 has a fixed height. It draws its top line only when section 1
                    // exists above it, and its bottom line only when section 3 exists below it.
                    m_clAbs2.m_Rect.SetAussen(  Pkt.X,
                                                Pkt.Y,
                                                0.0F,
                                                m_dTtlBreiteMM,
                                                m_clAbs2.m_dTtlHoeheMM);

                    m_clAbs2.m_Rect.BerechneInnen(m_RectTitelFeld.Lines[0].m_dLineWidth,
                                                m_clAbs2.m_dStrichstaerkeMM,
                                                m_RectTitelFeld.Lines[2].m_dLineWidth,
                                                dLw);

                    m_clAbs2.m_Rect.SetDraw(false, m_clAbs1.m_bTtl, false, m_clAbs3.m_bTtl);
                    m_clAbs2.m_Rect.LineType = m_clAbs2.m_csLineTyp;

                    Pkt.Set(m_clAbs2.m_Rect.m_clLines[0].m_PktAussen.X,
                            m_clAbs2.m_Rect.m_clLines[1].m_PktInnen.Y,
                            0.0F);
                    dLw = m_clAbs2.m_dStrichstaerkeMM;
                }

                if (m_clAbs1.m_bTtl)
                {
                    // Section 1 takes whatever height is left up to the title's top outer edge.
                    m_clAbs1.m_Rect.SetAussen(Pkt.X,
                                                Pkt.Y,
                                                0.0F,
                                                m_dTtlBreiteMM,
                                                m_RectTitelFeld.m_clLines[2].m_PktAussen.Y - Pkt.Y);

                    m_clAbs1.m_Rect.BerechneInnen(m_RectTitelFeld.Lines[0].m_dLineWidth,
                                                    m_RectTitelFeld.Lines[1].m_dLineWidth,
                                                    m_RectTitelFeld.Lines[2].m_dLineWidth,
                                                    dLw);

                    m_clAbs1.m_Rect.SetDraw(false, false, false, false);
                    m_clAbs1.m_Rect.LineType = m_clAbs1.m_csLineTyp;

                    // Section 1 draws its own bottom line only when section 3 sits directly below
                    // it, i.e. when section 2 is absent.
                    bool bDraw = !m_clAbs2.m_bTtl && m_clAbs3.m_bTtl;

                    if (m_clAbs1.m_bTtlFeld2)
                    {
                        m_clAbs1.m_RectFeld1.Copy(m_clAbs1.m_Rect);
                        m_clAbs1.m_RectFeld2.Copy(m_clAbs1.m_Rect);

                        m_clAbs1.m_RectFeld1.m_clLines[2].m_PktAussen.X =
                            m_clAbs1.m_RectFeld1.m_clLines[0].m_PktAussen.X + m_clAbs1.m_dTtlFeld1BreiteMM;
                        m_clAbs1.m_RectFeld1.m_clLines[3].m_PktAussen.X = m_clAbs1.m_RectFeld1.m_clLines[0].m_PktAussen.X + m_clAbs1.m_dTtlFeld1BreiteMM;

                        m_clAbs1.m_RectFeld1.BerechneInnen(m_RectTitelFeld.Lines[0].m_dLineWidth,
                                                            m_RectTitelFeld.Lines[1].m_dLineWidth,
                                                            m_clAbs2.m_dStrichstaerkeMM,
                                                            dLw);
                        m_clAbs1.m_RectFeld1.SetDraw(false, false, true, bDraw);

                        m_clAbs1.m_RectFeld2.m_clLines[0].m_PktAussen.X =
                            m_clAbs1.m_RectFeld1.m_clLines[3].m_PktInnen.X;
                        m_clAbs1.m_RectFeld2.m_clLines[1].m_PktAussen.X =
                            m_clAbs1.m_RectFeld1.m_clLines[2].m_PktInnen.X;

                        m_clAbs1.m_RectFeld2.BerechneInnen(m_RectTitelFeld.Lines[0].m_dLineWidth,
                                                            m_RectTitelFeld.Lines[1].m_dLineWidth,
                                                            m_clAbs3.m_dStrichstaerkeMM,
                                                            dLw);
                        m_clAbs1.m_RectFeld2.SetDraw(false, false, false, bDraw);
                    }
                    else
                    {
                        m_clAbs1.m_RectFeld1.Copy(m_clAbs1.m_Rect);
                        m_clAbs1.m_RectFeld1.BerechneInnen(m_RectTitelFeld.Lines[0].m_dLineWidth, m_RectTitelFeld.Lines[1].m_dLineWidth, m_clAbs3.m_dStrichstaerkeMM, dLw);

                        m_clAbs1.m_RectFeld1.SetDraw(false, false, false, bDraw);
                    }
                }
            }

            // Offset auf den Nullpunkt berechnen
            aldenor.GEO.Point3D ofs = new aldenor.GEO.Point3D();

            // Shift so the layout starts at the origin: ofs is minus the lowest lower-left corner
            // of the strip, text frame and title. For example, a 100 mm text frame below the map
            // starts at Y = −100, so every rectangle moves up by 100.
            ofs.X = m_RectKlAussenMM.m_clLines[0].m_PktAussen.X;
            ofs.Y = m_RectKlAussenMM.m_clLines[0].m_PktAussen.Y;

            if (m_bMitTextRahmen)
            {
                ofs.X = Math.Min(ofs.X, m_RectTextFeld.m_clLines[0].m_PktAussen.X);
                ofs.Y = Math.Min(ofs.Y, m_RectTextFeld.m_clLines[0].m_PktAussen.Y);
            }

            if (m_bMitTitel)
            {
                ofs.X = Math.Min(ofs.X, m_RectTitelFeld.m_clLines[0].m_PktAussen.X);
                ofs.Y = Math.Min(ofs.Y, m_RectTitelFeld.m_clLines[0].m_PktAussen.Y);
            }

            ofs.X = -ofs.X;
            ofs.Y = -ofs.Y;
            ofs.Z = 0.0F;

            m_RectKlAussenMM.AddOffset(ofs);
            m_RectKlInnenMM.AddOffset(ofs);
            m_RectTextFeld.AddOffset(ofs);
            m_RectTitelFeld.AddOffset(ofs);

            m_clAbs1.m_Rect.AddOffset(ofs);
            m_clAbs2.m_Rect.AddOffset(ofs);
            m_clAbs3.m_Rect.AddOffset(ofs);

            m_clAbs1.m_RectFeld1.AddOffset(ofs);
            m_clAbs1.m_RectFeld2.AddOffset(ofs);
            m_clAbs3.m_RectFeld1.AddOffset(ofs);
            m_clAbs3.m_RectFeld2.AddOffset(ofs);
        }

        /// <summary>
        /// Opens the file and, if LocateIniFile finds the site-name key, takes the following line
        /// as m_csOrt. A file that cannot be opened, or one that lacks the key, leaves m_csOrt
        /// unchanged.
        /// </summary>
        internal void LoadStandardOrtName(string csFileName)
        {
            StreamReader sr;

            try
            {
                sr = new StreamReader(csFileName);
                if (sr == null)
                    return;
            }
            catch
            {
                return;
            }

            // Ort auslesen
            if (CL_aldenorIO.LocateIniFile(sr, Properties.Resources.IDS_MAP_20008, Properties.Resources.IDS_MAP_20041)) // SetupTitelOrt
            {
                string csLine;

                CL_aldenorIO.NextLineIniFile(sr, out csLine);
                m_csOrt = csLine;
            }

            sr.Close();
        }

        /// <summary>
        /// Virtual; the ini file is located in the user ini folder through Application.
        /// </summary>
        internal virtual void LoadStandardOrtName()
        {
            string csFileName;

            csFileName = Application.FileNameAtUserIniPath(Properties.Resources.IDS_MAP_20007);
            LoadStandardOrtName(csFileName);
        }

        /// <summary>
        /// The old table is cleared and then replaced by a new one built from the document, so any
        /// reference kept to the old table sees an empty list.
        /// </summary>
        internal virtual void LoadLineTypes()
        {
            clTypTbl_LineType.Clear();
            clTypTbl_LineType = VDRAW.CL_aldenorVDRAW.GetLineTypeTable(m_vdDocument);
        }

        /// <summary>
        /// Same replacement as LoadLineTypes, for text styles. Clear and Load pick styles from this
        /// table by position or name.
        /// </summary>
        internal virtual void LoadCharStyles()
        {
            clTypTbl_CharType.Clear();
            clTypTbl_CharType = VDRAW.CL_aldenorVDRAW.GetTextStyleTable(m_vdDocument);
        }

        // Einstellungen aus Datei laden
        internal bool Load(string csDateiname)
        {
            // Reads the settings block by block. LocateIniFile finds a key, NextLineIniFile
            // delivers the lines after it, and columns are split on spaces and tabs. A missing
            // block keeps the current value. A parse error or missing column throws, is caught
            // below and returns false; values assigned before that point stay changed, and
            // Berechnen does not run.
            StreamReader sr;
            string csLine;
            string[] csSplit;
            int nTmpMv, nTmpMv1, nTmpMv2;
            char[] delimiters = { ' ', '\t' };

            // A file that cannot be opened returns false with nothing changed.
            try
            {
                sr = new StreamReader(csDateiname);
                if (sr == null)
                    return false;
            }
            catch
            {
                return false;
            }

            try
            {
                // Kopfdaten
                if (CL_aldenorIO.LocateIniFile(sr, Properties.Resources.IDS_MAP_20200, Properties.Resources.IDS_MAP_20201)) // Setup_Mapdatei 
                {
                    CL_aldenorIO.NextLineIniFile(sr, out csLine);
                    m_dMasstab = double.Parse(csLine);
                    // A negative scale falls back to 1:5000.
                    if (m_dMasstab < 0) m_dMasstab = 5000;
                } // letzter gewählter Masstab

                if (CL_aldenorIO.LocateIniFile(sr, Properties.Resources.IDS_MAP_20200, Properties.Resources.IDS_MAP_20202)) // Setup_Layer 
                {
                    CL_aldenorIO.NextLineIniFile(sr, out csLine);
                    m_csLayer = csLine;
                }

                if (CL_aldenorIO.LocateIniFile(sr, Properties.Resources.IDS_MAP_20200, Properties.Resources.IDS_MAP_20218)) // Setup_Layout 
                {
                    CL_aldenorIO.NextLineIniFile(sr, out csLine);
                    m_csLayout = csLine;
                }

                if (CL_aldenorIO.LocateIniFile(sr, Properties.Resources.IDS_MAP_20200, Properties.Resources.IDS_MAP_20203)) // Setup_DrawWks 
                {
                    CL_aldenorIO.NextLineIniFile(sr, out csLine);
                    nTmpMv = int.Parse(csLine);
                    m_bImWks = (nTmpMv != 0) ? true : false;
                }

                // Papier-Mapdatei
                if (CL_aldenorIO.LocateIniFile(sr, Properties.Resources.IDS_MAP_20200, Properties.Resources.IDS_MAP_20204)) // Setup_PapierMapDatei 
                {
                    CL_aldenorIO.NextLineIniFile(sr, out csLine);
                    // The optional second column is the sheet file name; the sheet table itself is
                    // not reloaded here.
                    csSplit = csLine.Split(delimiters);
                    nTmpMv = int.Parse(csSplit[0]);
                    if (csSplit.Length > 1)
                        m_csPfmtMapDatei = csSplit[1].Trim();
                }

                // Two lines: the user-defined and fit flags, then width, height and, for a named
                // format, its name.
                if (CL_aldenorIO.LocateIniFile(sr, Properties.Resources.IDS_MAP_20200, Properties.Resources.IDS_MAP_20205)) // Setup_Papierformate
                {
                    CL_aldenorIO.NextLineIniFile(sr, out csLine);
                    csSplit = csLine.Split(delimiters);
                    nTmpMv = int.Parse(csSplit[0]);
                    m_bPfmtUserDefined = (nTmpMv != 0) ? true : false;
                    nTmpMv = int.Parse(csSplit[1]);
                    m_bPfmtAnpassen = (nTmpMv != 0) ? true : false;

                    CL_aldenorIO.NextLineIniFile(sr, out csLine);
                    m_nPfmtIndex = -1;

                    if (m_bPfmtUserDefined)
                    {
                        csSplit = csLine.Split(delimiters);
                        m_dPfmtBreiteMM = double.Parse(csSplit[0]);
                        m_dPfmtHoeheMM = double.Parse(csSplit[1]);
                    }
                    else
                    {
                        // For a named format, the maximum size is taken from the first table entry
                        // with that name. An unknown name leaves m_nPfmtIndex at -1 and the
                        // maximum size as before.
                        csSplit = csLine.Split(delimiters);
                        m_dPfmtBreiteMM = double.Parse(csSplit[0]);
                        m_dPfmtHoeheMM = double.Parse(csSplit[1]);
                        m_csPfmtName = csSplit[2].Trim();
                        for (int i = 0; i < clTypTbl_PapierFmt.Count; i++)
                        {
                            if (clTypTbl_PapierFmt.Items[i].m_csName.CompareTo(m_csPfmtName) == 0)
                            {
                                m_nPfmtIndex = i;
                                m_dPfmtMaxBreiteMM = clTypTbl_PapierFmt.Items[i].m_dDeltaX;
                                m_dPfmtMaxHoeheMM = clTypTbl_PapierFmt.Items[i].m_dDeltaY;
                                break;
                            }
                        }
                    }
                }

                // Setup_Koordinatenleiste
                if (CL_aldenorIO.LocateIniFile(sr, Properties.Resources.IDS_MAP_20200, Properties.Resources.IDS_MAP_20206)) // Setup_Koordinatenleiste
                {
                    CL_aldenorIO.NextLineIniFile(sr, out csLine);
                    nTmpMv = int.Parse(csLine);
                    m_bMitKoordleiste = (nTmpMv != 0) ? true : false;

                    // Style and colour come from the second line. A stored NULL style restores the
                    // strip defaults, choosing LINKS_OBEN or KEINE from the on/off flag on the
                    // first line.
                    m_eKlStil = egtcMAP_KoordLeiste.NULL;
                    m_nKlFarbe = -1;

                    // neuerdings auch wieder Farbe
                    CL_aldenorIO.NextLineIniFile(sr, out csLine);
                    csSplit = csLine.Split(delimiters);
                    m_eKlStil = (egtcMAP_KoordLeiste)int.Parse(csSplit[0]);
                    m_nKlFarbe = int.Parse(csSplit[1]);
                    m_dKlBreiteMM = double.Parse(csSplit[2]);
                    m_dKlStrichstaerkeMM = double.Parse(csSplit[3]);

                    // Fehler bei Parameterabfrage bei Versionswechsel
                    if (m_eKlStil == egtcMAP_KoordLeiste.NULL)
                    {
                        m_eKlStil = m_bMitKoordleiste ? egtcMAP_KoordLeiste.LINKS_OBEN : egtcMAP_KoordLeiste.KEINE;
                        m_nKlFarbe = 7;				// WHITE
                        m_dKlBreiteMM = 20;		// 20 mm
                        m_dKlStrichstaerkeMM = 2;	// 2 mm
                    }

                    // falls KoordLeiste vorhanden
                    if (m_bMitKoordleiste)
                    {
                        // The third line (number format, text height, text style) exists only when
                        // the strip is on. The style index is the first text style with that name;
                        // without a match, m_nKlCharTyp keeps its value.
                        CL_aldenorIO.NextLineIniFile(sr, out csLine);
                        csSplit = csLine.Split(delimiters);
                        m_eKlZahlenformat = (egtcMAP_FORMAT)int.Parse(csSplit[0]);
                        m_dKlCharHoeheMM = double.Parse(csSplit[1]);
                        m_csKlCharTyp = csSplit[2].Trim();
                        for (int i = 0; i < clTypTbl_CharType.Count; i++)
                        {
                            if (clTypTbl_CharType[i].m_csBezeichnung.CompareTo(m_csKlCharTyp) == 0)
                            {
                                m_nKlCharTyp = i;
                                break;
                            }
                        }
                    }
                }

                // Setup_Grid
                if (CL_aldenorIO.LocateIniFile(sr, Properties.Resources.IDS_MAP_20200, Properties.Resources.IDS_MAP_20207)) // Setup_Grid
                {
                    // A strip style of KEINE switches the grid off, whatever the file says. The
                    // line type index is the first match by name, or 0.
                    CL_aldenorIO.NextLineIniFile(sr, out csLine);
                    csSplit = csLine.Split(delimiters);
                    m_eGridStil = (egtcMAP_GRID)int.Parse(csSplit[0]);
                    m_dGridLaengeMM = double.Parse(csSplit[1]);
                    m_dGridStepWK = double.Parse(csSplit[2]);
                    m_csGridLineTyp = csSplit[3].Trim();
                    if (m_eKlStil == egtcMAP_KoordLeiste.KEINE)
                        m_eGridStil = egtcMAP_GRID.KEINS;
                    m_nGridLineTyp = 0;
                    for (int i = 0; i < clTypTbl_LineType.Count; i++)
                    {
                        if (clTypTbl_LineType[i].m_csBezeichnung.CompareTo(m_csGridLineTyp) == 0)
                        {
                            m_nGridLineTyp = i;
                            break;
                        }
                    }
                }

                // Setup_Faltmarken
                if (CL_aldenorIO.LocateIniFile(sr, Properties.Resources.IDS_MAP_20200, Properties.Resources.IDS_MAP_20208)) // Setup_Faltmarken
                {
                    CL_aldenorIO.NextLineIniFile(sr, out csLine);
                    nTmpMv = int.Parse(csLine);
                    m_bMitFaltMarken = (nTmpMv != 0) ? true : false;
                }

                // Setup_Title
                if (CL_aldenorIO.LocateIniFile(sr, Properties.Resources.IDS_MAP_20200, Properties.Resources.IDS_MAP_20209)) // Setup_Titel
                {
                    // First line: title on/off, text frame on/off and position. The section blocks
                    // below are read only when the title is on, and each section only when its
                    // flag is set.
                    CL_aldenorIO.NextLineIniFile(sr, out csLine);
                    csSplit = csLine.Split(delimiters);
                    nTmpMv = int.Parse(csSplit[0]);
                    nTmpMv1 = int.Parse(csSplit[1]);
                    m_eTtlPosition = (egtcMAP_POS_TITEL)int.Parse(csSplit[2]);

                    m_bMitTitel = (nTmpMv != 0) ? true : false;
                    m_bMitTextRahmen = (nTmpMv1 != 0) ? true : false;

                    if (m_bMitTitel)
                    {
                        CL_aldenorIO.NextLineIniFile(sr, out csLine);
                        csSplit = csLine.Split(delimiters);
                        m_dTtlBreiteMM = double.Parse(csSplit[0]);
                        m_dTtlHoeheMM = double.Parse(csSplit[1]);

                        // Text frame width and height are optional third and fourth columns.
                        if (csSplit.Length > 2)
                            m_dTxtBreiteMM = double.Parse(csSplit[2]);
                        if (csSplit.Length > 3)
                            m_dTxtHoeheMM = double.Parse(csSplit[3]);

                        CL_aldenorIO.NextLineIniFile(sr, out csLine);
                        csSplit = csLine.Split(delimiters);
                        nTmpMv = int.Parse(csSplit[0]);
                        nTmpMv1 = int.Parse(csSplit[1]);
                        nTmpMv2 = int.Parse(csSplit[2]);
                        m_clAbs1.m_bTtl = (nTmpMv != 0) ? true : false;
                        m_clAbs2.m_bTtl = (nTmpMv1 != 0) ? true : false;
                        m_clAbs3.m_bTtl = (nTmpMv2 != 0) ? true : false;

                        // Abschnitt 1
                        if (m_clAbs1.m_bTtl)
                        {
                            // Four lines: field flags with section height and field widths; logo
                            // flag with an optional logo name; text height, line spacing,
                            // alignment and text style; colour, line width and line type. Style
                            // and line type indices fall back to 0 without a name match.
                            if (CL_aldenorIO.LocateIniFile(sr, Properties.Resources.IDS_MAP_20200, Properties.Resources.IDS_MAP_20210)) // Setup_Titel_Abschnitt1
                            {
                                // Zeile 1
                                CL_aldenorIO.NextLineIniFile(sr, out csLine);
                                csSplit = csLine.Split(delimiters);
                                nTmpMv = int.Parse(csSplit[0]);
                                nTmpMv1 = int.Parse(csSplit[1]);
                                m_clAbs1.m_dTtlHoeheMM = double.Parse(csSplit[2]);
                                m_clAbs1.m_dTtlFeld1BreiteMM = double.Parse(csSplit[3]);
                                m_clAbs1.m_dTtlFeld2BreiteMM = double.Parse(csSplit[4]);
                                m_clAbs1.m_bTtlFeld1 = (nTmpMv != 0) ? true : false;
                                m_clAbs1.m_bTtlFeld2 = (nTmpMv1 != 0) ? true : false;

                                // Zeile 2
                                CL_aldenorIO.NextLineIniFile(sr, out csLine);
                                csSplit = csLine.Split(delimiters);
                                nTmpMv = int.Parse(csSplit[0]);
                                m_bTtlLogo = (nTmpMv != 0) ? true : false;
                                if (csSplit.Length > 1)
                                    m_csTtlLogoName = csSplit[1].Trim();

                                // Zeile 3
                                CL_aldenorIO.NextLineIniFile(sr, out csLine);
                                csSplit = csLine.Split(delimiters);
                                m_clAbs1.m_dCharHoeheMM = double.Parse(csSplit[0]);
                                m_clAbs1.m_dZeilenAbstandMM = double.Parse(csSplit[1]);
                                m_clAbs1.m_eAusrichtung = (egtcMAP_TITEL_TEXT)int.Parse(csSplit[2]);
                                m_clAbs1.m_csCharTyp = csSplit[3].Trim();
                                m_clAbs1.m_nCharTyp = 0;
                                for (int i = 0; i < clTypTbl_CharType.Count; i++)
                                {
                                    if (clTypTbl_CharType[i].m_csBezeichnung.CompareTo(m_clAbs1.m_csCharTyp) == 0)
                                    {
                                        m_clAbs1.m_nCharTyp = i;
                                        break;
                                    }
                                }

                                // Zeile 4
                                CL_aldenorIO.NextLineIniFile(sr, out csLine);
                                csSplit = csLine.Split(delimiters);

                                m_clAbs1.m_nFarbe = int.Parse(csSplit[0]);
                                m_clAbs1.m_dStrichstaerkeMM = double.Parse(csSplit[1]);
                                m_clAbs1.m_csLineTyp = csSplit[2].Trim();
                                m_clAbs1.m_nLineTyp = 0;
                                for (int i = 0; i < clTypTbl_LineType.Count; i++)
                                {
                                    if (clTypTbl_LineType[i].m_csBezeichnung.CompareTo(m_clAbs1.m_csLineTyp) == 0)
                                    {
                                        m_clAbs1.m_nLineTyp = i;
                                        break;
                                    }
                                }
                            }

                            // Multi-line field: a count, then up to that many lines. A line
                            // containing "[**" ends it early. Lines are joined with CR LF and only
                            // trailing whitespace is trimmed, so "Plan " and "  A" become
                            // "Plan\r\n  A".
                            if (CL_aldenorIO.LocateIniFile(sr, Properties.Resources.IDS_MAP_20200, Properties.Resources.IDS_MAP_20213)) // Setup_Titel_Abschnitt1_Feld1
                            {
                                CL_aldenorIO.NextLineIniFile(sr, out csLine);
                                nTmpMv2 = int.Parse(csLine);
                                m_clAbs1.m_csFeld1 = "";
                                for (int i = 0; i < nTmpMv2; i++)
                                {
                                    CL_aldenorIO.NextLineIniFile(sr, out csLine);
                                    if (csLine.Contains("[**"))
                                        break;
                                    if (i > 0) m_clAbs1.m_csFeld1 += "\r\n";
                                    m_clAbs1.m_csFeld1 += csLine.TrimEnd(); // ACHTUNG:  Verwendung von TrimEnd()
                                }
                            }

                            if (m_clAbs1.m_bTtlFeld2)
                            {
                                if (CL_aldenorIO.LocateIniFile(sr, Properties.Resources.IDS_MAP_20200, Properties.Resources.IDS_MAP_20214)) // Setup_Titel_Abschnitt1_Feld2
								{
                                    CL_aldenorIO.NextLineIniFile(sr, out csLine);
                                    nTmpMv2 = int.Parse(csLine);
                                    m_clAbs1.m_csFeld2 = "";
                                    for (int i = 0; i < nTmpMv2; i++)
                                    {
                                        CL_aldenorIO.NextLineIniFile(sr, out csLine);
                                        if (csLine.Contains("[**"))
                                            break;
                                        if (i > 0) m_clAbs1.m_csFeld2 += "\r\n";
                                        m_clAbs1.m_csFeld2 += csLine.TrimEnd(); // ACHTUNG:  Verwendung von TrimEnd()
                                    }
                                }
                            }
                        }

                        // Abschnitt 2
                        if (m_clAbs2.m_bTtl)
                        {
                            // Section 2: height, the site/date flag, the text line and the line
                            // style line; it has a single field.
                            if (CL_aldenorIO.LocateIniFile(sr, Properties.Resources.IDS_MAP_20200, Properties.Resources.IDS_MAP_20211)) // Setup_Titel_Abschnitt2
                            {
                                // Zeile 1
                                CL_aldenorIO.NextLineIniFile(sr, out csLine);
                                m_clAbs2.m_dTtlHoeheMM = double.Parse(csLine);

                                // Zeile 2
                                CL_aldenorIO.NextLineIniFile(sr, out csLine);
                                nTmpMv = int.Parse(csLine);
                                m_bTtlOrtDatum = (nTmpMv != 0) ? true : false;

                                // Zeile 3
                                CL_aldenorIO.NextLineIniFile(sr, out csLine);

                                csSplit = csLine.Split(delimiters);
                                m_clAbs2.m_dCharHoeheMM = double.Parse(csSplit[0]);
                                m_clAbs2.m_dZeilenAbstandMM = double.Parse(csSplit[1]);
                                m_clAbs2.m_eAusrichtung = (egtcMAP_TITEL_TEXT)int.Parse(csSplit[2]);
                                m_clAbs2.m_csCharTyp = csSplit[3].Trim();
                                m_clAbs2.m_nCharTyp = 0;
                                for (int i = 0; i < clTypTbl_CharType.Count; i++)
                                {
                                    if (clTypTbl_CharType[i].m_csBezeichnung.CompareTo(m_clAbs2.m_csCharTyp) == 0)
                                    {
                                        m_clAbs2.m_nCharTyp = i;
                                        break;
                                    }
                                }

                                // Zeile 4
                                CL_aldenorIO.NextLineIniFile(sr, out csLine);

                                csSplit = csLine.Split(delimiters);
                                m_clAbs2.m_nFarbe = int.Parse(csSplit[0]);
                                m_clAbs2.m_dStrichstaerkeMM = double.Parse(csSplit[1]);
                                m_clAbs2.m_csLineTyp = csSplit[2].Trim();
                                m_clAbs2.m_nLineTyp = 0;
                                for (int i = 0; i < clTypTbl_LineType.Count; i++)
                                {
                                    if (clTypTbl_LineType[i].m_csBezeichnung.CompareTo(m_clAbs2.m_csLineTyp) == 0)
                                    {
                                        m_clAbs2.m_nLineTyp = i;
                                        break;
                                    }
                                }
                            }

                            if (CL_aldenorIO.LocateIniFile(sr, Properties.Resources.IDS_MAP_20200, Properties.Resources.IDS_MAP_20215)) // Setup_Titel_Abschnitt2_Feld1
                            {
                                CL_aldenorIO.NextLineIniFile(sr, out csLine);
                                nTmpMv2 = int.Parse(csLine);
                                m_clAbs2.m_csFeld1 = "";
                                for (int i = 0; i < nTmpMv2; i++)
                                {
                                    CL_aldenorIO.NextLineIniFile(sr, out csLine);
                                    if (csLine.Contains("[**"))
                                        break;
                                    if (i > 0) m_clAbs2.m_csFeld1 += "\r\n";
                                    m_clAbs2.m_csFeld1 += csLine.TrimEnd(); // ACHTUNG:  Verwendung von TrimEnd()
                                }
                            }
                        }

                        // Abschnitt 3
                        if (m_clAbs3.m_bTtl)
                        {
                            // Section 3 carries the scale settings on its second line: text scale
                            // flag, bar scale flag, unit length and an optional step count.
                            if (CL_aldenorIO.LocateIniFile(sr, Properties.Resources.IDS_MAP_20200, Properties.Resources.IDS_MAP_20212)) // Setup_Titel_Abschnitt3
                            {
                                // Zeile 1
                                CL_aldenorIO.NextLineIniFile(sr, out csLine);
                                csSplit = csLine.Split(delimiters);
                                nTmpMv = int.Parse(csSplit[0]);
                                nTmpMv1 = int.Parse(csSplit[1]);
                                m_clAbs3.m_dTtlHoeheMM = double.Parse(csSplit[2]);
                                m_clAbs3.m_dTtlFeld1BreiteMM = double.Parse(csSplit[3]);
                                m_clAbs3.m_dTtlFeld2BreiteMM = double.Parse(csSplit[4]);
                                m_clAbs3.m_bTtlFeld1 = (nTmpMv != 0) ? true : false;
                                m_clAbs3.m_bTtlFeld2 = (nTmpMv1 != 0) ? true : false;

                                // Zeile 2
                                CL_aldenorIO.NextLineIniFile(sr, out csLine);
                                csSplit = csLine.Split(delimiters);
                                nTmpMv = int.Parse(csSplit[0]);
                                nTmpMv1 = int.Parse(csSplit[1]);
                                m_dTtlStrichEinheiten = double.Parse(csSplit[2]);
                                if (csSplit.Length > 3)
                                    m_nTtlStrichTeilungen = int.Parse(csSplit[3]);

                                m_bTtlTextMasstab = (nTmpMv != 0) ? true : false;
                                m_bTtlStrichMasstab = (nTmpMv1 != 0) ? true : false;
                                // Non-positive step counts fall back to 25.
                                if (m_nTtlStrichTeilungen <= 0)
                                    m_nTtlStrichTeilungen = 25;

                                // Zeile 3
                                CL_aldenorIO.NextLineIniFile(sr, out csLine);
                                csSplit = csLine.Split(delimiters);
                                m_clAbs3.m_dCharHoeheMM = double.Parse(csSplit[0]);
                                m_clAbs3.m_dZeilenAbstandMM = double.Parse(csSplit[1]);
                                m_clAbs3.m_eAusrichtung = (egtcMAP_TITEL_TEXT)int.Parse(csSplit[2]);
                                m_clAbs3.m_csCharTyp = csSplit[3].Trim();
                                m_clAbs3.m_nCharTyp = 0;
                                for (int i = 0; i < clTypTbl_CharType.Count; i++)
                                {
                                    if (clTypTbl_CharType[i].m_csBezeichnung.CompareTo(m_clAbs3.m_csCharTyp) == 0)
                                    {
                                        m_clAbs3.m_nCharTyp = i;
                                        break;
                                    }
                                }

                                // Zeile 4
                                CL_aldenorIO.NextLineIniFile(sr, out csLine);

                                csSplit = csLine.Split(delimiters);
                                m_clAbs3.m_nFarbe = int.Parse(csSplit[0]);
                                m_clAbs3.m_dStrichstaerkeMM = double.Parse(csSplit[1]);
                                m_clAbs3.m_csLineTyp = csSplit[2].Trim();
                                m_clAbs3.m_nLineTyp = 0;
                                for (int i = 0; i < clTypTbl_LineType.Count; i++)
                                {
                                    if (clTypTbl_LineType[i].m_csBezeichnung.CompareTo(m_clAbs3.m_csLineTyp) == 0)
                                    {
                                        m_clAbs3.m_nLineTyp = i;
                                        break;
                                    }
                                }
                            }

                            if (CL_aldenorIO.LocateIniFile(sr, Properties.Resources.IDS_MAP_20200, Properties.Resources.IDS_MAP_20216)) // Setup_Titel_Abschnitt3_Feld1
                            {
                                CL_aldenorIO.NextLineIniFile(sr, out csLine);
                                nTmpMv2 = int.Parse(csLine);
                                m_clAbs3.m_csFeld1 = "";
                                for (int i = 0; i < nTmpMv2; i++)
                                {
                                    CL_aldenorIO.NextLineIniFile(sr, out csLine);
                                    if (csLine.Contains("[**"))
                                        break;
                                    if (i > 0) m_clAbs3.m_csFeld1 += "\r\n";
                                    m_clAbs3.m_csFeld1 += csLine.TrimEnd(); // ACHTUNG:  Verwendung von TrimEnd()
                                }
                            }

                            if (m_clAbs3.m_bTtlFeld2)
                            {
                                if (CL_aldenorIO.LocateIniFile(sr, Properties.Resources.IDS_MAP_20200, Properties.Resources.IDS_MAP_20217)) // Setup_Titel_Abschnitt3_Feld2
                                {
                                    CL_aldenorIO.NextLineIniFile(sr, out csLine);
                                    nTmpMv2 = int.Parse(csLine);
                                    m_clAbs3.m_csFeld2 = "";
                                    for (int i = 0; i < nTmpMv2; i++)
                                    {
                                        CL_aldenorIO.NextLineIniFile(sr, out csLine);
                                        if (csLine.Contains("[**"))
                                            break;
                                        if (i > 0) m_clAbs3.m_csFeld2 += "\r\n";
                                        m_clAbs3.m_csFeld2 += csLine.TrimEnd(); // ACHTUNG:  Verwendung von TrimEnd()
                                    }
                                }
                            }
                        }
                    }
                }

                // Reached only when every block parsed; Berechnen then turns the loaded values
                // into the layout.
                m_csMapDatei = csDateiname;
                Berechnen();
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                // The reader is closed on both success and failure.
                sr.Close();
            }
            return true;
        }

        /// <summary>
        /// True only when a title exists and Berechnen placed it inside the map (bit 16); the grid
        /// methods then cut their lines around the title field.
        /// </summary>
        internal bool MitTitelFeldInnen()
        {
            return m_bMitTitel && ((m_nTtlPosMask & 16) == 16);
        }

        // Linie auf das Rechteck beschneiden
        internal bool ClipInRect(aldenor.GEO.Point3D Pkt1, aldenor.GEO.Point3D Pkt2,
            aldenor.GEO.Point3D PktMin, aldenor.GEO.Point3D PktMax)
        {
            // Clips the segment Pkt1–Pkt2 to the rectangle PktMin–PktMax by moving its end points
            // in place. It returns false for a point-like segment or one whose bounding box lies
            // outside or only touches the rectangle, and true without changes when the segment
            // lies inside. Otherwise it returns true only if some edge intersection was found. For
            // example, with (0,0)–(10,10), the segment (−5,5)–(15,5) becomes (0,5)–(10,5).
            bool bRetVal = false;
            double dL, dR, dU, dO;

            aldenor.GEO.Point3D PktL = new aldenor.GEO.Point3D();
            aldenor.GEO.Point3D PktR = new aldenor.GEO.Point3D();
            aldenor.GEO.Point3D PktU = new aldenor.GEO.Point3D();

            if (Pkt1.IDENT_2D(Pkt2))
                return false;

            dL = Math.Min(Pkt1.X, Pkt2.X);
            dR = Math.Max(Pkt1.X, Pkt2.X);
            dU = Math.Min(Pkt1.Y, Pkt2.Y);
            dO = Math.Max(Pkt1.Y, Pkt2.Y);

            // Touching counts as outside, so a segment lying exactly on an edge returns false.
            if (dR <= PktMin.X || dL >= PktMax.X || dO <= PktMin.Y || dU >= PktMax.Y)
            {
                return false;               // Ausserhalb SchnittRechteck
            }

            // Inside includes the edges; a segment fully within returns true unchanged.
            if (dL >= PktMin.X && dR <= PktMax.X && dU >= PktMin.Y && dO <= PktMax.Y)
            {
                return true;                // innerhalb SchnittRechteck
            }

            // Ordering by X lets the left-edge intersection replace Pkt1 and the right-edge one
            // replace Pkt2; the points passed in may end up swapped.
            if (Pkt2.X < Pkt1.X)
            {
                PktL.Set(Pkt2);
                Pkt2.Set(Pkt1);
                Pkt1.Set(PktL);
            }
            PktL.Set(PktMin.X, PktMin.Y, 0.0F);
            PktU.Set(PktMin.X, PktMax.Y, 0.0F);
            if (CLgtcTG.Intersect2D(Pkt1, Pkt2, PktL, PktU, true, PktR))
            {
                Pkt1.Set(PktR);
                bRetVal = true;
            }

            PktL.Set(PktMax.X, PktMin.Y, 0.0F);
            PktU.Set(PktMax.X, PktMax.Y, 0.0F);
            if (CLgtcTG.Intersect2D(Pkt1, Pkt2, PktL, PktU, true, PktR))
            {
                Pkt2.Set(PktR);
                bRetVal = true;
            }

            // The same with Y: the bottom-edge intersection replaces the lower point and the
            // top-edge one the upper point.
            if (Pkt2.Y < Pkt1.Y)
            {
                PktL.Set(Pkt2);
                Pkt2.Set(Pkt1);
                Pkt1.Set(PktL);
            }

            PktL.Set(PktMin.X, PktMin.Y, 0.0F);
            PktU.Set(PktMax.X, PktMin.Y, 0.0F);
            if (CLgtcTG.Intersect2D(Pkt1, Pkt2, PktL, PktU, true, PktR))
            {
                Pkt1.Set(PktR);
                bRetVal = true;
            }

            PktL.Set(PktMin.X, PktMax.Y, 0.0F);
            PktU.Set(PktMax.X, PktMax.Y, 0.0F);
            if (CLgtcTG.Intersect2D(Pkt1, Pkt2, PktL, PktU, true, PktR))
            {
                Pkt2.Set(PktR);
                bRetVal = true;
            }

            return bRetVal;
        }

        /// <summary>
        /// Decides whether a piece produced by ClipOutRect lies in the closed rectangle: true when
        /// its bounding box does, otherwise true when its midpoint does. Pieces between two edge
        /// crossings only touch the edges, so the midpoint settles it. For example, with
        /// (0,0)–(10,10), the piece (−5,5)–(0,5) has midpoint (−2.5,5) and counts as outside.
        /// </summary>
        internal bool LineInsideRect(aldenor.GEO.Point3D Pkt1, aldenor.GEO.Point3D Pkt2,
                                    aldenor.GEO.Point3D PktMin, aldenor.GEO.Point3D PktMax)
        {
            double dL = Math.Min(Pkt1.X, Pkt2.X);
            double dR = Math.Max(Pkt1.X, Pkt2.X);
            double dU = Math.Min(Pkt1.Y, Pkt2.Y);
            double dO = Math.Max(Pkt1.Y, Pkt2.Y);

            if ( dL >= PktMin.X && dR <= PktMax.X && dU >= PktMin.Y && dO <= PktMax.Y)
                return true;

            double dX = (Pkt1.X + Pkt2.X) * 0.50;
            double dY = (Pkt1.Y + Pkt2.Y) * 0.50;

            if (dX >= PktMin.X && dX <= PktMax.X && dY >= PktMin.Y && dY <= PktMax.Y)
                return true;

            return false;
        }

        /// <summary>
        /// Keeps the parts of Pkt1–Pkt2 that lie outside the rectangle. It returns false when the
        /// segment is point-like or entirely inside (nothing to draw), and true unchanged when it
        /// lies entirely outside. Otherwise it splits the segment at its edge crossings, copies the
        /// first outside piece to Pkt1–Pkt2, and copies a second one to Pkt3–Pkt4 with bTwoSegs
        /// set. For example, crossings at x = 0 and x = 10 split (−5,5)–(15,5) into (−5,5)–(0,5)
        /// and (10,5)–(15,5).
        /// </summary>
        internal bool ClipOutRect(aldenor.GEO.Point3D Pkt1, aldenor.GEO.Point3D Pkt2,
            aldenor.GEO.Point3D PktMin, aldenor.GEO.Point3D PktMax,
            out bool bTwoSegs, aldenor.GEO.Point3D Pkt3, aldenor.GEO.Point3D Pkt4)
        {
            double dL, dR, dU, dO;

            int i, j, n;

            bool bResult = false;
            bool bCopy = true;

            aldenor.GEO.Point3D[] PktLine = new aldenor.GEO.Point3D[4];

            aldenor.GEO.Point3D PktIs = new aldenor.GEO.Point3D();

            aldenor.GEO.Point3D PktP1 = new aldenor.GEO.Point3D();
            aldenor.GEO.Point3D PktP2 = new aldenor.GEO.Point3D();

            bTwoSegs = false;

            // A segment whose end points coincide in 2D yields nothing.
            if (Pkt1.IDENT_2D(Pkt2))
                return false;

            dL = Math.Min(Pkt1.X, Pkt2.X);
            dR = Math.Max(Pkt1.X, Pkt2.X);
            dU = Math.Min(Pkt1.Y, Pkt2.Y);
            dO = Math.Max(Pkt1.Y, Pkt2.Y);
            // Completely inside, edges included: nothing lies outside, so the result is false.
            if (dL >= PktMin.X && dR <= PktMax.X && dU >= PktMin.Y && dO <= PktMax.Y)
            {
                return false;
            }

            // Completely outside or just touching: the segment is kept whole and Pkt3–Pkt4 are not
            // used.
            if (dR <= PktMin.X || dL >= PktMax.X || dO <= PktMin.Y || dU >= PktMax.Y)
            {
                return true;
            }

            // Linie an den Rechteckkanten teilen
            PktLine[0] = new aldenor.GEO.Point3D(Pkt1);
            PktLine[1] = new aldenor.GEO.Point3D(Pkt2);
            PktLine[2] = new aldenor.GEO.Point3D();
            PktLine[3] = new aldenor.GEO.Point3D();
            // PktLine holds the split points in order along the segment; n counts the used entries
            // and starts with the two end points.
            n = 2;

            // Edges are tried in the order left, right, bottom, top.
            for (i = 0; i < 4; i++)
            {
                switch (i)
                {
                    case 0:
                        PktP1.Set(PktMin.X, PktMin.Y, 0.0F);
                        PktP2.Set(PktMin.X, PktMax.Y, 0.0F);
                        break;
                    case 1:
                        PktP1.Set(PktMax.X, PktMin.Y, 0.0F);
                        PktP2.Set(PktMax.X, PktMax.Y, 0.0F);
                        break;
                    case 2:
                        PktP1.Set(PktMin.X, PktMin.Y, 0.0F);
                        PktP2.Set(PktMax.X, PktMin.Y, 0.0F);
                        break;
                    case 3:
                        PktP1.Set(PktMin.X, PktMax.Y, 0.0F);
                        PktP2.Set(PktMax.X, PktMax.Y, 0.0F);
                        break;
                }

                // The first piece crossed at an interior point gets the crossing inserted after
                // its start, and later points move up one slot. The break limits each edge to one
                // insertion. Crossings at an existing point are ignored, so an end point lying on
                // an edge causes no split.
                for (j = 0; j < (n - 1); j++)
                {
                    if (CLgtcTG.Intersect2D(PktLine[j], PktLine[j + 1], PktP1, PktP2, true, PktIs))
                    {
                        if (!PktLine[j].IDENT_2D(PktIs) && !PktLine[j + 1].IDENT_2D(PktIs))
                        {
                            for (int m = n; m > (j + 1); m--)
                            {
                                PktLine[m].Set(PktLine[m - 1]);
                            }
                            PktLine[j + 1].Set(PktIs);
                            n++;
                            break;
                        }
                    }
                }
            }

            // Segmente außerhalb des Rechtecks übernehmen
            bTwoSegs = false;

            // Pieces inside the rectangle are skipped. The first outside piece goes to Pkt1–Pkt2;
            // any later one overwrites Pkt3–Pkt4.
            for (j = 0; j < (n - 1); j++)
            {
                if (LineInsideRect(PktLine[j], PktLine[j + 1], PktMin, PktMax))
                    continue;
                if (bCopy)
                {
                    Pkt1.Set(PktLine[j]);
                    Pkt2.Set(PktLine[j + 1]);
                    bCopy = false;
                    bResult = true;
                    continue;
                }
                bTwoSegs = true;
                Pkt3.Set(PktLine[j]);
                Pkt4.Set(PktLine[j + 1]);
            }

            return bResult;
        }

        /// <summary>
        /// World to paper: the offset from m_PickedPktUlDWG is divided by the scale factor and
        /// added to the inner lower-left corner of the map rectangle. For example, at 1:5000
        /// (factor 5) with the picked corner at X 1000, world X 1250 lands 250 / 5 = 50 mm right of
        /// that corner. Z is set to 0.
        /// </summary>
        internal void TransWKtoPS(aldenor.GEO.Point3D PktPS, aldenor.GEO.Point3D PktWK)
        {
            PktPS.X = m_RectKlInnenMM.m_clLines[0].m_PktInnen.X;
            PktPS.X += (PktWK.X - m_PickedPktUlDWG.X) / m_dFaktorMMtoWK;

            PktPS.Y = m_RectKlInnenMM.m_clLines[0].m_PktInnen.Y;
            PktPS.Y += (PktWK.Y - m_PickedPktUlDWG.Y) / m_dFaktorMMtoWK;

            PktPS.Z = 0;
        }

        /// <summary>
        /// Inverse of TransWKtoPS: the paper offset from the inner map corner is multiplied by the
        /// factor and added to m_PickedPktUlDWG, so 50 mm at factor 5 gives 250 units.
        /// </summary>
        internal void TransPStoWK(aldenor.GEO.Point3D PktWK, aldenor.GEO.Point3D PktPS)
        {
            PktWK.X = m_PickedPktUlDWG.X;
            PktWK.X += (PktPS.X - m_RectKlInnenMM.m_clLines[0].m_PktInnen.X) * m_dFaktorMMtoWK;

            PktWK.Y = m_PickedPktUlDWG.Y;
            PktWK.Y += (PktPS.Y - m_RectKlInnenMM.m_clLines[0].m_PktInnen.Y) * m_dFaktorMMtoWK;

            PktWK.Z = 0;
        }

        internal virtual void CreatePsView()
        {
        }

        /// <summary>
        /// Splits a coordinate into three label parts: leading digits, main digits and a small
        /// tail. METER uses one decimal, pads on the left to 7 characters and cuts 2/3/2, so 1250.0
        /// becomes "01250.0" with parts "01", "250" and ".0". The other format divides by 1000 and
        /// picks decimals from the grid step: 3 when the step is not a multiple of 10, 2 when it is
        /// not a multiple of 100, else 1. It pads to 8, 7 or 6 characters and cuts 2/2/rest, so
        /// 5432250 with step 250 gives "54", "32" and ".25".
        /// </summary>
        internal void FormatTextKoord(double dWert, out string csKoordT1, out string csKoordT2, out string csKoordT3)
        {
            csKoordT1 = string.Empty;
            csKoordT2 = string.Empty;
            csKoordT3 = string.Empty;

            double dTmpMv = dWert;

            string Temp;
            if (m_eKlZahlenformat == egtcMAP_FORMAT.METER)
            {
                Temp = string.Format(CultureInfo.InvariantCulture, "{0:F1}", dTmpMv);
                Temp = Temp.PadLeft(7, '0');
                csKoordT1 = Temp.Substring(0, 2);
                csKoordT2 = Temp.Substring(2, 3);
                csKoordT3 = Temp.Substring(5, 2);
            }
            else
            {
                dTmpMv /= 1000.0;
                if ((m_dGridStepWK % 10.0f) != 0)
                {
                    Temp = string.Format(CultureInfo.InvariantCulture, "{0:F3}", dTmpMv);
                    Temp = Temp.PadLeft(8, '0');
                    csKoordT1 = Temp.Substring(0, 2);
                    csKoordT2 = Temp.Substring(2, 2);
                    csKoordT3 = Temp.Substring(4, 4);
                }
                else if ((m_dGridStepWK % 100.0f) != 0)
                {
                    Temp = string.Format(CultureInfo.InvariantCulture, "{0:F2}", dTmpMv);
                    Temp = Temp.PadLeft(7, '0');
                    csKoordT1 = Temp.Substring(0, 2);
                    csKoordT2 = Temp.Substring(2, 2);
                    csKoordT3 = Temp.Substring(4, 3);
                }
                else
                {
                    Temp = string.Format(CultureInfo.InvariantCulture, "{0:F1}", dTmpMv);
                    Temp = Temp.PadLeft(6, '0');
                    csKoordT1 = Temp.Substring(0, 2);
                    csKoordT2 = Temp.Substring(2, 2);
                    csKoordT3 = Temp.Substring(4, 2);
                }
            }
        }

        /// <summary>
        /// Writes a label along the line Pkt1–Pkt2 as three texts rotated to the line's direction:
        /// leading digits at half height, main digits at full height and the tail at half height.
        /// Each text starts one unit past the previous one's lower-right corner, and the widths
        /// plus one unit each are summed. If the total exceeds the line's length, every created
        /// text is deleted again, so a label that does not fit leaves nothing.
        /// </summary>
        internal void DrawKoordTextBks(aldenor.GEO.Point3D Pkt1, aldenor.GEO.Point3D Pkt2,
            double dXYWert, bool bVertikal)
        {
            aldenor.GEO.Point3D PktRef = new aldenor.GEO.Point3D();
            aldenor.GEO.Point3D PktPosition = new aldenor.GEO.Point3D();

            double dLi, dGamma1, dSinGamma, dCosGamma;
            double dGamma2, dSinGamma90, dCosGamma90;
            double dDx = 0.0F, dDist = 0.0F, dDo = 0.0F;
            string csKoordT1, csKoordT2, csKoordT3;
            vdHandle hNull = null;

            vdHandle hNew1 = null;
            vdHandle hNew2 = null;
            vdHandle hNew3 = null;
            List<vdHandle> HandleAry = new List<vdHandle>();

            // The points are ordered left to right so the text reads from left to right; the
            // caller's points are swapped in place.
            if (Pkt2.X < Pkt1.X)
            {
                PktRef.Set(Pkt2);
                Pkt2.Set(Pkt1);
                Pkt1.Set(PktRef);
            }
            // The direction from Pkt1 to Pkt2, converted to a mathematical angle in radians,
            // serves as the text rotation and for stepping along the line.
            dLi = aldenorGeo.Richtungswinkel(Pkt2.X - Pkt1.X, Pkt2.Y - Pkt1.Y);
            dGamma1 = aldenorGeo.RichtWklGon2MathCCRad(dLi);

            dSinGamma = Math.Sin(dGamma1);
            dCosGamma = Math.Cos(dGamma1);

            // The direction shifted by 100 gives the sideways offset; its sine and cosine move the
            // first text one unit off the line.
            dLi -= 100;
            dGamma2 = aldenorGeo.RichtWklGon2MathCCRad(dLi);

            dSinGamma90 = Math.Sin(dGamma2);
            dCosGamma90 = Math.Cos(dGamma2);

            FormatTextKoord(dXYWert, out csKoordT1, out csKoordT2, out csKoordT3);

            dDo = 0.0F;

            PktPosition.Set(Pkt1);

            PktPosition.X += 1.0F * dCosGamma90;
            PktPosition.Y += 1.0F * dSinGamma90;

            // Leading digits "00" are not written, as with 1250 in kilometres at step 250, which
            // formats as "0001.25".
            if (!csKoordT1.Equals("00"))
            {
                hNew1 = VDRAW.CL_aldenorVDRAW.CreateText(m_vdDocument, PktPosition,
                    csKoordT1,
                    VERJUST_KOORD_BKS, HORJUST_LINKS,
                    m_dKlCharHoeheMM * 0.5F, dGamma1,
                    m_csFullLayer, (short)m_nKlFarbe, null);

                if (hNew1 != hNull)
                {
                    HandleAry.Add(hNew1);

                    vdText clText;
                    clText = (vdText)m_vdDocument.FindFromHandle(hNew1, typeof(vdText));

                    dDx = Math.Abs(clText.BoundingBox.Width) + 1.0F;
                    dDo += dDx;

                    // The next text starts one unit along the line past this text's lower-right
                    // corner.
                    PktPosition.X = clText.BoundingBox.LowerRight.x + dCosGamma;
                    PktPosition.Y = clText.BoundingBox.LowerRight.y + dSinGamma;
                }
            }

            // The main digits are always written, even when the leading part was skipped.
            hNew2 = VDRAW.CL_aldenorVDRAW.CreateText(m_vdDocument, PktPosition,
                csKoordT2, VERJUST_KOORD_BKS, HORJUST_LINKS,
                m_dKlCharHoeheMM, dGamma1,
                m_csFullLayer, (short)m_nKlFarbe, null);

            if (hNew2 != hNull)
            {
                HandleAry.Add(hNew2);

                vdText clText;
                clText = (vdText)m_vdDocument.FindFromHandle(hNew2, typeof(vdText));

                dDx = Math.Abs(clText.BoundingBox.Width) + 1.0F;
                dDo += dDx;

                PktPosition.X = clText.BoundingBox.LowerRight.x + dCosGamma;
                PktPosition.Y = clText.BoundingBox.LowerRight.y + dSinGamma;
            }

            hNew3 = VDRAW.CL_aldenorVDRAW.CreateText(m_vdDocument, PktPosition,
                csKoordT3, VERJUST_KOORD_BKS, HORJUST_LINKS,
                m_dKlCharHoeheMM * 0.50F, dGamma1,
                m_csFullLayer, (short)m_nKlFarbe, null);

            if (hNew3 != hNull)
            {
                HandleAry.Add(hNew3);

                vdText clText;
                clText = (vdText)m_vdDocument.FindFromHandle(hNew3, typeof(vdText));

                dDx = Math.Abs(clText.BoundingBox.Width) + 1.0F;
                dDo += dDx;
            }

            // The length check runs after all three texts exist; their handles were collected in
            // HandleAry so they can be deleted together.
            dDist = Pkt1.Distance2D(Pkt2);
            if (dDist < dDo)
            {
                // Text passt nicht, wird nicht ausgegeben
                VDRAW.CL_aldenorVDRAW.DeleteEntities(m_vdDocument, HandleAry);
            }

            HandleAry.Clear();
        }

        /// <summary>
        /// Writes an axis-parallel label for the tick Pkt1–Pkt2 as three texts. With bVertikal (the
        /// ticks of the left and right strips), the main digits start one unit up and right of
        /// Pkt1, with the leading digits above them and the tail to their right. Otherwise all
        /// three sit in one row, vertically centred between the tick's end points. In that case the
        /// whole label is deleted when its tail passes the strip rectangle's right outer edge.
        /// </summary>
        internal void DrawKoordTextWks(aldenor.GEO.Point3D Pkt1, aldenor.GEO.Point3D Pkt2, double dXYWert, bool bVertikal)
        {
            aldenor.GEO.Point3D PktPosition = new aldenor.GEO.Point3D();
            aldenor.GEO.Point3D PktOben = new aldenor.GEO.Point3D();
            aldenor.GEO.Point3D PktMin = new aldenor.GEO.Point3D();
            aldenor.GEO.Point3D PktMax = new aldenor.GEO.Point3D();

            string csKoordT1, csKoordT2, csKoordT3;
            FormatTextKoord(dXYWert, out csKoordT1, out csKoordT2, out csKoordT3);

            vdHandle hNull = null;
            vdHandle hNew1 = null;
            vdHandle hNew2 = null;
            vdHandle hNew3 = null;

            if (bVertikal)
            {
                PktPosition.X = Pkt1.X + 1.0F;
                PktPosition.Y = Pkt1.Y + 1.0F;


                // The leading digits sit above the main digits, raised by the text height plus one
                // unit.
                if (!csKoordT1.Equals("00"))
                {
                    PktOben.X = PktPosition.X;
                    PktOben.Y = PktPosition.Y + m_dKlCharHoeheMM + 1.0F;
                    PktOben.Z = 0.0F;

                    hNew1 = VDRAW.CL_aldenorVDRAW.CreateText(m_vdDocument,
                                                        PktOben,
                                                        csKoordT1,
                                                        VERJUST_KOORD_WKS,
                                                        HORJUST_LINKS,
                                                        m_dKlCharHoeheMM * 0.5F,
                                                        0.0F,
                                                        m_csFullLayer,
                                                        (short)m_nKlFarbe,
                                                        null);
                }

                hNew2 = VDRAW.CL_aldenorVDRAW.CreateText(m_vdDocument,
                                                    PktPosition,
                                                    csKoordT2,
                                                    VERJUST_KOORD_WKS,
                                                    HORJUST_LINKS,
                                                    m_dKlCharHoeheMM,
                                                    0.0F,
                                                    m_csFullLayer,
                                                    (short)m_nKlFarbe,
                                                    null);

                // The main text's width plus one unit moves the tail to its right.
                VDRAW.CL_aldenorVDRAW.GeometricExtents(m_vdDocument, hNew2, ref PktMin, ref PktMax);

                PktPosition.X += PktMax.X - PktMin.X + 1.0F;

                hNew3 = VDRAW.CL_aldenorVDRAW.CreateText(m_vdDocument,
                                                    PktPosition,
                                                    csKoordT3,
                                                    VERJUST_KOORD_WKS, HORJUST_LINKS,
                                                    m_dKlCharHoeheMM * 0.5F,
                                                    0.0F,
                                                    m_csFullLayer,
                                                    (short)m_nKlFarbe,
                                                    null);
            }
            else
            // falls Beschriftung horizontal ist...
            {
                PktPosition.X = Pkt1.X + 1.0F;
                // Centres a row made of a full-height text and a half-height text with one unit
                // between them. With the tick from Y 0 to 18 and 4 mm text, Y = (18 − (4 + 1 + 2))
                // / 2 = 5.5.
                PktPosition.Y = Pkt1.Y + (Pkt2.Y - Pkt1.Y - (m_dKlCharHoeheMM + 1.0F + m_dKlCharHoeheMM * 0.5F)) * 0.5F;

                if (!csKoordT1.Equals("00"))
                {
                    hNew1 = VDRAW.CL_aldenorVDRAW.CreateText(m_vdDocument,
                                                    PktPosition,
                                                    csKoordT1,
                                                    VERJUST_KOORD_WKS, HORJUST_LINKS,
                                                    m_dKlCharHoeheMM * 0.5F,
                                                    0.0F,
                                                    m_csFullLayer,
                                                    (short)m_nKlFarbe,
                                                    null);


                    VDRAW.CL_aldenorVDRAW.GeometricExtents(m_vdDocument, hNew1, ref PktMin, ref PktMax);
                    PktPosition.X += PktMax.X - PktMin.X + 1.0F;
                }

                hNew2 = VDRAW.CL_aldenorVDRAW.CreateText(m_vdDocument, PktPosition,
                    csKoordT2,
                    VERJUST_KOORD_WKS, HORJUST_LINKS,
                    m_dKlCharHoeheMM,
                    0.0F,
                    m_csFullLayer,
                    (short)m_nKlFarbe,
                    null);


                VDRAW.CL_aldenorVDRAW.GeometricExtents(m_vdDocument, hNew2, ref PktMin, ref PktMax);
                PktPosition.X += PktMax.X - PktMin.X + 1.0F;

                hNew3 = VDRAW.CL_aldenorVDRAW.CreateText(m_vdDocument, PktPosition,
                    csKoordT3,
                    VERJUST_KOORD_WKS, HORJUST_LINKS,
                    m_dKlCharHoeheMM * 0.5F,
                    0.0F,
                    m_csFullLayer,
                    (short)m_nKlFarbe,
                    null);

                // If the tail text was not created, the check is skipped and the other parts stay.
                if (hNew3 != hNull)
                {
                    VDRAW.CL_aldenorVDRAW.GeometricExtents(m_vdDocument, hNew3, ref PktMin, ref PktMax);

                    // Only the right edge is checked. All three parts are removed together, so no
                    // partial label remains.
                    if (PktMax.X > this.m_RectKlAussenMM.m_clLines[2].m_PktAussen.X)
                    {
                        VDRAW.CL_aldenorVDRAW.DeleteEntity(m_vdDocument, hNew3);
                        if (hNew1 != hNull)
                            VDRAW.CL_aldenorVDRAW.DeleteEntity(m_vdDocument, hNew1);
                        if (hNew2 != hNull)
                            VDRAW.CL_aldenorVDRAW.DeleteEntity(m_vdDocument, hNew2);
                    }
                }
            }
        }

        /// <summary>
        /// Draws the grid for a user coordinate system, with the grid following the world axes. The
        /// picked corners (UCS) are transformed to WCS, and their bounding box, widened by one grid
        /// step, is stepped in WCS. Each grid point or line end is taken back to UCS with
        /// m_WcsToUcsMat and to paper with TransWKtoPS, clipped to the map's inner rectangle and,
        /// with an inside title, cut around the title field. The document's line type is set for
        /// the grid and reset to Solid at the end.
        /// </summary>
        internal void DrawGridBks()
        {
            int i;

            bool bClipInd = true;
            bool bCutInd = false;

            aldenor.GEO.Point3D Pkt1 = new aldenor.GEO.Point3D();
            aldenor.GEO.Point3D Pkt2 = new aldenor.GEO.Point3D();

            aldenor.GEO.Point3D PktS = new aldenor.GEO.Point3D();
            aldenor.GEO.Point3D PktA = new aldenor.GEO.Point3D();

            aldenor.GEO.Point3D PktMin = new aldenor.GEO.Point3D();
            aldenor.GEO.Point3D PktMax = new aldenor.GEO.Point3D();

            aldenor.GEO.Point3D PktL = new aldenor.GEO.Point3D();
            aldenor.GEO.Point3D PktU = new aldenor.GEO.Point3D();

            gPoint ptTemp1 = new gPoint();
            gPoint ptTemp2 = new gPoint();

            gPoint[] ptUcs = new gPoint[4];
            gPoint[] ptWcs = new gPoint[4];


            // Berechnung Minimal- und Maximalpunkt
            if (m_eGridStil == egtcMAP_GRID.KEINS)
                return;

            ptUcs[0] = new gPoint(m_PickedPktUlDWG.X, m_PickedPktUlDWG.Y, 0);
            ptUcs[1] = new gPoint(m_PickedPktUlDWG.X, m_PickedPktOrDWG.Y, 0);
            ptUcs[2] = new gPoint(m_PickedPktOrDWG.X, m_PickedPktOrDWG.Y, 0);
            ptUcs[3] = new gPoint(m_PickedPktOrDWG.X, m_PickedPktUlDWG.Y, 0);

            for (i = 0; i < 4; i++)
            {
                ptWcs[i] = new gPoint();
                m_UcsToWcsMat.TransformPt(ptUcs[i], ptWcs[i]);
            }

            // Bounding box of the four transformed corners. With a rotated UCS it is larger than
            // the picked area, and clipping later removes the excess.
            Pkt1.Set(ptWcs[0].x, ptWcs[0].y, 0.0F);
            Pkt2.Set(ptWcs[0].x, ptWcs[0].y, 0.0F);
            for (i = 1; i < 4; i++)
            {
                Pkt1.X = Math.Min(ptWcs[i].x, Pkt1.X);
                Pkt1.Y = Math.Min(ptWcs[i].y, Pkt1.Y);

                Pkt2.X = Math.Max(ptWcs[i].x, Pkt2.X);
                Pkt2.Y = Math.Max(ptWcs[i].y, Pkt2.Y);
            }

            // Rounded outward to the grid with one extra step. With step 250, min X 1130 gives
            // (long)(4.52 − 1) = 3, i.e. 750, and max X 2130 gives (8 + 1) × 250 = 2250.
            PktMin.Set((double)((long)((Pkt1.X / m_dGridStepWK) - 1.0F) * m_dGridStepWK),
                (double)((long)((Pkt1.Y / m_dGridStepWK) - 1.0F) * m_dGridStepWK), 0);

            PktMax.Set((double)(((long)(Pkt2.X / m_dGridStepWK) + 1L) * m_dGridStepWK),
                (double)(((long)(Pkt2.Y / m_dGridStepWK) + 1L) * m_dGridStepWK), 0);

            VDRAW.CL_aldenorVDRAW.LinetypeSet(m_vdDocument, m_csGridLineTyp);

            if (m_eGridStil == egtcMAP_GRID.KREUZE)
            {
                Pkt1.Set(PktMin);
                while (Pkt1.Y < PktMax.Y)
                {
                    Pkt1.X = PktMin.X;
                    while (Pkt1.X < PktMax.X)
                    {
                        // Berechnung der Liniensegmente !! Horizontal
                        PktL.Set(Pkt1);
                        PktU.Set(Pkt1);

                        // The arm length is given in paper millimetres, so it is converted to
                        // world units: 4 mm at factor 5 means 10 units to each side.
                        PktL.X -= ((m_dGridLaengeMM * 0.5F) * m_dFaktorMMtoWK);
                        PktU.X += ((m_dGridLaengeMM * 0.5F) * m_dFaktorMMtoWK);

                        ptTemp1 = new gPoint(PktL.X, PktL.Y, PktL.Z);
                        m_WcsToUcsMat.TransformPt(ptTemp1, ptTemp2);
                        PktL.Set(ptTemp2.x, ptTemp2.y, ptTemp2.z);
                        TransWKtoPS(PktS, PktL);
                        PktL.Set(PktS);


                        ptTemp1 = new gPoint(PktU.X, PktU.Y, PktU.Z);
                        m_WcsToUcsMat.TransformPt(ptTemp1, ptTemp2);
                        PktU.Set(ptTemp2.x, ptTemp2.y, ptTemp2.z);
                        TransWKtoPS(PktS, PktU);
                        PktU.Set(PktS);

                        // ClipInRect trims the arm to the map. Only a surviving arm goes through
                        // ClipOutRect, which may leave one piece (PktL–PktU) or two (also
                        // PktA–PktS) around the title field.
                        bClipInd = (ClipInRect(PktL, 
                            PktU, m_RectKlInnenMM.m_clLines[0].m_PktInnen,
                            m_RectKlInnenMM.m_clLines[2].m_PktInnen));

                        if (bClipInd)
                        {
                         // Aussenkante TitelFeld (links|rechts-unten)
                            if (MitTitelFeldInnen())
                                bClipInd = ClipOutRect(PktL, PktU,
                                        m_RectTitelFeld.m_clLines[0].m_PktAussen, 
                                        m_RectTitelFeld.m_clLines[2].m_PktAussen, 
                                        out bCutInd, PktA, PktS);

                            if (bClipInd )
                                VDRAW.CL_aldenorVDRAW.CreateLine(m_vdDocument, PktL, PktU, 0.0F,
                                        m_csFullLayer, (short)m_nKlFarbe, null);
                            if (bCutInd)
                                VDRAW.CL_aldenorVDRAW.CreateLine(m_vdDocument, PktA, PktS, 0.0F,
                                        m_csFullLayer, (short)m_nKlFarbe, null);
                        }

                        // Berechnung der Liniensegmente !! vertikal
                        PktL.Set(Pkt1);
                        PktU.Set(Pkt1);

                        PktL.Y -= ((m_dGridLaengeMM * 0.5F) * m_dFaktorMMtoWK);
                        PktU.Y += ((m_dGridLaengeMM * 0.5F) * m_dFaktorMMtoWK);

                        ptTemp1 = new gPoint(PktL.X, PktL.Y, PktL.Z);
                        m_WcsToUcsMat.TransformPt(ptTemp1, ptTemp2);
                        PktL.Set(ptTemp2.x, ptTemp2.y, ptTemp2.z);
                        TransWKtoPS(PktS, PktL);
                        PktL.Set(PktS);


                        ptTemp1 = new gPoint(PktU.X, PktU.Y, PktU.Z);
                        m_WcsToUcsMat.TransformPt(ptTemp1, ptTemp2);
                        PktU.Set(ptTemp2.x, ptTemp2.y, ptTemp2.z);
                        TransWKtoPS(PktS, PktU);
                        PktU.Set(PktS);

                        bClipInd = (ClipInRect(PktL,  PktU, m_RectKlInnenMM.m_clLines[0].m_PktInnen, m_RectKlInnenMM.m_clLines[2].m_PktInnen));
                        if (bClipInd)
                            {
                            if (MitTitelFeldInnen())
                                bClipInd = ClipOutRect(PktL, PktU,
                                        m_RectTitelFeld.m_clLines[0].m_PktAussen, 
                                        m_RectTitelFeld.m_clLines[2].m_PktAussen, 
                                        out bCutInd, PktA, PktS);

                            if (bClipInd )
                                VDRAW.CL_aldenorVDRAW.CreateLine(m_vdDocument, PktL, PktU, 0.0F,
                                        m_csFullLayer, (short)m_nKlFarbe, null);
                            if (bCutInd)
                                VDRAW.CL_aldenorVDRAW.CreateLine(m_vdDocument, PktA, PktS, 0.0F,
                                        m_csFullLayer, (short)m_nKlFarbe, null);
                        }

                        Pkt1.X += m_dGridStepWK;
                    }
                    Pkt1.Y += m_dGridStepWK;
                }
            }
            else // durchgezogene Rasterlinien
            {
                // Solid grid: full lines at each step across the widened box, first horizontal
                // then vertical, clipped the same way as the crosses.
                Pkt1.Set(PktMin);
                while (Pkt1.Y < PktMax.Y)
                {
                    PktL.Set(Pkt1);
                    PktU.Set(Pkt1);

                    // Each horizontal line runs from the widened box's left end to its right end
                    // at the current Y.
                    PktU.X = PktMax.X;

                    ptTemp1 = new gPoint(PktL.X, PktL.Y, PktL.Z);
                    m_WcsToUcsMat.TransformPt(ptTemp1, ptTemp2);
                    PktL.Set(ptTemp2.x, ptTemp2.y, ptTemp2.z);
                    TransWKtoPS(PktS, PktL);
                    PktL.Set(PktS);


                    ptTemp1 = new gPoint(PktU.X, PktU.Y, PktU.Z);
                    m_WcsToUcsMat.TransformPt(ptTemp1, ptTemp2);
                    PktU.Set(ptTemp2.x, ptTemp2.y, ptTemp2.z);
                    TransWKtoPS(PktS, PktU);
                    PktU.Set(PktS);

                    bClipInd = (ClipInRect(PktL,  PktU, m_RectKlInnenMM.m_clLines[0].m_PktInnen, m_RectKlInnenMM.m_clLines[2].m_PktInnen));
                        if (bClipInd)
                        {
                            if (MitTitelFeldInnen())
                                bClipInd = ClipOutRect(PktL, PktU,
                                        m_RectTitelFeld.m_clLines[0].m_PktAussen, 
                                        m_RectTitelFeld.m_clLines[2].m_PktAussen, 
                                        out bCutInd, PktA, PktS);

                            if (bClipInd )
                                VDRAW.CL_aldenorVDRAW.CreateLine(m_vdDocument, PktL, PktU, 0.0F,
                                        m_csFullLayer, (short)m_nKlFarbe, null);
                            if (bCutInd)
                                VDRAW.CL_aldenorVDRAW.CreateLine(m_vdDocument, PktA, PktS, 0.0F,
                                        m_csFullLayer, (short)m_nKlFarbe, null);
                        }
                    Pkt1.Y += m_dGridStepWK;
                }

                // Vertical lines run from the box's bottom to its top at each X step.
                Pkt1.Set(PktMin);
                while (Pkt1.X < PktMax.X)
                {
                    PktL.Set(Pkt1);
                    PktU.Set(Pkt1);

                    PktU.Y = PktMax.Y;

                    ptTemp1 = new gPoint(PktL.X, PktL.Y, PktL.Z);
                    m_WcsToUcsMat.TransformPt(ptTemp1, ptTemp2);
                    PktL.Set(ptTemp2.x, ptTemp2.y, ptTemp2.z);
                    TransWKtoPS(PktS, PktL);
                    PktL.Set(PktS);


                    ptTemp1 = new gPoint(PktU.X, PktU.Y, PktU.Z);
                    m_WcsToUcsMat.TransformPt(ptTemp1, ptTemp2);
                    PktU.Set(ptTemp2.x, ptTemp2.y, ptTemp2.z);
                    TransWKtoPS(PktS, PktU);
                    PktU.Set(PktS);

                    bClipInd = (ClipInRect(PktL,  PktU, m_RectKlInnenMM.m_clLines[0].m_PktInnen,
                        m_RectKlInnenMM.m_clLines[2].m_PktInnen));
                        if (bClipInd)
                        {
                            if (MitTitelFeldInnen())
                                bClipInd = ClipOutRect(PktL, PktU,
                                        m_RectTitelFeld.m_clLines[0].m_PktAussen,
                                        m_RectTitelFeld.m_clLines[2].m_PktAussen,
                                        out bCutInd, PktA, PktS);

                            if (bClipInd )
                                VDRAW.CL_aldenorVDRAW.CreateLine(m_vdDocument, PktL, PktU, 0.0F,
                                        m_csFullLayer, (short)m_nKlFarbe, null);
                            if (bCutInd)
                                VDRAW.CL_aldenorVDRAW.CreateLine(m_vdDocument, PktA, PktS, 0.0F,
                                        m_csFullLayer, (short)m_nKlFarbe, null);
                        }
                        Pkt1.X += m_dGridStepWK;
                }

            }

            VDRAW.CL_aldenorVDRAW.LinetypeSet(m_vdDocument, "Solid");
        }

        /// <summary>
        /// Draws tick lines and coordinate labels in the strips for a user coordinate system. The
        /// strip rectangle's corners go from paper to UCS to WCS, and their bounding box is rounded
        /// outward to the grid. Each world grid line, first constant X and then constant Y, is
        /// mapped to paper. For each side in m_nKlStilMask it is clipped once to the whole strip
        /// band to draw the tick, and once to the part beside the map to place the label.
        /// </summary>
        internal void DrawKoordleisteTextBks()
        {
            bool bVert, bHorz;
            int nCrd;                   // Eckindex

            aldenor.GEO.Point3D Pkt1 = new aldenor.GEO.Point3D();
            aldenor.GEO.Point3D Pkt2 = new aldenor.GEO.Point3D();
            aldenor.GEO.Point3D PktS = new aldenor.GEO.Point3D();
            aldenor.GEO.Point3D PktA = new aldenor.GEO.Point3D();
            aldenor.GEO.Point3D PktU = new aldenor.GEO.Point3D();
            aldenor.GEO.Point3D PktC = new aldenor.GEO.Point3D();
            aldenor.GEO.Point3D PktD = new aldenor.GEO.Point3D();

            aldenor.GEO.Point3D PktMin = new aldenor.GEO.Point3D();
            aldenor.GEO.Point3D PktMax = new aldenor.GEO.Point3D();

            aldenor.GEO.Point3D PktL = new aldenor.GEO.Point3D();
            aldenor.GEO.Point3D PktO = new aldenor.GEO.Point3D();

            gPoint ptTemp1 = new gPoint();
            gPoint ptTemp2 = new gPoint();
            gPoint[] ptUcs = new gPoint[4];
            gPoint[] ptWcs = new gPoint[4];

            string SaveStyle;

            SaveStyle = m_vdDocument.ActiveTextStyle.Name;  // aktuelle Einstellung
            VDRAW.CL_aldenorVDRAW.TextStyleSet(m_vdDocument, m_csKlCharTyp);

            // The corners go through TransPStoWK first because the strip rectangle is in paper
            // millimetres, then through the UCS-to-WCS matrix.
            for (nCrd = 0; nCrd < 4; nCrd++)
            {
                PktA.Set(m_RectKlAussenMM.Lines[nCrd].m_PktAussen);
                TransPStoWK(PktS, PktA);
                ptUcs[nCrd] = new gPoint(PktS.X, PktS.Y, 0.0F);
                ptWcs[nCrd] = new gPoint();

                m_UcsToWcsMat.TransformPt(ptUcs[nCrd], ptWcs[nCrd]);
            }

            Pkt1.X = ptWcs[0].x;
            Pkt1.Y = ptWcs[0].y;
            Pkt1.Z = 0.0F;

            Pkt2.X = ptWcs[0].x;
            Pkt2.Y = ptWcs[0].y;
            Pkt2.Z = 0.0F;

            for (nCrd = 1; nCrd < 4; nCrd++)
            {
                Pkt1.X = Math.Min(ptWcs[nCrd].x, Pkt1.X);
                Pkt1.Y = Math.Min(ptWcs[nCrd].y, Pkt1.Y);

                Pkt2.X = Math.Max(ptWcs[nCrd].x, Pkt2.X);
                Pkt2.Y = Math.Max(ptWcs[nCrd].y, Pkt2.Y);
            }

            // Rounded outward with one extra step as in DrawGridBks; for example, step 250 and
            // 1130 give 750.
            PktMin.X = ((long)(Pkt1.X / m_dGridStepWK - 1.0F)) * m_dGridStepWK;
            PktMin.Y = ((long)(Pkt1.Y / m_dGridStepWK - 1.0F)) * m_dGridStepWK;
            PktMin.Z = 0.0F;

            PktMax.X = (((long)(Pkt2.X / m_dGridStepWK) + 1L) * m_dGridStepWK);
            PktMax.Y = (((long)(Pkt2.Y / m_dGridStepWK) + 1L) * m_dGridStepWK);
            PktMax.Z = 0.0F;

            for (int nCnt = 1; nCnt < 3; nCnt++)
            {
                bVert = (nCnt == 1);        // 1: vertikale Rasterlinien
                bHorz = true;
                Pkt1.Set(PktMin);
                while (bHorz)
                {
                    PktL.Set(Pkt1);
                    PktO.Set(Pkt1);

                    // In the vertical pass the line runs up to the box's top; in the horizontal
                    // pass it runs to the box's right end.
                    if (bVert)
                        PktO.Y = PktMax.Y;
                    else
                        PktO.X = PktMax.X;

                    ptTemp1 = new gPoint(PktL.X, PktL.Y, PktL.Z);
                    m_WcsToUcsMat.TransformPt(ptTemp1, ptTemp2);
                    PktL.Set(ptTemp2.x, ptTemp2.y, ptTemp2.z);
                    TransWKtoPS(PktS, PktL);
                    PktL.Set(PktS);


                    ptTemp1 = new gPoint(PktO.X, PktO.Y, PktO.Z);
                    m_WcsToUcsMat.TransformPt(ptTemp1, ptTemp2);
                    PktO.Set(ptTemp2.x, ptTemp2.y, ptTemp2.z);
                    TransWKtoPS(PktS, PktO);
                    PktO.Set(PktS);

                    //  links
                    if ((m_nKlStilMask & 1) == 1)
                    {
                        // Left strip: the tick band spans from the strip rectangle's inner left
                        // edge to the map rectangle's outer left edge, over the full strip height.
                        // The label band uses the same X range but only the map's height, so
                        // labels stay beside the map.
                        PktA.Set(PktL);
                        PktU.Set(PktO);

                        PktC.Set(m_RectKlAussenMM.m_clLines[0].m_PktInnen.X,
                                 m_RectKlAussenMM.m_clLines[0].m_PktInnen.Y,
                                 0.0F);

                        PktD.Set(m_RectKlInnenMM.m_clLines[0].m_PktAussen.X,
                                 m_RectKlAussenMM.m_clLines[2].m_PktInnen.Y,
                                 0.0F);

                        // ClipInRect trims PktA–PktU in place, so the points are reset from
                        // PktL–PktO before the label clip.
                        if (ClipInRect(PktA, PktU, PktC, PktD))
                            VDRAW.CL_aldenorVDRAW.CreateLine(m_vdDocument, PktA, PktU, 0.0F,
                                                        m_csFullLayer, (short)m_nKlFarbe, null);

                        PktA.Set(PktL);
                        PktU.Set(PktO);
                        PktC.Set(m_RectKlAussenMM.m_clLines[0].m_PktInnen.X,
                                 m_RectKlInnenMM.m_clLines[0].m_PktAussen.Y,
                                 0.0F);

                        PktD.Set(m_RectKlInnenMM.m_clLines[0].m_PktAussen.X,
                                 m_RectKlInnenMM.m_clLines[2].m_PktAussen.Y,
                                 0.0F);

                        // The label receives this line's grid value: X in the vertical pass, Y in
                        // the horizontal one.
                        if (ClipInRect(PktA, PktU, PktC, PktD))
                            DrawKoordTextBks(PktA, PktU,
                                            (nCnt == 1) ? Pkt1.X : Pkt1.Y, bVert);
                    }

                    //  rechts
                    if ((m_nKlStilMask & 2) == 2)
                    {
                        PktA.Set(PktL);
                        PktU.Set(PktO);

                        PktC.Set(m_RectKlInnenMM.m_clLines[2].m_PktAussen.X,
                                 m_RectKlAussenMM.m_clLines[0].m_PktInnen.Y,
                                 0.0F);

                        PktD.Set(m_RectKlAussenMM.m_clLines[2].m_PktInnen.X,
                                 m_RectKlAussenMM.m_clLines[2].m_PktInnen.Y,
                                 0.0F);

                        if (ClipInRect(PktA, PktU, PktC, PktD))
                            VDRAW.CL_aldenorVDRAW.CreateLine(m_vdDocument, PktA, PktU, 0.0F,
                                                        m_csFullLayer, (short)m_nKlFarbe, null);

                        PktA.Set(PktL);
                        PktU.Set(PktO);
                        PktC.Set(m_RectKlInnenMM.m_clLines[2].m_PktAussen.X,
                                 m_RectKlInnenMM.m_clLines[0].m_PktAussen.Y,
                                 0.0F);
                        PktD.Set(m_RectKlAussenMM.m_clLines[2].m_PktInnen.X,
                                 m_RectKlInnenMM.m_clLines[2].m_PktAussen.Y,
                                 0.0F);

                        if (ClipInRect(PktA, PktU, PktC, PktD))
                            DrawKoordTextBks(PktA, PktU,
                                            (nCnt == 1) ? Pkt1.X : Pkt1.Y, bVert);
                    }

                    //  unten
                    if ((m_nKlStilMask & 8) == 8)
                    {
                        PktA.Set(PktL);
                        PktU.Set(PktO);
                        // Bottom strip: the tick band starts at the map's outer left edge when a
                        // left strip exists, otherwise at the strip rectangle's inner edge, and
                        // ends the same way on the right. This keeps ticks out of a corner shared
                        // with a side strip.
                        PktC.Set((m_nKlStilMask & 1) == 1 ? m_RectKlInnenMM.m_clLines[0].m_PktAussen.X
                                                    : m_RectKlAussenMM.m_clLines[0].m_PktInnen.X,
                                m_RectKlAussenMM.m_clLines[0].m_PktInnen.Y,
                            0.0F);

                        PktD.Set((m_nKlStilMask & 2) == 2 ? m_RectKlInnenMM.m_clLines[2].m_PktAussen.X
                                                    : m_RectKlAussenMM.m_clLines[2].m_PktInnen.X,
                                m_RectKlInnenMM.m_clLines[0].m_PktAussen.Y,
                            0.0F);

                        if (ClipInRect(PktA, PktU, PktC, PktD))
                            VDRAW.CL_aldenorVDRAW.CreateLine(m_vdDocument, PktA, PktU, 0.0F,
                                                            m_csFullLayer, (short)m_nKlFarbe, null);

                        PktA.Set(PktL);
                        PktU.Set(PktO);
                        PktC.Set(m_RectKlInnenMM.m_clLines[0].m_PktAussen.X,
                                 m_RectKlAussenMM.m_clLines[0].m_PktInnen.Y,
                                 0.0F);

                        PktD.Set(m_RectKlInnenMM.m_clLines[2].m_PktAussen.X,
                                 m_RectKlInnenMM.m_clLines[0].m_PktAussen.Y,
                                 0.0F);

                        if (ClipInRect(PktA, PktU, PktC, PktD))
                            DrawKoordTextBks(PktA, PktU,
                                            (nCnt == 1) ? Pkt1.X : Pkt1.Y, bVert);
                    }

                    //  oben
                    if ((m_nKlStilMask & 4) == 4)
                    {
                        PktA.Set(PktL);
                        PktU.Set(PktO);
                        PktC.Set((m_nKlStilMask & 1) == 1 ? m_RectKlInnenMM.m_clLines[0].m_PktAussen.X
                                                    : m_RectKlAussenMM.m_clLines[0].m_PktInnen.X,
                                 m_RectKlInnenMM.m_clLines[2].m_PktAussen.Y,
                                 0.0F);

                        PktD.Set((m_nKlStilMask & 2) == 2 ? m_RectKlInnenMM.m_clLines[2].m_PktAussen.X
                                                    : m_RectKlAussenMM.m_clLines[2].m_PktInnen.X,
                                m_RectKlAussenMM.m_clLines[2].m_PktInnen.Y,
                            0.0F);

                        if (ClipInRect(PktA, PktU, PktC, PktD))
                            VDRAW.CL_aldenorVDRAW.CreateLine(m_vdDocument, PktA, PktU, 0.0F,
                                                        m_csFullLayer, (short)m_nKlFarbe, null);

                        PktA.Set(PktL);
                        PktU.Set(PktO);
                        PktC.Set(m_RectKlInnenMM.m_clLines[0].m_PktAussen.X,
                                 m_RectKlInnenMM.m_clLines[2].m_PktAussen.Y,
                                 0.0F);

                        PktD.Set(m_RectKlInnenMM.m_clLines[2].m_PktAussen.X,
                                 m_RectKlAussenMM.m_clLines[2].m_PktInnen.Y,
                                 0.0F);

                        if (ClipInRect(PktA, PktU, PktC, PktD))
                            DrawKoordTextBks(PktA, PktU,
                                            (nCnt == 1) ? Pkt1.X : Pkt1.Y, bVert);
                    }

                    // Vertical lines step in X and horizontal lines in Y; each pass ends when the
                    // step passes the rounded maximum.
                    if (nCnt == 1)
                    {
                        Pkt1.X += m_dGridStepWK;
                        bHorz = (Pkt1.X < PktMax.X);

                    }
                    else
                    {
                        Pkt1.Y += m_dGridStepWK;
                        bHorz = (Pkt1.Y < PktMax.Y);
                    }
                }
            }

            // Restores the text style that was active before the call.
            VDRAW.CL_aldenorVDRAW.TextStyleSet(m_vdDocument, SaveStyle);
        }

        /// <summary>
        /// Draws the grid when the drawing is axis-parallel. Grid points are stepped directly in
        /// drawing coordinates from m_PickedPktUlDWG, rounded down to the step, and each is mapped
        /// to paper with TransWKtoPS. Crosses are clipped to the map and, with an inside title, cut
        /// around it. Solid lines run between the picked corners on paper.
        /// </summary>
        internal void DrawGridWks()
        {
            bool bClipInd = true;	// logische Eingabe ob Punkte am Rand der Koordleiste ausgegeben werden solle
            bool bCutInd = false;

            aldenor.GEO.Point3D Pkt1 = new aldenor.GEO.Point3D();
            aldenor.GEO.Point3D Pkt2 = new aldenor.GEO.Point3D();
            aldenor.GEO.Point3D PktMin = new aldenor.GEO.Point3D();
            aldenor.GEO.Point3D PktMax = new aldenor.GEO.Point3D();
            aldenor.GEO.Point3D PktL = new aldenor.GEO.Point3D();
            aldenor.GEO.Point3D PktU = new aldenor.GEO.Point3D();
            aldenor.GEO.Point3D PktA = new aldenor.GEO.Point3D();
            aldenor.GEO.Point3D PktB = new aldenor.GEO.Point3D();
            aldenor.GEO.Point3D PktS = new aldenor.GEO.Point3D();

            if (m_eGridStil == egtcMAP_GRID.KEINS)
                return;

            // The paper positions of the picked corners bound the solid lines below.
            TransWKtoPS(PktMin, m_PickedPktUlDWG);
            TransWKtoPS(PktMax, m_PickedPktOrDWG);

            // rundet PktMin in die Schrittgrenze
            Pkt1.Set(m_PickedPktUlDWG);
            // The start is truncated to a multiple of the step. Picked X 1130 with step 250 gives
            // 1000, left of the map, so ClipInRect drops the first column.
            Pkt1.X = ((long)(m_PickedPktUlDWG.X / m_dGridStepWK)) * m_dGridStepWK;
            Pkt1.Y = ((long)(m_PickedPktUlDWG.Y / m_dGridStepWK)) * m_dGridStepWK;

            VDRAW.CL_aldenorVDRAW.LinetypeSet(m_vdDocument, m_csGridLineTyp);

            if (m_eGridStil == egtcMAP_GRID.KREUZE)
            {
                Pkt2.Set(Pkt1);
                while (Pkt2.Y < m_PickedPktOrDWG.Y)
                {
                    Pkt2.X = Pkt1.X;
                    while (Pkt2.X < m_PickedPktOrDWG.X)
                    {
                        TransWKtoPS(PktS, Pkt2);
                        PktL.Set(PktS);
                        PktU.Set(PktS);

                        // The map is already on paper here, so each arm is half the millimetre
                        // length, without the scale factor.
                        PktL.X -= m_dGridLaengeMM / 2.0F;
                        PktU.X += m_dGridLaengeMM / 2.0F;

                        bClipInd = (ClipInRect(PktL, PktU, m_RectKlInnenMM.m_clLines[0].m_PktInnen, m_RectKlInnenMM.m_clLines[2].m_PktInnen));
                        if (bClipInd)
                            {
                            if (MitTitelFeldInnen())
                                bClipInd = ClipOutRect(PktL, PktU,
                                        m_RectTitelFeld.m_clLines[0].m_PktAussen, 
                                        m_RectTitelFeld.m_clLines[2].m_PktAussen, 
                                        out bCutInd, PktA, PktB);

                            if (bClipInd )
                                VDRAW.CL_aldenorVDRAW.CreateLine(m_vdDocument, PktL, PktU, 0.0F,
                                        m_csFullLayer, (short)m_nKlFarbe, null);
                            if (bCutInd)
                                VDRAW.CL_aldenorVDRAW.CreateLine(m_vdDocument, PktA, PktB, 0.0F,
                                        m_csFullLayer, (short)m_nKlFarbe, null);
                        }

                        PktL.Set(PktS);
                        PktU.Set(PktS);

                        PktL.Y -= m_dGridLaengeMM / 2.0F;
                        PktU.Y += m_dGridLaengeMM / 2.0F;

                        bClipInd = (ClipInRect(PktL, PktU, m_RectKlInnenMM.m_clLines[0].m_PktInnen, m_RectKlInnenMM.m_clLines[2].m_PktInnen));
                        if (bClipInd)
                            {
                            if (MitTitelFeldInnen())
                                bClipInd = ClipOutRect(PktL, PktU,
                                        m_RectTitelFeld.m_clLines[0].m_PktAussen, 
                                        m_RectTitelFeld.m_clLines[2].m_PktAussen, 
                                        out bCutInd, PktA, PktB);
                            if (bClipInd )
                                VDRAW.CL_aldenorVDRAW.CreateLine(m_vdDocument, PktL, PktU, 0.0F,
                                        m_csFullLayer, (short)m_nKlFarbe, null);
                            if (bCutInd)
                                VDRAW.CL_aldenorVDRAW.CreateLine(m_vdDocument, PktA, PktB, 0.0F,
                                        m_csFullLayer, (short)m_nKlFarbe, null);
                        }
                        Pkt2.X += m_dGridStepWK;
                    }
                    Pkt2.Y += m_dGridStepWK;
                }
            }
            else // falls es sich nicht um Kreuze handelt
            {
                // Solid grid: horizontal lines at each Y step across the map, then vertical lines
                // at each X step.
                Pkt2.Set(Pkt1);
                while (Pkt2.Y < m_PickedPktOrDWG.Y)
                {
                    TransWKtoPS(PktS, Pkt2);
                    PktL.Set(PktMin.X, PktS.Y, 0.0F);
                    PktU.Set(PktMax.X, PktS.Y, 0.0F);

                    // Only lines strictly inside the map are drawn. A grid line on the map border,
                    // such as picked Y 1000 with step 250, is skipped.
                    if (PktL.Y > PktMin.Y && PktL.Y < PktMax.Y)	// Linie liegt innerhalb der Karte
                    {
                        bClipInd = true;
                        if (MitTitelFeldInnen())
                            bClipInd = ClipOutRect(PktL, PktU,
                                        m_RectTitelFeld.m_clLines[0].m_PktAussen,
                                        m_RectTitelFeld.m_clLines[2].m_PktAussen,
                                        out bCutInd, PktA, PktB);

                        if (bClipInd )
                            VDRAW.CL_aldenorVDRAW.CreateLine(m_vdDocument, PktL, PktU, 0.0F,
                                    m_csFullLayer, (short)m_nKlFarbe, null);
                        if (bCutInd)
                            VDRAW.CL_aldenorVDRAW.CreateLine(m_vdDocument, PktA, PktB, 0.0F,
                                    m_csFullLayer, (short)m_nKlFarbe, null);
                    }
                    Pkt2.Y += m_dGridStepWK;
                }

                Pkt2.Set(Pkt1);
                while (Pkt2.X < m_PickedPktOrDWG.X)
                {
                    TransWKtoPS(PktS, Pkt2);
                    PktL.Set(PktS.X, PktMin.Y, 0.0F);
                    PktU.Set(PktS.X, PktMax.Y, 0.0F);

                    if (PktL.X > PktMin.X && PktL.X < PktMax.X)	// Linie liegt innerhalb der Karte
                    {
                        bClipInd = true;
                        if (MitTitelFeldInnen())
                            bClipInd = ClipOutRect(PktL, PktU,
                                        m_RectTitelFeld.m_clLines[0].m_PktAussen,
                                        m_RectTitelFeld.m_clLines[2].m_PktAussen,
                                        out bCutInd, PktA, PktB);

                        if (bClipInd )
                            VDRAW.CL_aldenorVDRAW.CreateLine(m_vdDocument, PktL, PktU, 0.0F,
                                    m_csFullLayer, (short)m_nKlFarbe, null);
                        if (bCutInd)
                            VDRAW.CL_aldenorVDRAW.CreateLine(m_vdDocument, PktA, PktB, 0.0F,
                                    m_csFullLayer, (short)m_nKlFarbe, null);
                    }
                    Pkt2.X += m_dGridStepWK;
                }
            }

            VDRAW.CL_aldenorVDRAW.LinetypeSet(m_vdDocument, "Solid");
        }

        /// <summary>
        /// Draws ticks and labels in the strips when the drawing is axis-parallel. Grid values are
        /// stepped from m_PickedPktUlDWG truncated to the step. Each value that lands strictly
        /// inside the map on paper gets a tick across every active strip in the mask and a label
        /// via DrawKoordTextWks. The left and right strips show Y values; the top and bottom strips
        /// show X values.
        /// </summary>
        internal void DrawKoordleisteTextWks()
        {
            aldenor.GEO.Point3D Pkt1 = new aldenor.GEO.Point3D();
            aldenor.GEO.Point3D Pkt2 = new aldenor.GEO.Point3D();
            aldenor.GEO.Point3D Pkt3 = new aldenor.GEO.Point3D();
            aldenor.GEO.Point3D Pkt4 = new aldenor.GEO.Point3D();
            aldenor.GEO.Point3D Pkt5 = new aldenor.GEO.Point3D();
            aldenor.GEO.Point3D Pkt6 = new aldenor.GEO.Point3D();
            aldenor.GEO.Point3D PktS = new aldenor.GEO.Point3D();

            string SaveStyle;

            SaveStyle = m_vdDocument.ActiveTextStyle.Name;	// aktuelle Einstellung
            VDRAW.CL_aldenorVDRAW.TextStyleSet(m_vdDocument, m_csKlCharTyp);

            TransWKtoPS(Pkt1, m_PickedPktUlDWG);
            TransWKtoPS(Pkt2, m_PickedPktOrDWG);

            // rundet PktMin in die Schrittgrenze
            Pkt3.Set(m_PickedPktUlDWG);
            Pkt3.X = ((long)(m_PickedPktUlDWG.X / m_dGridStepWK)) * m_dGridStepWK;
            Pkt3.Y = ((long)(m_PickedPktUlDWG.Y / m_dGridStepWK)) * m_dGridStepWK;

// horizontale Bereiche
            Pkt4.Set(Pkt3);
            // Horizontal ticks for each Y step below the upper-right picked corner.
            while (Pkt4.Y < m_PickedPktOrDWG.Y)
            {
                TransWKtoPS(PktS, Pkt4);

                if (PktS.Y > Pkt1.Y && PktS.Y < Pkt2.Y)	// falls sichergestellt das es ausgegeben
                {
                    // Ausgabe links
                    if ((m_nKlStilMask & 1) == 1)
                    {
                        // The tick spans the left strip from the strip rectangle's inner left edge
                        // to the map rectangle's outer left edge. bVertikal is true here, so the
                        // label is stacked with the leading digits above.
                        Pkt5.Set(m_RectKlAussenMM.m_clLines[0].m_PktInnen.X,
                                PktS.Y, 0.0F);
                        Pkt6.Set(m_RectKlInnenMM.m_clLines[0].m_PktAussen.X,
                                PktS.Y, 0.0F);

                        VDRAW.CL_aldenorVDRAW.CreateLine(m_vdDocument, Pkt5, Pkt6, 0.0F,
                            m_csFullLayer, (short)m_nKlFarbe, null);
                        DrawKoordTextWks(Pkt5, Pkt6, Pkt4.Y, true);
                    }

                    // Ausgabe rechts
                    if ((m_nKlStilMask & 2) == 2)
                    {
                        Pkt5.Set(m_RectKlInnenMM.m_clLines[3].m_PktAussen.X,
                                PktS.Y, 0.0F);
                        Pkt6.Set(m_RectKlAussenMM.m_clLines[3].m_PktInnen.X,
                                PktS.Y, 0.0F);

                        VDRAW.CL_aldenorVDRAW.CreateLine(m_vdDocument, Pkt5, Pkt6, 0.0F,
                            m_csFullLayer, (short)m_nKlFarbe, null);
                        DrawKoordTextWks(Pkt5, Pkt6, Pkt4.Y, true);
                    }
                }
                Pkt4.Y += m_dGridStepWK;
            }

// vertikale Bereiche
            Pkt4.Set(Pkt3);
            // Vertical ticks for each X step left of the upper-right picked corner.
            while (Pkt4.X < m_PickedPktOrDWG.X)
            {
                TransWKtoPS(PktS, Pkt4);

                if (PktS.X > Pkt1.X && PktS.X < Pkt2.X)	// falls sichergestellt das es ausgegeben
                {
                    // Ausgabe oben
                    if ((m_nKlStilMask & 4) == 4)
                    {
                        // Top strip: the tick runs from the strip rectangle's inner top edge down
                        // to the map's outer top edge, labelled with the X value in one row.
                        Pkt5.Set(PktS.X, m_RectKlAussenMM.m_clLines[1].m_PktInnen.Y,
                                0.0F);
                        Pkt6.Set(PktS.X, m_RectKlInnenMM.m_clLines[1].m_PktAussen.Y,
                                0.0F);

                        VDRAW.CL_aldenorVDRAW.CreateLine(m_vdDocument, Pkt5, Pkt6, 0.0F,
                            m_csFullLayer, (short)m_nKlFarbe, null);
                        DrawKoordTextWks(Pkt5, Pkt6, Pkt4.X, false);
                    }

                    // Ausgabe unten
                    if ((m_nKlStilMask & 8) == 8)
                    {
                        Pkt5.Set(PktS.X, m_RectKlInnenMM.m_clLines[0].m_PktAussen.Y,
                                0.0F);
                        Pkt6.Set(PktS.X, m_RectKlAussenMM.m_clLines[0].m_PktInnen.Y,
                                0.0F);

                        VDRAW.CL_aldenorVDRAW.CreateLine(m_vdDocument, Pkt5, Pkt6, 0.0F,
                            m_csFullLayer, (short)m_nKlFarbe, null);
                        DrawKoordTextWks(Pkt5, Pkt6, Pkt4.X, false);
                    }
                }
                Pkt4.X += m_dGridStepWK;
            }

            VDRAW.CL_aldenorVDRAW.TextStyleSet(m_vdDocument, SaveStyle);	// alte Einstellung zurückgesetzt
        }

        /// <summary>
        /// Draws the frames and titles computed by Berechnen after moving every rectangle by
        /// m_PbBasePoint. The offset is added to the stored rectangles, so a second call without a
        /// new Berechnen shifts them again. DrawTitel and the fold marks then work from the shifted
        /// positions.
        /// </summary>
        internal void DrawKoordinatenLeiste()
        {
            // The base point moves every layout rectangle, including the section fields, before
            // anything is drawn.
            m_RectKlAussenMM.AddOffset(m_PbBasePoint);
            m_RectKlInnenMM.AddOffset(m_PbBasePoint);
            m_RectTextFeld.AddOffset(m_PbBasePoint);
            m_RectTitelFeld.AddOffset(m_PbBasePoint);

            m_clAbs1.m_Rect.AddOffset(m_PbBasePoint);
            m_clAbs2.m_Rect.AddOffset(m_PbBasePoint);
            m_clAbs3.m_Rect.AddOffset(m_PbBasePoint);
            m_clAbs1.m_RectFeld1.AddOffset(m_PbBasePoint);
            m_clAbs1.m_RectFeld2.AddOffset(m_PbBasePoint);
            m_clAbs3.m_RectFeld1.AddOffset(m_PbBasePoint);
            m_clAbs3.m_RectFeld2.AddOffset(m_PbBasePoint);

            m_RectKlAussenMM.Draw(m_vdDocument, m_csFullLayer);
            m_RectKlInnenMM.Draw(m_vdDocument, m_csFullLayer);

            if (m_bMitTextRahmen)
                m_RectTextFeld.Draw(m_vdDocument, m_csFullLayer);

            if (m_bMitTitel)
            {
                m_RectTitelFeld.Draw(m_vdDocument, m_csFullLayer);

                // Sections 1 and 3 draw their first field when split, since its right side is the
                // divider; section 2 draws its whole rectangle with its top and bottom dividers.
                if (m_clAbs1.m_bTtlFeld2)
                    m_clAbs1.m_RectFeld1.Draw(m_vdDocument, m_csFullLayer);
                if (m_clAbs2.m_bTtl)
                    m_clAbs2.m_Rect.Draw(m_vdDocument, m_csFullLayer);
                if (m_clAbs3.m_bTtlFeld2)
                    m_clAbs3.m_RectFeld1.Draw(m_vdDocument, m_csFullLayer);

                // DrawTitel reads the shifted section rectangles, so it runs after the offset.
                DrawTitel();
            }

            if (m_bMitFaltMarken)
                DrawFaltMarken();
        }

        /// <summary>
        /// Replaces wildcards in csText. First every key of m_csWildCards is replaced by its value;
        /// then the scale wildcard becomes the scale without decimals and the date wildcard becomes
        /// today's date. For example, with %%P%%North%% the text "Plan %%P%%" becomes "Plan North".
        /// Keys that do not occur in the text are skipped.
        /// </summary>
        internal String UpdateWildCardText(String csText)
        {
            int nPos = 0;
            int Pos1 = -1;
            int Pos2 = -1;
            String csTemp, csTemp2;

            // nPos is the %% that opens a key and Pos1 the one that closes it. csTemp is the key
            // with both markers, e.g. indices 0 to 4 for %%P%%.
            nPos = m_csWildCards.IndexOf("%%", nPos);

            while (nPos >= 0)
            {
                Pos1 = m_csWildCards.IndexOf("%%", nPos + 2);
                if (Pos1 < 0)
                    break;

                csTemp = m_csWildCards.Substring(nPos, Pos1 - nPos + 2);

                Pos2 = csText.IndexOf(csTemp, 0);                                                // csText für den Ausdruck bestimmen
                if (Pos2 >= 0)
                {
                    // The value runs up to the next %% or to the end of the string.
                    Pos2 = m_csWildCards.IndexOf("%%", Pos1 + 2);
                    if (Pos2 < 0)
                        Pos2 = m_csWildCards.Length;
                    csTemp2 = m_csWildCards.Substring(Pos1 + 2, Pos2 - Pos1 - 2);
                    csText = csText.Replace(csTemp, csTemp2);
                }

                // The next key starts at the %% after the value, so keys and values strictly
                // alternate.
                nPos = Pos1 + 2;
                nPos = m_csWildCards.IndexOf("%%", nPos);
            }


            // Masstab
            csTemp = Properties.Resources.WildCard_MASSSTAB;
            Pos2 = csText.IndexOf(csTemp, 0);

            if (Pos2 >= 0)
            {
                csTemp2 = m_dMasstab.ToString("F0", System.Globalization.CultureInfo.InvariantCulture);
                csText = csText.Replace(csTemp, csTemp2);
            }

            // Datum
            csTemp = Properties.Resources.WildCard_DATUM;
            Pos2 = csText.IndexOf(csTemp, 0);
            if (Pos2 >= 0)
            {
                // The date uses the resource format with the current culture.
                csTemp2 = DateTime.Now.ToString(Properties.Resources.FMT_ddMMyyyy);
                csText = csText.Replace(csTemp, csTemp2);
            }

            return csText;
        }

        /// <summary>
        /// Writes the texts of the enabled sections into their field rectangles. Each field's inner
        /// corners, narrowed by half the text height on the left and right, bound the text. The
        /// text goes through UpdateWildCardText and then CreateMText, which creates nothing for an
        /// empty text.
        /// </summary>
        internal void DrawTitel()
        {
            aldenor.GEO.Point3D PktFeldLU = new aldenor.GEO.Point3D();
            aldenor.GEO.Point3D PktFeldRO = new aldenor.GEO.Point3D();
            string csText;

            if (m_clAbs1.m_bTtl)
            {
                if (m_clAbs1.m_bTtlFeld1)
                {
                    PktFeldLU.Set(m_clAbs1.m_RectFeld1.m_clLines[0].m_PktInnen);
                    PktFeldRO.Set(m_clAbs1.m_RectFeld1.m_clLines[2].m_PktInnen);

                    PktFeldLU.X += m_clAbs1.m_dCharHoeheMM * 0.5F;
                    PktFeldRO.X -= m_clAbs1.m_dCharHoeheMM * 0.5F;

                    // With a logo, the first field of section 1 gets no text.
                    if (!m_bTtlLogo)
                    {
                        csText = m_clAbs1.m_csFeld1;
                        csText = UpdateWildCardText(csText);
                        CreateMText(m_vdDocument, PktFeldLU, PktFeldRO,
                                m_clAbs1.m_eAusrichtung,
                                m_clAbs1.m_dCharHoeheMM,
                                m_clAbs1.m_dZeilenAbstandMM,
                                csText,
                                m_clAbs1.m_csCharTyp,
                                m_csFullLayer,
                                (short)m_clAbs1.m_nFarbe);
                    }
                }

                if (m_clAbs1.m_bTtlFeld2)
                {
                    PktFeldLU.Set(m_clAbs1.m_RectFeld2.m_clLines[0].m_PktInnen);
                    PktFeldRO.Set(m_clAbs1.m_RectFeld2.m_clLines[2].m_PktInnen);

                    PktFeldLU.X += m_clAbs1.m_dCharHoeheMM * 0.5F;
                    PktFeldRO.X -= m_clAbs1.m_dCharHoeheMM * 0.5F;

                    csText = m_clAbs1.m_csFeld2;
                    csText = UpdateWildCardText(csText);
                    CreateMText(m_vdDocument, PktFeldLU, PktFeldRO,
                        m_clAbs1.m_eAusrichtung,
                        m_clAbs1.m_dCharHoeheMM,
                        m_clAbs1.m_dZeilenAbstandMM,
                        csText,
                        m_clAbs1.m_csCharTyp,
                        m_csFullLayer,
                        (short)m_clAbs1.m_nFarbe);
                }
            }

            if (m_clAbs2.m_bTtl)
            {
                PktFeldLU.Set(m_clAbs2.m_Rect.m_clLines[0].m_PktInnen);
                PktFeldRO.Set(m_clAbs2.m_Rect.m_clLines[2].m_PktInnen);

                PktFeldLU.X += m_clAbs2.m_dCharHoeheMM * 0.5F;
                PktFeldRO.X -= m_clAbs2.m_dCharHoeheMM * 0.5F;

                if (m_clAbs2.m_csFeld1.Length > 0)
                {
                    // The site wildcard is replaced only when the site/date option is on and a
                    // site name exists; otherwise it reaches UpdateWildCardText unchanged.
                    string csTextFld = m_bTtlOrtDatum && m_csOrt.Length > 0 ? m_clAbs2.m_csFeld1.Replace(Properties.Resources.WildCard_ORT, m_csOrt) : m_clAbs2.m_csFeld1;

                    csText = UpdateWildCardText(csTextFld);

                    CreateMText(m_vdDocument, PktFeldLU, PktFeldRO,
                        m_clAbs2.m_eAusrichtung,
                        m_clAbs2.m_dCharHoeheMM,
                        m_clAbs2.m_dZeilenAbstandMM,
                        csText,
                        m_clAbs2.m_csCharTyp,
                        m_csFullLayer,
                        (short)m_clAbs2.m_nFarbe);
                }
            }

            if (m_clAbs3.m_bTtl)
            {
                if (m_clAbs3.m_bTtlFeld1)
                {
                    // Field 1 of section 3 gets text when it has some or when the text scale is
                    // on. With the bar scale, the text's lower bound moves to the field's middle,
                    // leaving the lower half to the bar.
                    if (m_clAbs3.m_csFeld1.Length > 0 || m_bTtlTextMasstab)
                    {
                        PktFeldLU.Set(m_clAbs3.m_RectFeld1.m_clLines[0].m_PktInnen);
                        PktFeldRO.Set(m_clAbs3.m_RectFeld1.m_clLines[2].m_PktInnen);

                        PktFeldLU.X += m_clAbs1.m_dCharHoeheMM * 0.5F;
                        PktFeldRO.X -= m_clAbs1.m_dCharHoeheMM * 0.5F;
                        if (m_bTtlStrichMasstab)
                            PktFeldLU.Y = (PktFeldLU.Y + PktFeldRO.Y) * 0.5F;

                        // An empty field with the text scale on is filled with the scale text and
                        // the current scale; the field keeps this text afterwards.
                        if (string.IsNullOrEmpty(m_clAbs3.m_csFeld1) && m_bTtlTextMasstab)
                            m_clAbs3.m_csFeld1 = Properties.Resources.IDS_MAP_20036 + m_dMasstab.ToString("F0");

                        csText = m_clAbs3.m_csFeld1;
                        csText = UpdateWildCardText(csText);

                        CreateMText(m_vdDocument, PktFeldLU, PktFeldRO,
                            m_clAbs3.m_eAusrichtung,
                            m_clAbs3.m_dCharHoeheMM,
                            m_clAbs3.m_dZeilenAbstandMM,
                            csText,
                            m_clAbs3.m_csCharTyp,
                            m_csFullLayer,
                            (short)m_clAbs3.m_nFarbe);
                    }

                    if (m_bTtlStrichMasstab)
                    {
                        // The bar scale is centred across the field. Its length is units × steps /
                        // factor, e.g. 10 × 25 / 5 = 50 mm, so in a 100 mm field it starts 25 mm
                        // in. Vertically it is centred after allowing 3.5 text heights.
                        PktFeldLU.X = m_clAbs3.m_RectFeld1.m_clLines[2].m_PktInnen.X - m_clAbs3.m_RectFeld1.m_clLines[0].m_PktInnen.X;
                        PktFeldLU.X -= m_dTtlStrichEinheiten / m_dFaktorMMtoWK * m_nTtlStrichTeilungen;
                        PktFeldLU.X *= 0.5F;
                        PktFeldLU.X += m_clAbs3.m_RectFeld1.m_clLines[0].m_PktInnen.X;

                        PktFeldLU.Y = m_clAbs3.m_RectFeld1.m_clLines[2].m_PktInnen.Y - m_clAbs3.m_RectFeld1.m_clLines[0].m_PktInnen.Y;
                        PktFeldLU.Y -= m_clAbs1.m_dCharHoeheMM * 3.5F;
                        PktFeldLU.Y *= 0.5F;
                        PktFeldLU.Y += m_clAbs3.m_RectFeld1.m_clLines[0].m_PktInnen.Y;

                        CreateStrichMasstab(PktFeldLU,
                                        	m_dTtlStrichEinheiten,
                                        	m_nTtlStrichTeilungen,
                                        	m_clAbs3.m_dCharHoeheMM);
                    }
                }

                if (m_clAbs3.m_bTtlFeld2)
                {
                    PktFeldLU.Set(m_clAbs3.m_RectFeld2.m_clLines[0].m_PktInnen);
                    PktFeldRO.Set(m_clAbs3.m_RectFeld2.m_clLines[2].m_PktInnen);

                    PktFeldLU.X += m_clAbs1.m_dCharHoeheMM * 0.5F;
                    PktFeldRO.X -= m_clAbs1.m_dCharHoeheMM * 0.5F;

                    csText = m_clAbs3.m_csFeld2;
                    csText = UpdateWildCardText(csText);
                    CreateMText(m_vdDocument, PktFeldLU, PktFeldRO,
                        m_clAbs3.m_eAusrichtung,
                        m_clAbs3.m_dCharHoeheMM,
                        m_clAbs3.m_dZeilenAbstandMM,
                        csText,
                        m_clAbs3.m_csCharTyp,
                        m_csFullLayer,
                        (short)m_clAbs3.m_nFarbe);
                }
            }
        }

        /// <summary>
        /// Draws fold ticks in colour 1 around the sheet extent from PaperSpace. A sheet taller
        /// than 297 mm gets a 5 mm tick on the left edge at 297 mm. A sheet wider than 210 mm gets
        /// a tick below the bottom edge at 210 mm, plus ticks every 185 mm in from the right edge
        /// while they stay right of 210 mm. For example, a 600 mm wide sheet gets ticks at 210, 415
        /// and 230 mm.
        /// </summary>
        internal void DrawFaltMarken()
        {
            aldenor.GEO.Point3D PktMin = new aldenor.GEO.Point3D();
            aldenor.GEO.Point3D PktMax = new aldenor.GEO.Point3D();
            aldenor.GEO.Point3D PktL = new aldenor.GEO.Point3D();
            aldenor.GEO.Point3D PktU = new aldenor.GEO.Point3D();

            PaperSpace(PktMin, PktMax);

            double dMarkLaenge = 5;

            // Falz A4
            if ((PktMax.Y - PktMin.Y) > 297)
            {
                PktL.X = PktMin.X;
                PktL.Y = PktMin.Y + 297;

                PktU.X = PktL.X - dMarkLaenge;
                PktU.Y = PktL.Y;

                VDRAW.CL_aldenorVDRAW.CreatePolyline2D(m_vdDocument, PktL, PktU, 0.0F, 0.0F,
                                m_csFullLayer, 1, null);
            }

            // Falz DIN-lang
            if ((PktMax.X - PktMin.X) > 210)
            {
                PktL.X = PktMin.X + 210;
                PktL.Y = PktMin.Y;

                PktU.X = PktL.X;
                PktU.Y = PktL.Y - dMarkLaenge;

                VDRAW.CL_aldenorVDRAW.CreateLine(m_vdDocument, PktL, PktU, 0.0F,
                        m_csFullLayer, 1, null);

                // Steps leftward from 185 mm inside the right edge. PktU keeps the lower Y set
                // above, so each tick runs 5 mm down.
                PktL.X = PktMax.X - 185;
                while (PktL.X > (PktMin.X + 210))
                {
                    PktU.X = PktL.X;
                    VDRAW.CL_aldenorVDRAW.CreateLine(m_vdDocument, PktL, PktU, 0.0F,
                                m_csFullLayer, 1, null);

                    PktL.X -= 185;
                }
            }
        }

        /// <summary>
        /// Draws a bar scale at BasePoint: five single units, then blocks of five units (four
        /// blocks when nTeilung is 25, one otherwise). Each is an outlined box two text heights
        /// high with one half filled, and the filled half alternates from box to box. Labels for 0,
        /// 5 and 10 units (times dLaenge) stand 2.5 text heights above the base, plus one at 25
        /// units for nTeilung 25. For example, dLaenge 10 gives labels 0, 50, 100 and 250.
        /// </summary>
        internal void CreateStrichMasstab(aldenor.GEO.Point3D BasePoint, double dLaenge,
            int nTeilung, double dTextHoehe)
        {
            aldenor.GEO.Point3D PktLU = new aldenor.GEO.Point3D();
            aldenor.GEO.Point3D PktRU = new aldenor.GEO.Point3D();
            aldenor.GEO.Point3D PktRO = new aldenor.GEO.Point3D();
            aldenor.GEO.Point3D PktLO = new aldenor.GEO.Point3D();

            int i, j;
            string csText;
            bool bLast = false;

            double dDelta;

            vdHandle hNew;
            List<aldenor.GEO.Point3D> PktAry = new List<aldenor.GEO.Point3D>();

            // PktAry holds these four point objects themselves, so the filled polygon drawn from
            // it follows their current coordinates.
            PktAry.Add(PktLU);
            PktAry.Add(PktRU);
            PktAry.Add(PktRO);
            PktAry.Add(PktLO);


            // Paper width of one unit; dLaenge 10 at factor 5 is 2 mm.
            dDelta = dLaenge / m_dFaktorMMtoWK;

            for (i = 0; i < 5; i++)
            {
                PktLU.X = BasePoint.X + (dDelta * i);
                PktLU.Y = BasePoint.Y;

                PktRU.X = PktLU.X + dDelta;
                PktRU.Y = PktLU.Y;

                PktRO.X = PktRU.X;
                PktRO.Y = PktRU.Y + (dTextHoehe * 2.0F);

                PktLO.X = PktLU.X;
                PktLO.Y = PktLU.Y + (dTextHoehe * 2.0F);

                hNew = VDRAW.CL_aldenorVDRAW.CreatePolyline2D(m_vdDocument, PktLU, PktRU, PktRO, PktLO,
                        0.0F, 4, true, 0.0F, m_csFullLayer, (short)m_clAbs3.Color, null);

                // Before the fill, the box shrinks to its upper half when bLast is set, else to
                // its lower half.
                if (bLast)
                {
                    PktLU.Y += dTextHoehe;
                    PktRU.Y += dTextHoehe;
                }
                else
                {
                    PktRO.Y -= dTextHoehe;
                    PktLO.Y -= dTextHoehe;
                }

                bLast = !bLast;

                // The fill uses the shrunk corners through PktAry, while the outline above used
                // the full box.
                hNew = VDRAW.CL_aldenorVDRAW.CreatePolyline2D(m_vdDocument, PktAry, 0.0F,
                                            VdConstSplineFlag.SFlagSTANDARD, true, VdConstFill.VdFillModeSolid, 0.0F,
                                            m_csFullLayer, (short)m_clAbs3.Color, null);
            }

            // bLast carries over from the first loop. After five toggles it is set, so the first
            // large block fills its upper half.
            j = 1;
            if (nTeilung == 25)
                j = 4;

            for (i = 1; i <= j; i++)
            {
                PktLU.X = BasePoint.X + dDelta * (5.0F * i);
                PktLU.Y = BasePoint.Y;

                PktRU.X = PktLU.X + dDelta * 5.0F;
                PktRU.Y = PktLU.Y;

                PktRO.X = PktRU.X;
                PktRO.Y = PktRU.Y + (dTextHoehe * 2.0F);

                PktLO.X = PktLU.X;
                PktLO.Y = PktLU.Y + (dTextHoehe * 2.0F);

                hNew = VDRAW.CL_aldenorVDRAW.CreatePolyline2D(m_vdDocument, PktLU, PktRU, PktRO, PktLO, 0.0F, 4,
                        true, 0.0F, m_csFullLayer, (short)m_clAbs3.Color, null);

                if (bLast)
                {
                    PktLU.Y += dTextHoehe;
                    PktRU.Y += dTextHoehe;
                }
                else
                {
                    PktRO.Y -= dTextHoehe;
                    PktLO.Y -= dTextHoehe;
                }

                bLast = !bLast;

                hNew = VDRAW.CL_aldenorVDRAW.CreatePolyline2D(m_vdDocument, PktAry, 0.0F,
                                VdConstSplineFlag.SFlagSTANDARD, true, VdConstFill.VdFillModeSolid, 0.0F,
                                m_csFullLayer, (short)m_clAbs3.Color, null);
            }

            // Labels at 0, 5 and 10 units, placed 2.5 text heights above the base, above the bars,
            // which are two text heights high.
            for (i = 0; i < 3; i++)
            {
                PktLU.X = BasePoint.X + dDelta * 5.0F * i;
                PktLU.Y = BasePoint.Y + dTextHoehe * 2.5F;

                csText = (dLaenge * i * 5.0F).ToString("F0");

                hNew = VDRAW.CL_aldenorVDRAW.CreateText(m_vdDocument, PktLU,
                        csText,
                        VERJUST_KOORD_BKS, HORJUST_MASSSTAB,
                        dTextHoehe, 0.0F, m_csFullLayer, (short)m_clAbs3.Color, null);
            }

            // The 25-unit end gets its own label, e.g. 250 for dLaenge 10.
            if (nTeilung == 25)
            {
                PktLU.X = BasePoint.X + dDelta * nTeilung;
                PktLU.Y = BasePoint.Y + (dTextHoehe * 2.5F);

                csText = (dLaenge * nTeilung).ToString("F0");

                hNew = VDRAW.CL_aldenorVDRAW.CreateText(m_vdDocument, PktLU,
                        csText,
                        VERJUST_KOORD_BKS, HORJUST_MASSSTAB,
                        dTextHoehe, 0.0F, m_csFullLayer, (short)m_clAbs3.Color, null);
            }
        }

        /// <summary>
        /// Places a multi-line text in a field given by its lower-left and upper-right points. The
        /// base point is at the field's vertical middle, at the left edge, right edge or centre
        /// depending on eAusrichtung, with the matching top justification. An empty text returns
        /// without creating anything. An alignment outside the switch keeps the lower-left point
        /// with top-left justification.
        /// </summary>
        internal void CreateMText(vdDocument clVdDocument, aldenor.GEO.Point3D Pul, aldenor.GEO.Point3D Por,
            egtcMAP_TITEL_TEXT eAusrichtung, double dCharHoehe,
            double dZeilenAbstand, string csText,
            string csTextStyle, string csLayer, short sFarbe)
        {
            string csOutText;

            aldenor.GEO.Point3D BasePoint = new aldenor.GEO.Point3D(Pul);
            aldenorVDraw_MTEXT_POS vdJust = aldenorVDraw_MTEXT_POS.TopLeft;

            if (csText.Length <= 0)
                return;

            switch (eAusrichtung)
            {
                case egtcMAP_TITEL_TEXT.LINKS:
                    vdJust = aldenorVDraw_MTEXT_POS.TopLeft;
                    BasePoint.X = Pul.X;
                    BasePoint.Y = (Por.Y + Pul.Y) * 0.5F;
                    BasePoint.Z = (Por.Z + Pul.Z) * 0.5F;
                    break;

                case egtcMAP_TITEL_TEXT.RECHTS:
                    vdJust = aldenorVDraw_MTEXT_POS.TopRight;
                    BasePoint.X = Por.X;
                    BasePoint.Y = (Por.Y + Pul.Y) * 0.5F;
                    BasePoint.Z = (Por.Z + Pul.Z) * 0.5F;
                    break;

                case egtcMAP_TITEL_TEXT.ZENTRIERT:
                    vdJust = aldenorVDraw_MTEXT_POS.TopCenter;
                    BasePoint.X = (Por.X + Pul.X) * 0.5F;
                    BasePoint.Y = (Por.Y + Pul.Y) * 0.5F;
                    BasePoint.Z = (Por.Z + Pul.Z) * 0.5F;
                    break;
            }

            // Zeilenumbrüche in MText-Absätze umsetzen
            csOutText = csText.Replace("\n", "\\P");
            // Newlines have been turned into \P, the multi-line text paragraph code, before the
            // text is created.
            VDRAW.CL_aldenorVDRAW.CreateMText(clVdDocument, BasePoint, csOutText, vdJust, dCharHoehe, 
                0.0F, csTextStyle, csLayer, (int)sFarbe, null);
        }

        /// <summary>
        /// Writes this object as XML with an XmlSerializer for its runtime type. Public read-write
        /// properties are written, including the three sections; internal fields such as the
        /// tables, the document and the computed rectangles are not. A null or empty file name does
        /// nothing. Exceptions are caught here and not passed on, and the writer is closed in every
        /// case.
        /// </summary>
        public virtual void Serialize(string csFileName)
        {
            if (csFileName == null || csFileName.Length <= 0)
                return;

            TextWriter twx = null;
            try
            {
                twx = new StreamWriter(csFileName);
                XmlSerializer serializer = new XmlSerializer(this.GetType());
                serializer.Serialize(twx, this);
            }
            catch (Exception exce)
            {
                String ssss;
                ssss = exce.Message;
                if (exce.InnerException != null)
                    ssss = exce.InnerException.Message;
            }
            finally
            {
                if (twx != null)
                    twx.Close();
            }
        }

        /// <summary>
        /// Reads a sheet written by Serialize. XmlSerializer builds the object with the
        /// parameterless constructor, so the defaults from BaseInit apply first and the file's
        /// properties overwrite them. Afterwards DefStilTables and LoadPapierFmt rebuild the lookup
        /// tables and match PageTemplateName against the paper formats. Returns null for an empty
        /// name or any failure. The returned object has no document, and Berechnen has not run.
        /// </summary>
        public static CL_aldenorMAP Deserialize(string csFilename)
        {
            if (string.IsNullOrEmpty(csFilename))
                return null;

            try
            {
                XmlSerializer deserializer = new XmlSerializer(typeof(CL_aldenorMAP));
                FileStream fsx = new FileStream(csFilename, FileMode.Open, FileAccess.Read);
                CL_aldenorMAP maps;

                try
                {
                    // The reader prohibits DTDs and resolves no external resources.
                    XmlReaderSettings settings = new XmlReaderSettings();
                    settings.DtdProcessing = DtdProcessing.Prohibit;
                    settings.XmlResolver = null;
                    XmlReader xr = XmlReader.Create(fsx, settings);

                    maps = (CL_aldenorMAP)deserializer.Deserialize(xr);
                    fsx.Close();

                    maps.DefStilTables();
                    maps.LoadPapierFmt();

                    return maps;
                }
                catch (Exception exce)
                {
                    String ssss;
                    ssss = exce.Message;
                    if (exce.InnerException != null)
                        ssss = exce.InnerException.Message;
                    // On failure the stream is closed here; on success it was closed right after
                    // reading.
                    if (fsx != null)
                        fsx.Close();
                    return null;
                }
            }
            catch (Exception exce)
            {
                String ssss;
                ssss = exce.Message;
                if (exce.InnerException != null)
                    ssss = exce.InnerException.Message;
                return null;
            }
        }

    }

}
