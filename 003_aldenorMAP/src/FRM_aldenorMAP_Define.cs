/*
 * Edits the map sheet settings held in a CL_aldeViaRAW object through a two-tab dialog and writes
 * them back into that same object. Data moves both ways. SetDlgItems calls Berechnen, copies the
 * object into the controls and then derives Enabled states from it. GetDlgItems copies the
 * controls back into the object, replaces non-positive entries with fixed defaults, and computes
 * title heights and field widths. Most handlers do a round trip: GetDlgItems, an optional change
 * to the object, then SetDlgItems. While m_bNoEventHandling is set, GetDlgItems does nothing, and
 * m_nAktAbschnitt picks which of the three title sections the shared parameter group shows and
 * receives.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;

using VectorDraw.Geometry;
using VectorDraw.Render;
using VectorDraw.Actions;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.Dialogs;

using aldenor.Tools;
using aldenor.VDRAW;
using aldenor.MAP.VD;
using aldenor.MAP.Properties;

namespace aldenor.MAP
{
	public partial class FRM_aldenorMAP_Define : Form
	{
		#region "private Daten"
	
		/// <summary>
		/// Settings object edited in place; every control reads from and writes to it.
		/// BUT_Load_Click can replace it with a freshly deserialized instance.
		/// </summary>
		private CL_aldeViaRAW				m_clMap;
		/// <summary>
		/// Application object that supplies the help file path and the user ini directory used as
		/// the start folder of every file dialog.
		/// </summary>
		private CL_aldenorMAP_App				m_clMapApp;

		/// <summary>
		/// Title section (1, 2 or 3) whose text, line and color parameters the shared group
		/// GrpB_AbsParam currently shows. It stays 0 when no section is active at construction;
		/// then no switch case matches, and GetDlgItems stores no per-section parameters.
		/// </summary>
		private int							m_nAktAbschnitt;	

		/// <summary>
		/// Drawing document taken from the settings object, used for its color palette and for
		/// picking points in BUT_Picken_Click.
		/// </summary>
		private vdDocument					m_vdDocument;

		/// <summary>
		/// While true, GetDlgItems returns at once, so controls being filled from the object cannot
		/// fire handlers that write half-filled values back.
		/// </summary>
		private bool						m_bNoEventHandling			= false;
		
		/// <summary>
		/// Invariant culture, so numbers in the paper list are formatted with a dot regardless of
		/// the user's locale.
		/// </summary>
		private CultureInfo					m_CultureInfo				= CultureInfo.InvariantCulture;

		#endregion "private Daten"

		#region "öffentliche Methoden"
		
		/// <summary>
		/// Fills all combo boxes from the object's type tables, then fills the paper list and
		/// controls with event handling suppressed. The caller reads the edited object after the
		/// dialog closes with OK.
		/// </summary>
		public FRM_aldenorMAP_Define(CL_aldeViaRAW clMap) 
		{
			InitializeComponent();
			
			// Sets the culture of the current thread, so later ToString calls without a culture,
			// such as the scale text in NUD_Masstab_ValueChanged, also use the invariant format.
			Application.CurrentCulture	= m_CultureInfo;

			this.Text					= Resources.FrmTitel_Define;
			Icon						= Resources.aldenorMAP;

			m_clMap						= clMap;
			m_vdDocument				= m_clMap.m_vdDocument;

			m_clMapApp					= m_clMap.m_clMapApplication;

			// Starts on the first active title section. With none active the field keeps its
			// default 0 and no section radio button is checked.
			if (m_clMap.m_clAbs1.m_bTtl)				m_nAktAbschnitt = 1;
			else if (m_clMap.m_clAbs2.m_bTtl)			m_nAktAbschnitt = 2;
			else if (m_clMap.m_clAbs3.m_bTtl)			m_nAktAbschnitt = 3;
			

			// The items are the type table entries themselves. SetDlgItems can therefore select by
			// the same object, and GetDlgItems relies on SelectedIndex being the table position.
			for (int i=0; i < m_clMap.clTypTbl_KlPosition.Count; i++)	CB_KoordLeiste.Items.Add( (CL_aldenorTypeTableItem)m_clMap.clTypTbl_KlPosition[i] );
			
			// The character type table feeds two combos: the label strip font and the title
			// section font.
			for (int i=0; i < m_clMap.clTypTbl_CharType.Count; i++)
			{
				CB_KlSchriftStil.Items.Add( (CL_aldenorTypeTableItem)m_clMap.clTypTbl_CharType[i] );
				CB_TextStyle.Items.Add( (CL_aldenorTypeTableItem)m_clMap.clTypTbl_CharType[i] );
			}

			for (int i=0; i < m_clMap.clTypTbl_KlFormat.Count; i++)		CB_KlFormat.Items.Add( (CL_aldenorTypeTableItem)m_clMap.clTypTbl_KlFormat[i] );
			for (int i=0; i < m_clMap.clTypTbl_TtlPosition.Count; i++)	CB_TitelPos.Items.Add( (CL_aldenorTypeTableItem)m_clMap.clTypTbl_TtlPosition[i] );
			for (int i=0; i < m_clMap.clTypTbl_GridType.Count; i++)		CB_GridStil.Items.Add( (CL_aldenorTypeTableItem)m_clMap.clTypTbl_GridType[i] );

			for (int i=0; i < m_clMap.clTypTbl_LineType.Count; i++)
			{
				CB_GridLineType.Items.Add( (CL_aldenorTypeTableItem)m_clMap.clTypTbl_LineType[i] );
				CB_LineType.Items.Add( (CL_aldenorTypeTableItem)m_clMap.clTypTbl_LineType[i] );
			}

			for (int i=0; i < m_clMap.clTypTbl_TtlAusrichtung.Count; i++)	CB_Ausrichtung.Items.Add( (CL_aldenorTypeTableItem)m_clMap.clTypTbl_TtlAusrichtung[i] );

			// Event handling must stay off until SetDlgItems has finished, or value changes during
			// filling would run GetDlgItems on partly filled controls.
			m_bNoEventHandling = true;
			Fill_LV_PaperFmt();

			SetDlgItems();
			m_bNoEventHandling = false;
		}
		#endregion "öffentliche Methoden"

		#region "Helper Methoden"
		/// <summary>
		/// Rebuilds the list for the current mode: sheet cuts when m_bPfmtDoBlattschnitt is set,
		/// otherwise standard paper sizes. Each row's Tag holds the source object, and row
		/// positions equal table positions, which LV_PaperFmt_SelectedIndexChanged depends on.
		/// </summary>
		private void Fill_LV_PaperFmt()
		{
			// Clear removes columns as well as rows, so switching modes leaves no columns of the
			// other mode behind.
			LV_PaperFmt.Clear();

			ListViewItem			item	= null;

			if (m_clMap.m_bPfmtDoBlattschnitt)
			{
				CL_aldenorMAP_Blattschnitt		pfm		= null;
				string						buf		= string.Empty;

				LV_PaperFmt.Columns.Add(Resources.IDS_MAP_20028, -2, HorizontalAlignment.Left);
				LV_PaperFmt.Columns.Add(Resources.IDS_MAP_20029, -2, HorizontalAlignment.Left);
				LV_PaperFmt.Columns.Add(Resources.IDS_MAP_20030, -2, HorizontalAlignment.Left);
				LV_PaperFmt.Columns.Add(Resources.IDS_MAP_20031, -2, HorizontalAlignment.Left);

				for (int i=0; i<m_clMap.clTypTbl_Blattschnitt.Count; i++)
				{
					// GetAttribut returns the sheet cut object for table row i, while the row
					// caption comes from the table entry's m_csBezeichnung.
					pfm		= (CL_aldenorMAP_Blattschnitt)m_clMap.clTypTbl_Blattschnitt.GetAttribut(i);

					item	= new ListViewItem(m_clMap.clTypTbl_Blattschnitt[i].m_csBezeichnung);
					item.Tag = pfm;

					// Both corner points are shown with two decimals, e.g. X 1234.5 and Y 678 give
					// "(1234.50 / 678.00)"; the scale column uses one decimal.
					buf = string.Format("({0} / {1})", pfm.m_PktUl.X.ToString("F2", m_CultureInfo), pfm.m_PktUl.Y.ToString("F2", m_CultureInfo));
					item.SubItems.Add(buf);

					buf = string.Format("({0} / {1})", pfm.m_PktOr.X.ToString("F2", m_CultureInfo), pfm.m_PktOr.Y.ToString("F2", m_CultureInfo));
					item.SubItems.Add(buf);

					item.SubItems.Add( pfm.m_dMasstab.ToString("F1", m_CultureInfo) );

					LV_PaperFmt.Items.Add(item);
				}

				// Width -2 asks the ListView to size each column to its header; this is reapplied
				// after the rows are added.
				for (int i=0; i<LV_PaperFmt.Columns.Count; i++) LV_PaperFmt.Columns[i].Width = -2;
			}
			else
			{
				CL_aldenorMAP_Papersize		pfm		= null;

				LV_PaperFmt.Columns.Add(Resources.IDS_MAP_20010, -2, HorizontalAlignment.Left);
				LV_PaperFmt.Columns.Add(Resources.IDS_MAP_20011, -2, HorizontalAlignment.Left);
				LV_PaperFmt.Columns.Add(Resources.IDS_MAP_20012, -2, HorizontalAlignment.Left);

				for (int i=0; i<m_clMap.clTypTbl_PapierFmt.Count; i++)
				{
					pfm		= m_clMap.clTypTbl_PapierFmt.Items[i];
					
					item	= new ListViewItem(m_clMap.clTypTbl_PapierFmt.Items[i].m_csName);
					item.Tag = pfm;

					item.SubItems.Add( pfm.m_dDeltaX.ToString("F1", m_CultureInfo) );
					item.SubItems.Add( pfm.m_dDeltaY.ToString("F1", m_CultureInfo) );
				
					LV_PaperFmt.Items.Add(item);
				}
				for (int i=0; i<LV_PaperFmt.Columns.Count; i++) LV_PaperFmt.Columns[i].Width = -2;

				// The stored paper index is reselected only for a standard size with a
				// non-negative index; no row is selected in sheet cut mode. When event handling is
				// on, this selection runs LV_PaperFmt_SelectedIndexChanged.
				if (!m_clMap.m_bPfmtUserDefined && m_clMap.m_nPfmtIndex >= 0)
				{
					LV_PaperFmt.Items[m_clMap.m_nPfmtIndex].Selected = true;
					LV_PaperFmt.Items[m_clMap.m_nPfmtIndex].EnsureVisible();
				}
			}
		}

		/// <summary>
		/// Derives every Enabled state from the settings object alone, not from the controls, so
		/// the object must already hold the latest values. SetDlgItems calls it last for that
		/// reason.
		/// </summary>
		private void SetDlgModes()
		{
			//
			// Layout Panel
			//
			ChkB_ImWKS.Enabled					= !m_clMap.m_bDwgImWks;

			// The sheet cut option is available only once m_bPfmtMapDefined is set on the object.
			ChkB_Blattschnitt.Enabled			= m_clMap.m_bPfmtMapDefined;

			ChkB_Userdefined.Enabled			= !m_clMap.m_bPfmtDoBlattschnitt;

			// Three states: list mode, where the list is active and all size fields are locked;
			// user-defined with fitting, where only the maximum size is editable; user-defined
			// without fitting, where width, height and the pick button are editable.
			if (m_clMap.m_bPfmtUserDefined && !m_clMap.m_bPfmtDoBlattschnitt)
			{
				LV_PaperFmt.Enabled				= false;

				ChkB_Anpassen.Enabled			= true;

				if (m_clMap.m_bPfmtAnpassen)
				{
					NUD_MaxBreite.Enabled		= true;
					NUD_MaxHoehe.Enabled		= true;

					NUD_Breite.Enabled			= false;
					NUD_Hoehe.Enabled			= false;

					BUT_Picken.Enabled			= false;
				}
				else
				{
					NUD_MaxBreite.Enabled		= false;
					NUD_MaxHoehe.Enabled		= false;

					NUD_Breite.Enabled			= true;
					NUD_Hoehe.Enabled			= true;

					BUT_Picken.Enabled			= true;
				}

			}
			else
			{
				LV_PaperFmt.Enabled				= true;

				ChkB_Anpassen.Enabled			= false;
				NUD_MaxBreite.Enabled			= false;
				NUD_MaxHoehe.Enabled			= false;

				NUD_Breite.Enabled				= false;
				NUD_Hoehe.Enabled				= false;

				BUT_Picken.Enabled				= false;
			}

			// Label strip styles NULL and KEINE disable the strip's font, width, height and format
			// fields, and the same test below disables the grid fields.
			bool					bEnable		= (m_clMap.m_eKlStil != egtcMAP_KoordLeiste.NULL && m_clMap.m_eKlStil != egtcMAP_KoordLeiste.KEINE);

			CB_KlSchriftStil.Enabled			= bEnable;
			NUD_KlBreite.Enabled				= bEnable;
			NUD_KlSchriftHoehe.Enabled			= bEnable;
			CB_KlSchriftStil.Enabled			= bEnable;
			CB_KlFormat.Enabled					= bEnable;

			//
			// Gridparameter
			//
			bEnable								= (m_clMap.m_eKlStil != egtcMAP_KoordLeiste.NULL && m_clMap.m_eKlStil != egtcMAP_KoordLeiste.KEINE);

			CB_GridStil.Enabled					= bEnable;
			// Grid line type and step need a grid style other than KEINS; the cross length field
			// is locked for style KREUZE.
			CB_GridLineType.Enabled				= bEnable && m_clMap.m_eGridStil != egtcMAP_GRID.KEINS;
			NUD_GridStep.Enabled				= bEnable && m_clMap.m_eGridStil != egtcMAP_GRID.KEINS;
			NUD_GridLength.Enabled				= bEnable && m_clMap.m_eGridStil != egtcMAP_GRID.KREUZE;


			// Bit 0x0040 of m_nTtlPosMask decides whether the free text frame's width or its
			// height is editable. Either is editable only when there is a text frame but no title.
			bool			bEnableTxtRahmen			= ((m_clMap.m_nTtlPosMask & 0x0040) == 0x0040);
			bool			bEnableTxtRahmenNichtTitel	= (!m_clMap.m_bMitTitel && m_clMap.m_bMitTextRahmen);

			NUD_TextFieldWidth.Enabled					= bEnableTxtRahmenNichtTitel && bEnableTxtRahmen;
			NUD_TextFieldHeight.Enabled					= bEnableTxtRahmenNichtTitel && !bEnableTxtRahmen;

			//
			// Titelparameter
			//
			ChkB_Abs1.Enabled					= m_clMap.m_bMitTitel;
			ChkB_Abs2.Enabled					= m_clMap.m_bMitTitel;
			ChkB_Abs3.Enabled					= m_clMap.m_bMitTitel;

			NUD_TotalWidth.Enabled				= m_clMap.m_bMitTitel;
			// Total title height is never editable, because GetDlgItems computes it as the sum of
			// the active section heights.
			NUD_TotalHeight.Enabled				= false;

			//
			// Abschnitt 1: format Control
			//
			bEnable								= m_clMap.m_bMitTitel && m_clMap.m_clAbs1.m_bTtl;

			// Field 1 of sections 1 and 3 stays locked, because GetDlgItems forces it on whenever
			// its section is active.
			ChkB_Abs1F1.Enabled					= false;
			ChkB_Abs1F2.Enabled					= bEnable;

			ChkB_Logo.Enabled					= bEnable;
			EDT_LogoFileName.Enabled			= bEnable;
			BUT_LogoFileName.Enabled			= bEnable;

			NUD_Abs1_Height.Enabled				= bEnable;
			NUD_Abs1F1_Width.Enabled			= bEnable;
			NUD_Abs1F2_Width.Enabled			= bEnable;

			RB_Abs1.Enabled						= bEnable;

			// For an active section 1 the width fields follow their own field flags and override
			// the section-wide value set just above.
			if (m_clMap.m_clAbs1.m_bTtl)
			{
				NUD_Abs1F1_Width.Enabled		= m_clMap.m_bMitTitel && m_clMap.m_clAbs1.m_bTtlFeld1;
				NUD_Abs1F2_Width.Enabled		= m_clMap.m_bMitTitel && m_clMap.m_clAbs1.m_bTtlFeld2;
			}

			//
			// Abschnitt 2: format Control
			//
			bEnable								= m_clMap.m_bMitTitel && m_clMap.m_clAbs2.m_bTtl;

			NUD_Abs2_Height.Enabled				= bEnable;
			ChkB_OrtDate.Enabled				= bEnable;

			RB_Abs2.Enabled						= bEnable;

			//
			// Abschnitt 3: format Control
			//
			bEnable								= m_clMap.m_bMitTitel && m_clMap.m_clAbs3.m_bTtl;

			ChkB_Abs3F1.Enabled					= false;
			ChkB_Abs3F2.Enabled					= bEnable;

			ChkB_Masstab.Enabled				= bEnable;

		    ChkB_StrichMasstab.Enabled			= bEnable;
			// Bar scale unit and tick count need both section 3 and the bar scale option.
			NUD_UnitMasstab.Enabled				= bEnable && m_clMap.m_bTtlStrichMasstab;
			RB_Ticks10.Enabled					= bEnable && m_clMap.m_bTtlStrichMasstab;
			RB_Ticks25.Enabled					= bEnable && m_clMap.m_bTtlStrichMasstab;
			
			NUD_Abs3_Height.Enabled				= bEnable;
			NUD_Abs3F1_Width.Enabled			= bEnable;
			NUD_Abs3F2_Width.Enabled			= bEnable;

			RB_Abs3.Enabled						= bEnable;

			if (m_clMap.m_clAbs3.m_bTtl)
			{
				NUD_Abs3F1_Width.Enabled		= m_clMap.m_bMitTitel && m_clMap.m_clAbs3.m_bTtlFeld1;
				NUD_Abs3F2_Width.Enabled		= m_clMap.m_bMitTitel && m_clMap.m_clAbs3.m_bTtlFeld2;
			}

			//
			// aktueller Abschnitt: format Control
			//
			bEnable								= m_clMap.m_bMitTitel && (m_clMap.m_clAbs1.m_bTtl || m_clMap.m_clAbs2.m_bTtl || m_clMap.m_clAbs3.m_bTtl);

			// The shared section parameters are editable when titles are on and at least one of
			// the three sections is active.
			CB_TextStyle.Enabled				= bEnable;
			CB_LineType.Enabled					= bEnable;
			NUD_LineDist.Enabled				= bEnable;
			NUD_Color.Enabled					= bEnable;
			BUT_Color.Enabled					= bEnable;
			NUD_TextHeight.Enabled				= bEnable;
			NUD_LineWidth.Enabled				= bEnable;

			CB_Ausrichtung.Enabled				= bEnable;
		}

		/// <summary>
		/// The order matters. Berechnen first updates derived values in the object, then the values
		/// are shown, then Enabled states are set from the same object.
		/// </summary>
		private void SetDlgItems()
		{
			m_clMap.Berechnen();

			SetDlgItems_Layout();
			SetDlgItems_Titel();
			SetDlgModes();
		}
		private void SetDlgItems_Layout()
		{
			// Assigning a value outside a NumericUpDown's Minimum..Maximum throws
			// ArgumentOutOfRangeException, so object values must fit the designer ranges, e.g. 1
			// to 100000 for the scale.
			NUD_Masstab.Value					= (decimal)m_clMap.m_dMasstab;

			LBL_Layer.Text						= string.Format(Resources.IDS_MAP_20021, Resources.Layer_GTCMAP);
			EDT_Layout.Text						= m_clMap.m_csLayout;
			EDT_Layer.Text						= m_clMap.m_csLayer;
			
			ChkB_ImWKS.Checked					= m_clMap.m_bImWks;

			ChkB_Blattschnitt.Checked			= m_clMap.m_bPfmtDoBlattschnitt;
			ChkB_Userdefined.Checked			= m_clMap.m_bPfmtUserDefined;
			ChkB_Anpassen.Checked				= m_clMap.m_bPfmtAnpassen;
			
			NUD_MaxBreite.Value					= (decimal)m_clMap.m_dPfmtMaxBreiteMM;
			NUD_MaxHoehe.Value					= (decimal)m_clMap.m_dPfmtMaxHoeheMM;

			NUD_Hoehe.Value						= (decimal)m_clMap.m_dPfmtHoeheMM;
			NUD_Breite.Value					= (decimal)m_clMap.m_dPfmtBreiteMM;
			
			NUD_KlBreite.Value					= (decimal)m_clMap.m_dKlBreiteMM;
			NUD_KlColor.Value					= (decimal)m_clMap.m_nKlFarbe;
			NUD_KlSchriftHoehe.Value			= (decimal)m_clMap.m_dKlCharHoeheMM;
			NUD_KlStrichStaerke.Value			= (decimal)m_clMap.m_dKlStrichstaerkeMM;

			// Combos are set from the type table entry at the enum's integer value, so enum values
			// must match table positions.
			CB_KoordLeiste.Text					= m_clMap.clTypTbl_KlPosition[(int)m_clMap.m_eKlStil].m_csBezeichnung;
			CB_KlFormat.Text					= m_clMap.clTypTbl_KlFormat[(int)m_clMap.m_eKlZahlenformat].m_csBezeichnung;
			CB_KlSchriftStil.SelectedItem		= m_clMap.clTypTbl_CharType[(int)m_clMap.m_nKlCharTyp];

			ChkB_MitTitel.Checked				= m_clMap.m_bMitTitel;
			ChkB_MitTextFeld.Checked			= m_clMap.m_bMitTextRahmen;
            ChkB_MitFalteMarken.Checked			= m_clMap.m_bMitFaltMarken;

            CB_TitelPos.Text					= m_clMap.clTypTbl_TtlPosition[(int)m_clMap.m_eTtlPosition].m_csBezeichnung;

			// Without a label strip the object's grid style is forced to KEINS before the grid
			// combo is set from it.
			if (m_clMap.m_eKlStil == egtcMAP_KoordLeiste.KEINE)	m_clMap.m_eGridStil = egtcMAP_GRID.KEINS;

			NUD_GridLength.Value				= (decimal)m_clMap.m_dGridLaengeMM;
			NUD_GridStep.Value					= (decimal)m_clMap.m_dGridStepWK;

			CB_GridLineType.SelectedItem		= m_clMap.clTypTbl_LineType[(int)m_clMap.m_nGridLineTyp];
			CB_GridStil.Text					= m_clMap.clTypTbl_GridType[(int)m_clMap.m_eGridStil].m_csBezeichnung;
		}
		private void SetDlgItems_Titel()
		{
			// The radio buttons mirror m_nAktAbschnitt; a value of 0 leaves all three unchecked.
			RB_Abs1.Checked						= (m_nAktAbschnitt == 1);
			RB_Abs2.Checked						= (m_nAktAbschnitt == 2);
			RB_Abs3.Checked						= (m_nAktAbschnitt == 3);

			// Loads the shared parameter group and positions the section text boxes before the
			// rest of the title values are shown.
			SetDlgItemsAbschnitt();

			NUD_TotalWidth.Value				= (decimal)m_clMap.m_dTtlBreiteMM;
			NUD_TotalHeight.Value				= (decimal)m_clMap.m_dTtlHoeheMM;

			NUD_TextFieldWidth.Value			= (decimal)m_clMap.m_dTxtBreiteMM;
			NUD_TextFieldHeight.Value			= (decimal)m_clMap.m_dTxtHoeheMM;

			EDT_Abs1F1.Text						= m_clMap.m_clAbs1.m_csFeld1;
			EDT_Abs1F2.Text						= m_clMap.m_clAbs1.m_csFeld2;

			EDT_Abs2F1.Text						= m_clMap.m_clAbs2.m_csFeld1;

			EDT_Abs3F1.Text						= m_clMap.m_clAbs3.m_csFeld1;
			EDT_Abs3F2.Text						= m_clMap.m_clAbs3.m_csFeld2;

			//
			// Abschnitt 1:
			//
			ChkB_Abs1.Checked					= m_clMap.m_clAbs1.m_bTtl;
			ChkB_Abs1F1.Checked					= m_clMap.m_clAbs1.m_bTtlFeld1;
			ChkB_Abs1F2.Checked					= m_clMap.m_clAbs1.m_bTtlFeld2;

			//
			// Abschnitt 2:
			//
			ChkB_Abs2.Checked					= m_clMap.m_clAbs2.m_bTtl;

			//
			// Abschnitt 3:
			//
			ChkB_Abs3.Checked					= m_clMap.m_clAbs3.m_bTtl;
			ChkB_Abs3F1.Checked					= m_clMap.m_clAbs3.m_bTtlFeld1;
			ChkB_Abs3F2.Checked					= m_clMap.m_clAbs3.m_bTtlFeld2;

			NUD_Abs1_Height.Value				= (decimal)m_clMap.m_clAbs1.m_dTtlHoeheMM;

			NUD_Abs1F1_Width.Value				= (decimal)m_clMap.m_clAbs1.m_dTtlFeld1BreiteMM;
			NUD_Abs1F2_Width.Value				= (decimal)m_clMap.m_clAbs1.m_dTtlFeld2BreiteMM;

			NUD_Abs2_Height.Value				= (decimal)m_clMap.m_clAbs2.m_dTtlHoeheMM;

			NUD_Abs3_Height.Value				= (decimal)m_clMap.m_clAbs3.m_dTtlHoeheMM;

			NUD_Abs3F1_Width.Value				= (decimal)m_clMap.m_clAbs3.m_dTtlFeld1BreiteMM;
			NUD_Abs3F2_Width.Value				= (decimal)m_clMap.m_clAbs3.m_dTtlFeld2BreiteMM;

			ChkB_Logo.Checked					= m_clMap.m_bTtlLogo;
			EDT_LogoFileName.Text				= m_clMap.m_csTtlLogoName;
			ChkB_OrtDate.Checked				= m_clMap.m_bTtlOrtDatum;

			ChkB_Masstab.Checked				= m_clMap.m_bTtlTextMasstab;

			ChkB_StrichMasstab.Checked			= m_clMap.m_bTtlStrichMasstab;
			NUD_UnitMasstab.Value				= (decimal)m_clMap.m_dTtlStrichEinheiten;
            
			// Only 10 and 25 check a button. Any other count leaves both unchecked, and
			// GetDlgItems then stores 25.
			RB_Ticks10.Checked					= (m_clMap.m_nTtlStrichTeilungen == 10);
			RB_Ticks25.Checked					= (m_clMap.m_nTtlStrichTeilungen == 25);
		}
		/// <summary>
		/// Copies the current section's parameters into the shared group and arranges the section
		/// text boxes to preview the title layout. Visibility and widths follow the section and
		/// field-2 flags.
		/// </summary>
		private void SetDlgItemsAbschnitt()
		{
			// The widths come from the designer positions. With EDT_Abs1F1 at Left 3 and
			// EDT_Abs1F2 at Left 123 and Width 183, one of two fields gets 115 and a single field
			// gets 303, spanning both columns.
			int			textWidth			= (EDT_Abs1F2.Left - EDT_Abs1F1.Left) - 5;
			int			textWidthLarge		= (EDT_Abs1F2.Left - EDT_Abs1F1.Left) + EDT_Abs1F2.Width;

			// The group caption is the resource text followed by the section number, e.g. "...2".
			GrpB_AbsParam.Text				= Resources.IDS_MAP_20046 + m_nAktAbschnitt.ToString();

			// Only the current section's values are loaded; for 0 no case matches and the group
			// keeps its previous values.
			switch (m_nAktAbschnitt)
			{
				case 1:
					CB_TextStyle.SelectedItem		= m_clMap.clTypTbl_CharType[(int)m_clMap.m_clAbs1.m_nCharTyp];
					CB_Ausrichtung.Text				= m_clMap.clTypTbl_TtlAusrichtung[(int)m_clMap.m_clAbs1.m_eAusrichtung].m_csBezeichnung;
					CB_LineType.SelectedItem		= m_clMap.clTypTbl_LineType[(int)m_clMap.m_clAbs1.m_nLineTyp];

					NUD_TextHeight.Value			= (decimal)m_clMap.m_clAbs1.m_dCharHoeheMM;
					NUD_LineDist.Value				= (decimal)m_clMap.m_clAbs1.m_dZeilenAbstandMM;
					NUD_LineWidth.Value				= (decimal)m_clMap.m_clAbs1.m_dStrichstaerkeMM;
					NUD_Color.Value					= (decimal)m_clMap.m_clAbs1.m_nFarbe;
					break;

				case 2:
					CB_TextStyle.SelectedItem		= m_clMap.clTypTbl_CharType[(int)m_clMap.m_clAbs2.m_nCharTyp];
					CB_Ausrichtung.Text				= m_clMap.clTypTbl_TtlAusrichtung[(int)m_clMap.m_clAbs2.m_eAusrichtung].m_csBezeichnung;
					CB_LineType.SelectedItem		= m_clMap.clTypTbl_LineType[(int)m_clMap.m_clAbs2.m_nLineTyp];

					NUD_TextHeight.Value			= (decimal)m_clMap.m_clAbs2.m_dCharHoeheMM;
					NUD_LineDist.Value				= (decimal)m_clMap.m_clAbs2.m_dZeilenAbstandMM;
					NUD_LineWidth.Value				= (decimal)m_clMap.m_clAbs2.m_dStrichstaerkeMM;
					NUD_Color.Value					= (decimal)m_clMap.m_clAbs2.m_nFarbe;
					break;

				case 3:
					CB_TextStyle.SelectedItem		= m_clMap.clTypTbl_CharType[(int)m_clMap.m_clAbs3.m_nCharTyp];
					CB_Ausrichtung.Text				= m_clMap.clTypTbl_TtlAusrichtung[(int)m_clMap.m_clAbs3.m_eAusrichtung].m_csBezeichnung;
					CB_LineType.SelectedItem		= m_clMap.clTypTbl_LineType[(int)m_clMap.m_clAbs3.m_nLineTyp];

					NUD_TextHeight.Value			= (decimal)m_clMap.m_clAbs3.m_dCharHoeheMM;
					NUD_LineDist.Value				= (decimal)m_clMap.m_clAbs3.m_dZeilenAbstandMM;
					NUD_LineWidth.Value				= (decimal)m_clMap.m_clAbs3.m_dStrichstaerkeMM;
					NUD_Color.Value					= (decimal)m_clMap.m_clAbs3.m_nFarbe;
					break;
			}

			//
			// Abschnitt 1
			//
			if (m_clMap.m_clAbs1.m_bTtl)
			{
				EDT_Abs1F1.Visible				= true;

				// With field 2 present, field 1 shrinks to its column; otherwise it stretches
				// across both.
				if (m_clMap.m_clAbs1.m_bTtlFeld2)
				{
					EDT_Abs1F1.Width			= textWidth;
					EDT_Abs1F2.Visible			= true;
				}
				else
				{
					EDT_Abs1F1.Width			= textWidthLarge;
					EDT_Abs1F2.Visible			= false;
				}
			}
			else
			{
				EDT_Abs1F1.Visible				= false;
				EDT_Abs1F2.Visible				= false;
			}

			//
			// Abschnitt 2
			//
			if (m_clMap.m_clAbs2.m_bTtl)
			{
				EDT_Abs2F1.Visible				= true;

				// Section 3 boxes move below section 2 when it is shown, e.g. Top 66 + Height 75 +
				// 5 = 146, and move up to 66 when it is hidden.
				EDT_Abs3F1.Top					= EDT_Abs2F1.Top + EDT_Abs2F1.Height + 5;
				EDT_Abs3F2.Top					= EDT_Abs2F1.Top + EDT_Abs2F1.Height + 5;
			}
			else
			{
				EDT_Abs2F1.Visible				= false;

				EDT_Abs3F1.Top					= EDT_Abs2F1.Top;
				EDT_Abs3F2.Top					= EDT_Abs2F1.Top;
			}

			//
			// Abschnitt 3
			//
			if (m_clMap.m_clAbs3.m_bTtl)
			{
				EDT_Abs3F1.Visible				= true;

				// The same width rule as section 1 applies to section 3's two fields.
				if (m_clMap.m_clAbs3.m_bTtlFeld2)
				{
					EDT_Abs3F1.Width			= textWidth;
					EDT_Abs3F2.Visible			= true;
				}
				else
				{
					EDT_Abs3F1.Width			= textWidthLarge;
					EDT_Abs3F2.Visible			= false;
				}
			}
			else
			{
				EDT_Abs3F1.Visible				= false;
				EDT_Abs3F2.Visible				= false;
			}
		}
		
		/// <summary>
		/// Reverse of SetDlgItems: stores every control into the object, replaces non-positive
		/// entries with fixed defaults, and derives scale factor, title height, text frame size and
		/// field-2 widths. Most handlers call it before changing the object so user edits are not
		/// lost.
		/// </summary>
		private void GetDlgItems()
		{
			if (m_bNoEventHandling) return;
			//
			// Layout: Begin
			//
			m_clMap.m_csLayer					= EDT_Layer.Text.Trim();
			m_clMap.m_csLayout					= EDT_Layout.Text.Trim();

			m_clMap.m_dMasstab					= (double)((decimal)NUD_Masstab.Value);
			// A non-positive scale becomes 5000; the control's minimum of 1 normally keeps it
			// positive.
			if (m_clMap.m_dMasstab <= 0)		m_clMap.m_dMasstab = 5000;

			// Millimetres on paper to drawing units: a scale of 500 gives 0.5, so 200 mm of paper
			// span 100 drawing units. BUT_Picken_Click divides by this factor.
			m_clMap.m_dFaktorMMtoWK				= m_clMap.m_dMasstab * 1e-3;

			m_clMap.m_bImWks					= ChkB_ImWKS.Checked;
            
			m_clMap.m_bPfmtDoBlattschnitt		= ChkB_Blattschnitt.Checked;
			m_clMap.m_bPfmtUserDefined			= ChkB_Userdefined.Checked;

			// Fitting to paper size is kept only for a user-defined format.
			if (!m_clMap.m_bPfmtUserDefined)
			{
				m_clMap.m_bPfmtAnpassen				= false;
			}
			else
			{
				m_clMap.m_bPfmtAnpassen				= ChkB_Anpassen.Checked;
			}

			m_clMap.m_dPfmtMaxBreiteMM			= (double)((decimal)NUD_MaxBreite.Value);
			m_clMap.m_dPfmtMaxHoeheMM			= (double)((decimal)NUD_MaxHoehe.Value);

			m_clMap.m_dPfmtBreiteMM				= (double)((decimal)NUD_Breite.Value);
			m_clMap.m_dPfmtHoeheMM				= (double)((decimal)NUD_Hoehe.Value);

			if (m_clMap.m_dPfmtMaxBreiteMM <= 0) m_clMap.m_dPfmtMaxBreiteMM = 100;
			if (m_clMap.m_dPfmtMaxHoeheMM <= 0)	 m_clMap.m_dPfmtMaxHoeheMM = 100;
			
			if (m_clMap.m_dPfmtBreiteMM <= 0)	 m_clMap.m_dPfmtBreiteMM = 100;
			if (m_clMap.m_dPfmtHoeheMM <= 0)	 m_clMap.m_dPfmtHoeheMM = 100;

			// The enum is taken from the combo position, which must match the enum order. A
			// missing selection yields -1.
			m_clMap.m_eKlStil					= (egtcMAP_KoordLeiste)CB_KoordLeiste.SelectedIndex;

			m_clMap.m_nKlCharTyp				= CB_KlSchriftStil.SelectedIndex;
			m_clMap.m_csKlCharTyp				= CB_KlSchriftStil.Text;

			m_clMap.m_dKlBreiteMM				= (double)((decimal)NUD_KlBreite.Value);
			m_clMap.m_nKlFarbe					= (int)NUD_KlColor.Value;
			m_clMap.m_dKlCharHoeheMM			= (double)((decimal)NUD_KlSchriftHoehe.Value);
			m_clMap.m_dKlStrichstaerkeMM		= (double)((decimal)NUD_KlStrichStaerke.Value);
			m_clMap.m_eKlZahlenformat			= (egtcMAP_FORMAT)CB_KlFormat.SelectedIndex;

			if (m_clMap.m_dKlBreiteMM <= 0) m_clMap.m_dKlBreiteMM = 20;
			if (m_clMap.m_dKlCharHoeheMM <= 0)	m_clMap.m_dKlCharHoeheMM = 1;
			if (m_clMap.m_dKlStrichstaerkeMM <= 0) m_clMap.m_dKlStrichstaerkeMM = 1.0;
			if (m_clMap.m_nKlFarbe < 0)				m_clMap.m_nKlFarbe = 7;

			m_clMap.m_bMitTitel					= ChkB_MitTitel.Checked;
			m_clMap.m_bMitTextRahmen			= ChkB_MitTextFeld.Checked;
            m_clMap.m_bMitFaltMarken			= ChkB_MitFalteMarken.Checked;

            m_clMap.m_eTtlPosition				= (egtcMAP_POS_TITEL)CB_TitelPos.SelectedIndex;

			// The grid style comes from the selected item's m_lId rather than its position, so a
			// selection must exist here.
			m_clMap.m_eGridStil					= (egtcMAP_GRID)((CL_aldenorTypeTableItem)CB_GridStil.SelectedItem).m_lId;
			m_clMap.m_dGridLaengeMM				= (double)((decimal)NUD_GridLength.Value);
			m_clMap.m_dGridStepWK				= (double)((decimal)NUD_GridStep.Value);
			m_clMap.m_nGridLineTyp				= CB_GridLineType.SelectedIndex;
			m_clMap.m_csGridLineTyp				= CB_GridLineType.Text;

			// Mirrors SetDlgModes: without a label strip there is no grid.
			if (m_clMap.m_eKlStil == egtcMAP_KoordLeiste.NULL || m_clMap.m_eKlStil == egtcMAP_KoordLeiste.KEINE) m_clMap.m_eGridStil = egtcMAP_GRID.KEINS;

			if (m_clMap.m_dGridLaengeMM <= 0) m_clMap.m_dGridLaengeMM = 2;
			if (m_clMap.m_dGridStepWK <= 0) m_clMap.m_dGridStepWK = 100;
			//
			// Layout: End
			//

			//
			// Titel: Begin
			//
			m_clMap.m_clAbs1.m_bTtl				= ChkB_Abs1.Checked;
			m_clMap.m_clAbs2.m_bTtl				= ChkB_Abs2.Checked;
			m_clMap.m_clAbs3.m_bTtl				= ChkB_Abs3.Checked;

			m_clMap.m_clAbs1.m_bTtlFeld1		= ChkB_Abs1F1.Checked;
			m_clMap.m_clAbs1.m_bTtlFeld2		= ChkB_Abs1F2.Checked;

			m_clMap.m_clAbs3.m_bTtlFeld1		= ChkB_Abs3F1.Checked;
			m_clMap.m_clAbs3.m_bTtlFeld2		= ChkB_Abs3F2.Checked;

			// An active section 1 or 3 always has field 1, whatever its checkbox shows.
			if (m_clMap.m_clAbs1.m_bTtl)		m_clMap.m_clAbs1.m_bTtlFeld1	= true;
			if (m_clMap.m_clAbs3.m_bTtl)		m_clMap.m_clAbs3.m_bTtlFeld1	= true;

			m_clMap.m_clAbs1.m_dTtlHoeheMM			= (double)((decimal)NUD_Abs1_Height.Value);
			m_clMap.m_clAbs2.m_dTtlHoeheMM			= (double)((decimal)NUD_Abs2_Height.Value);
			m_clMap.m_clAbs3.m_dTtlHoeheMM			= (double)((decimal)NUD_Abs3_Height.Value);

			if (m_clMap.m_clAbs1.m_dTtlHoeheMM < 0)	m_clMap.m_clAbs1.m_dTtlHoeheMM = 0;
			if (m_clMap.m_clAbs2.m_dTtlHoeheMM < 0)	m_clMap.m_clAbs2.m_dTtlHoeheMM = 0;
			if (m_clMap.m_clAbs3.m_dTtlHoeheMM < 0)	m_clMap.m_clAbs3.m_dTtlHoeheMM = 0;

			m_clMap.m_dTxtBreiteMM					= 0;
			m_clMap.m_dTxtHoeheMM					= 0;

			// The title height is the sum of the active section heights, e.g. sections 1 and 3
			// with 20 and 15 mm give 35. With a text frame, its height equals that sum.
			m_clMap.m_dTtlHoeheMM					= 0;

			if (m_clMap.m_bMitTitel)
			{
				if (m_clMap.m_clAbs1.m_bTtl)			m_clMap.m_dTtlHoeheMM += m_clMap.m_clAbs1.m_dTtlHoeheMM;
				if (m_clMap.m_clAbs2.m_bTtl)			m_clMap.m_dTtlHoeheMM += m_clMap.m_clAbs2.m_dTtlHoeheMM;
				if (m_clMap.m_clAbs3.m_bTtl)			m_clMap.m_dTtlHoeheMM += m_clMap.m_clAbs3.m_dTtlHoeheMM;
				if (m_clMap.m_bMitTextRahmen)			m_clMap.m_dTxtHoeheMM += m_clMap.m_dTtlHoeheMM;
			}
			else
			{
				// Without a title, the text frame height comes from its own field and defaults to
				// 100 mm.
				if (m_clMap.m_bMitTextRahmen)
				{
					m_clMap.m_dTxtHoeheMM			= (double)((decimal)NUD_TextFieldHeight.Value);
					if (m_clMap.m_dTxtHoeheMM <= 0)	m_clMap.m_dTxtHoeheMM = 100;
				}
			}

			m_clMap.m_dTtlBreiteMM					= (double)((decimal)NUD_TotalWidth.Value);

			m_clMap.m_clAbs1.m_dTtlFeld1BreiteMM	= (double)((decimal)NUD_Abs1F1_Width.Value);
			m_clMap.m_clAbs3.m_dTtlFeld1BreiteMM	= (double)((decimal)NUD_Abs3F1_Width.Value);

			if (m_clMap.m_dTtlBreiteMM <= 0) m_clMap.m_dTtlBreiteMM = 100;

			if (m_clMap.m_clAbs1.m_dTtlFeld1BreiteMM < 0) m_clMap.m_clAbs1.m_dTtlFeld1BreiteMM = 0;
			if (m_clMap.m_clAbs3.m_dTtlFeld1BreiteMM < 0) m_clMap.m_clAbs3.m_dTtlFeld1BreiteMM = 0;

			// Field 2 takes the rest of the total width, e.g. total 180 and field 1 60 give field
			// 2 120.
			if (m_clMap.m_clAbs1.m_bTtlFeld2)			m_clMap.m_clAbs1.m_dTtlFeld2BreiteMM = m_clMap.m_dTtlBreiteMM - m_clMap.m_clAbs1.m_dTtlFeld1BreiteMM;
			if (m_clMap.m_clAbs3.m_bTtlFeld2)			m_clMap.m_clAbs3.m_dTtlFeld2BreiteMM = m_clMap.m_dTtlBreiteMM - m_clMap.m_clAbs3.m_dTtlFeld1BreiteMM;


			if (m_clMap.m_bMitTitel)
			{
				// With a title the text frame is as wide as the title; otherwise it keeps the 0
				// assigned above.
				if (m_clMap.m_bMitTextRahmen)			m_clMap.m_dTxtBreiteMM = m_clMap.m_dTtlBreiteMM;
			}

			// Texts are taken only for active sections and fields, so hidden fields keep their
			// stored text. An empty entry becomes "Text".
			if (m_clMap.m_clAbs1.m_bTtl)
			{
				m_clMap.m_clAbs1.m_csFeld1			= EDT_Abs1F1.Text.Trim();
				if (string.IsNullOrEmpty(m_clMap.m_clAbs1.m_csFeld1))	m_clMap.m_clAbs1.m_csFeld1 = "Text";

				if (m_clMap.m_clAbs1.m_bTtlFeld2)
				{
					m_clMap.m_clAbs1.m_csFeld2		= EDT_Abs1F2.Text.Trim();
					if (string.IsNullOrEmpty(m_clMap.m_clAbs1.m_csFeld2))	m_clMap.m_clAbs1.m_csFeld2 = "Text";

				}

			}
			if (m_clMap.m_clAbs2.m_bTtl)
			{
				m_clMap.m_clAbs2.m_csFeld1			= EDT_Abs2F1.Text.Trim();
				if (string.IsNullOrEmpty(m_clMap.m_clAbs2.m_csFeld1))	m_clMap.m_clAbs2.m_csFeld1 = "Text";
			}

			if (m_clMap.m_clAbs3.m_bTtl)
			{
				m_clMap.m_clAbs3.m_csFeld1			= EDT_Abs3F1.Text.Trim();

				if (m_clMap.m_clAbs3.m_bTtlFeld2)
				{
					m_clMap.m_clAbs3.m_csFeld2		= EDT_Abs3F2.Text.Trim();
					if (string.IsNullOrEmpty(m_clMap.m_clAbs3.m_csFeld2))	m_clMap.m_clAbs3.m_csFeld2 = "Text";
				}

			}

			m_clMap.m_bTtlLogo						= ChkB_Logo.Checked;
			m_clMap.m_csTtlLogoName					= EDT_LogoFileName.Text.Trim();
            m_clMap.m_bTtlOrtDatum					= ChkB_OrtDate.Checked;

			m_clMap.m_bTtlStrichMasstab				= ChkB_StrichMasstab.Checked;
			m_clMap.m_bTtlTextMasstab				= ChkB_Masstab.Checked;
			m_clMap.m_dTtlStrichEinheiten			= (double)((decimal)NUD_UnitMasstab.Value);
			// Anything other than the 10-tick button yields 25 divisions.
			m_clMap.m_nTtlStrichTeilungen			= (RB_Ticks10.Checked ? 10 : 25);

			if (m_clMap.m_dTtlStrichEinheiten <= 0) m_clMap.m_dTtlStrichEinheiten = 10;
			//
			// Titel, aktueller Abschnitt: Begin
			//
			switch (m_nAktAbschnitt)
			{
				case 1:
					m_clMap.m_clAbs1.m_dZeilenAbstandMM			= (double)((decimal)NUD_LineDist.Value);
					m_clMap.m_clAbs1.m_nFarbe					= (int)NUD_Color.Value;
					m_clMap.m_clAbs1.m_dCharHoeheMM				= ((double)((decimal)NUD_TextHeight.Value));
					m_clMap.m_clAbs1.m_dStrichstaerkeMM			= ((double)((decimal)NUD_LineWidth.Value));
					m_clMap.m_clAbs1.m_nLineTyp					= CB_LineType.SelectedIndex;
					m_clMap.m_clAbs1.m_nCharTyp					= CB_TextStyle.SelectedIndex;
					// Alignment is taken from the item's m_lId, so an alignment must be selected.
					m_clMap.m_clAbs1.m_eAusrichtung				= (egtcMAP_TITEL_TEXT)((CL_aldenorTypeTableItem)CB_Ausrichtung.SelectedItem).m_lId;

					m_clMap.m_clAbs1.m_csLineTyp				= CB_LineType.Text;
					m_clMap.m_clAbs1.m_csCharTyp				= CB_TextStyle.Text;

					if (m_clMap.m_clAbs1.m_dCharHoeheMM <= 0)	m_clMap.m_clAbs1.m_dCharHoeheMM = 1;
					if (m_clMap.m_clAbs1.m_dStrichstaerkeMM <= 0) m_clMap.m_clAbs1.m_dStrichstaerkeMM = 1.0;
					if (m_clMap.m_clAbs1.m_nFarbe < 0)			m_clMap.m_clAbs1.m_nFarbe = 7;
					break;

				case 2:
					m_clMap.m_clAbs2.m_dZeilenAbstandMM			= (double)((decimal)NUD_LineDist.Value);
					m_clMap.m_clAbs2.m_nFarbe					= (int)NUD_Color.Value;
					m_clMap.m_clAbs2.m_dCharHoeheMM				= ((double)((decimal)NUD_TextHeight.Value));
					m_clMap.m_clAbs2.m_dStrichstaerkeMM			= ((double)((decimal)NUD_LineWidth.Value));
					m_clMap.m_clAbs2.m_nLineTyp					= CB_LineType.SelectedIndex;
					m_clMap.m_clAbs2.m_nCharTyp					= CB_TextStyle.SelectedIndex;
					m_clMap.m_clAbs2.m_eAusrichtung				= (egtcMAP_TITEL_TEXT)((CL_aldenorTypeTableItem)CB_Ausrichtung.SelectedItem).m_lId;

					m_clMap.m_clAbs2.m_csLineTyp				= CB_LineType.Text;
					m_clMap.m_clAbs2.m_csCharTyp				= CB_TextStyle.Text;

					if (m_clMap.m_clAbs2.m_dCharHoeheMM <= 0)	m_clMap.m_clAbs2.m_dCharHoeheMM = 1;
					if (m_clMap.m_clAbs2.m_dStrichstaerkeMM <= 0) m_clMap.m_clAbs2.m_dStrichstaerkeMM = 1.0;
					if (m_clMap.m_clAbs2.m_nFarbe < 0)			m_clMap.m_clAbs2.m_nFarbe = 7;
					break;

				case 3:
					m_clMap.m_clAbs3.m_dZeilenAbstandMM			= (double)((decimal)NUD_LineDist.Value);
					m_clMap.m_clAbs3.m_nFarbe					= (int)NUD_Color.Value;
					m_clMap.m_clAbs3.m_dCharHoeheMM				= ((double)((decimal)NUD_TextHeight.Value));
					m_clMap.m_clAbs3.m_dStrichstaerkeMM			= ((double)((decimal)NUD_LineWidth.Value));
					m_clMap.m_clAbs3.m_nLineTyp					= CB_LineType.SelectedIndex;
					m_clMap.m_clAbs3.m_nCharTyp					= CB_TextStyle.SelectedIndex;
					m_clMap.m_clAbs3.m_eAusrichtung				= (egtcMAP_TITEL_TEXT)((CL_aldenorTypeTableItem)CB_Ausrichtung.SelectedItem).m_lId;

					m_clMap.m_clAbs3.m_csLineTyp				= CB_LineType.Text;
					m_clMap.m_clAbs3.m_csCharTyp				= CB_TextStyle.Text;

					if (m_clMap.m_clAbs3.m_dCharHoeheMM <= 0)	m_clMap.m_clAbs3.m_dCharHoeheMM = 1;
					if (m_clMap.m_clAbs3.m_dStrichstaerkeMM <= 0) m_clMap.m_clAbs3.m_dStrichstaerkeMM = 1.0;
					if (m_clMap.m_clAbs3.m_nFarbe < 0)			m_clMap.m_clAbs3.m_nFarbe = 7;
					break;
			}
		}

		#endregion "Helper Methoden"

		#region "Methoden Ereignisbehandlung"

		/// <summary>
		/// Closes without calling GetDlgItems, but edits already written by earlier round trips
		/// remain in the object.
		/// </summary>
		private void BUT_Cancel_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		private void BUT_Accept_Click(object sender, EventArgs e)
		{
		}
		/// <summary>
		/// Stores the controls and recalculates before closing, so the caller gets derived values
		/// that match the last edits.
		/// </summary>
		private void BUT_Ok_Click(object sender, EventArgs e)
		{
			GetDlgItems();
			m_clMap.Berechnen();
	
			DialogResult = DialogResult.OK;
			Close();
		}

		private void BUT_Help_Click(object sender, EventArgs e)
		{
            // Opens the help topic named in the resources from the application's help file.
            Help.ShowHelp(this, m_clMapApp.HelpFile, HelpNavigator.Topic, Resources.HELP_DefineMap);
		}

		/// <summary>
		/// Lets the user pick two corners in the drawing and turns their distance into a paper size
		/// in mm. GetDlgItems runs first so m_dFaktorMMtoWK reflects the current scale.
		/// </summary>
		private void BUT_Picken_Click(object sender, EventArgs e)
		{
			GetDlgItems();
			// The dialog is hidden during picking and shown again whatever the outcome.
			this.Hide();
			gPoint					pt = new gPoint(), pt2 = new gPoint();
			vdDocument				vdDocument	= m_vdDocument;
			StatusCode				sc;

			// After a first successful pick, the stored first corner is passed to the first
			// prompt; the second corner is always picked with the first point passed along.
			if (m_clMap.m_bPunktGepicked)
			{
				pt.x						= m_clMap.m_PickedPktUlDWG.X;
				pt.y						= m_clMap.m_PickedPktUlDWG.Y;
				pt.z						= 0.0;

				sc							= CL_aldenorVDRAW.GetPoint(vdDocument, pt, ref pt, Resources.IDS_MAP_20002);
			}
			else		// nur beim erstenmal
			{
				sc							= CL_aldenorVDRAW.GetPoint(vdDocument, ref pt, Resources.IDS_MAP_20002);
			}

			if (sc == StatusCode.Success) sc	= CL_aldenorVDRAW.GetPoint(vdDocument, pt, ref pt2, Resources.IDS_MAP_20003);

			this.Show();

			// Nothing in the object changes unless both picks succeed.
			if (sc == StatusCode.Success)
			{
				m_clMap.m_bPunktGepicked	= true;

				m_clMap.m_PickedPktUlDWG.X	= pt.x;
				m_clMap.m_PickedPktUlDWG.Y	= pt.y;
				m_clMap.m_PickedPktUlDWG.Z	= 0.0;

				m_clMap.m_PickedPktOrDWG.X	= pt2.x;
				m_clMap.m_PickedPktOrDWG.Y	= pt2.y;
				m_clMap.m_PickedPktOrDWG.Z	= 0.0;

				// Example: factor 0.5 and corners at X 100 and 200 give (200 - 100) / 0.5 = 200
				// mm, then rounded to one decimal.
				m_clMap.m_dPfmtBreiteMM		= (m_clMap.m_PickedPktOrDWG.X - m_clMap.m_PickedPktUlDWG.X) / m_clMap.m_dFaktorMMtoWK;
				m_clMap.m_dPfmtHoeheMM		= (m_clMap.m_PickedPktOrDWG.Y - m_clMap.m_PickedPktUlDWG.Y) / m_clMap.m_dFaktorMMtoWK;
				
				m_clMap.m_dPfmtBreiteMM		= Math.Round(m_clMap.m_dPfmtBreiteMM, 1);
				m_clMap.m_dPfmtHoeheMM		= Math.Round(m_clMap.m_dPfmtHoeheMM, 1);

				SetDlgItems();
			}
		}

		#endregion "Methoden Ereignisbehandlung"

		/// <summary>
		/// Loads a template chosen by the user. A cancelled dialog changes nothing; afterwards list
		/// and controls are refilled with event handling suppressed.
		/// </summary>
		private void BUT_Load_Click(object sender, EventArgs e)
		{
			OpenFileDialog	dlg	= new OpenFileDialog();
			dlg.Title							= Resources.FileOpen_aldenorMapFile;
			dlg.Multiselect						= false;
			dlg.AddExtension					= true;
			dlg.DefaultExt						= Resources.FileExtension_MPF;
			dlg.Filter							= Resources.FileFilter_MPF;
			dlg.InitialDirectory				= m_clMapApp.UserIniPath;

			dlg.FileName						= m_clMap.m_csMapDatei;
			dlg.CheckFileExists					= true;

			if (dlg.ShowDialog() != DialogResult.OK) return;
			

			// The extension test uses string.Equals, which is ordinal and case-sensitive. Only an
			// exact match loads into the existing object; anything else is deserialized into a new
			// one, which replaces m_clMap only when it is not null.
			if (Path.GetExtension(dlg.FileName).Equals(Resources.FileExtension_MPF)) m_clMap.Load(dlg.FileName);
			else
			{
				CL_aldeViaRAW	clMap = CL_aldeViaRAW.Deserialize(dlg.FileName, m_vdDocument);
				if (clMap != null) m_clMap = clMap;
			}

			this.Text = "aldenorMAP - " + m_clMap.m_csMapDatei;

			m_bNoEventHandling = true;
			Fill_LV_PaperFmt();

			SetDlgItems();
			m_bNoEventHandling = false;

		}

		/// <summary>
		/// GetDlgItems runs before the file dialog, so the saved template holds the current control
		/// values even if the dialog is then cancelled.
		/// </summary>
		private void BUT_Save_Click(object sender, EventArgs e)
		{
			GetDlgItems();

			SaveFileDialog		dlg	= new SaveFileDialog();
			dlg.Title							= Resources.FileOpen_aldenorMapFile;
			dlg.AddExtension					= true;
			dlg.DefaultExt						= Resources.FileExtension_XMPF;
			dlg.Filter							= Resources.FileFilter_XMPF;
			dlg.InitialDirectory				= m_clMapApp.UserIniPath;

			// The suggested name is the current map file name without its extension, so the dialog
			// adds the serialized format's default extension.
			dlg.FileName						= Path.GetFileNameWithoutExtension(m_clMap.m_csMapDatei);

			if (dlg.ShowDialog() != DialogResult.OK) return;

			m_clMap.Serialize (dlg.FileName);
		}

		/// <summary>
		/// Preset 1: title on, no text frame, label strip top left, title at the inner bottom
		/// right. Current edits are stored first so the preset changes only these four settings.
		/// </summary>
		private void BUT_Layout1_Click(object sender, EventArgs e)
		{
			GetDlgItems();

			m_clMap.m_bMitTitel					= true;
			m_clMap.m_bMitTextRahmen			= false;
			m_clMap.m_eKlStil					= egtcMAP_KoordLeiste.LINKS_OBEN;
			m_clMap.m_eTtlPosition					= egtcMAP_POS_TITEL.RECHTS_UNTEN_INNEN;

			SetDlgItems();
		}

		/// <summary>
		/// Preset 2: title on, no text frame, label strip top right, title outside below on the
		/// right.
		/// </summary>
		private void BUT_Layout2_Click(object sender, EventArgs e)
		{
			GetDlgItems();

			m_clMap.m_bMitTitel					= true;
			m_clMap.m_bMitTextRahmen			= false;
			m_clMap.m_eKlStil					= egtcMAP_KoordLeiste.RECHTS_OBEN;
			m_clMap.m_eTtlPosition				= egtcMAP_POS_TITEL.RECHTS_UNTERH_AUSSEN;

			SetDlgItems();
		}

		/// <summary>
		/// Preset 3: title and text frame on, label strip top left, title outside below on the
		/// right.
		/// </summary>
		private void BUT_Layout3_Click(object sender, EventArgs e)
		{
			GetDlgItems();

			m_clMap.m_bMitTitel					= true;
			m_clMap.m_bMitTextRahmen			= true;
			m_clMap.m_eKlStil					= egtcMAP_KoordLeiste.LINKS_OBEN;
			m_clMap.m_eTtlPosition				= egtcMAP_POS_TITEL.RECHTS_UNTERH_AUSSEN;

			SetDlgItems();
		}

		/// <summary>
		/// Preset 4: title and text frame on, label strip top left, title position RECHTS_UNTEN.
		/// </summary>
		private void BUT_Layout4_Click(object sender, EventArgs e)
		{
			GetDlgItems();

			m_clMap.m_bMitTitel					= true;
			m_clMap.m_bMitTextRahmen			= true;
			m_clMap.m_eKlStil					= egtcMAP_KoordLeiste.LINKS_OBEN;
			m_clMap.m_eTtlPosition				= egtcMAP_POS_TITEL.RECHTS_UNTEN;

			SetDlgItems();
		}

		/// <summary>
		/// A scale change updates the object, and when section 3 shows the text scale, field 1 of
		/// section 3 is rewritten from the new scale.
		/// </summary>
		private void NUD_Masstab_ValueChanged(object sender, EventArgs e)
		{
			if (m_bNoEventHandling) return;
			GetDlgItems();

			// The text is the resource prefix plus the scale without decimals, e.g. a scale of 500
			// gives the prefix followed by "500".
			if (m_clMap.m_clAbs3.m_bTtl && m_clMap.m_bTtlTextMasstab)
				m_clMap.m_clAbs3.m_csFeld1	= Resources.IDS_MAP_20036 + m_clMap.m_dMasstab.ToString("F0");


			SetDlgItems();

		}

		/// <summary>
		/// Loads a sheet cut file into the object and rebuilds the list. A cancelled dialog changes
		/// nothing, and current edits are stored before loading.
		/// </summary>
		private void BUT_LoadBlattschnitt_Click(object sender, EventArgs e)
		{
			OpenFileDialog	dlg	= new OpenFileDialog();
			dlg.Title							= Resources.FileOpen_MapFile;
			dlg.Multiselect						= false;
			dlg.AddExtension					= true;
			dlg.DefaultExt						= Resources.FileExtension_MAP;
			dlg.Filter							= Resources.FileFilter_MAP;
			dlg.InitialDirectory				= m_clMapApp.UserIniPath;

			dlg.FileName						= m_clMap.m_csPfmtMapDatei;
			dlg.CheckFileExists					= true;

			if (dlg.ShowDialog() != DialogResult.OK) return;

			GetDlgItems();

			m_clMap.LoadBlattschnitte(dlg.FileName);

			Fill_LV_PaperFmt();
			SetDlgItems();
		}

		/// <summary>
		/// After switching mode, the stored index of the newly chosen mode is applied and the list
		/// is rebuilt with that mode's columns.
		/// </summary>
		private void ChkB_Blattschnitt_CheckedChanged(object sender, EventArgs e)
		{
			if (m_bNoEventHandling) return;

			GetDlgItems();
			
			if (m_clMap.m_bPfmtDoBlattschnitt)	m_clMap.SetBlattschnitt(m_clMap.m_nPfmtMapIndex);
			else								m_clMap.SetPapierFmt(m_clMap.m_nPfmtIndex);

			Fill_LV_PaperFmt();
			SetDlgItems();



		}

		/// <summary>
		/// Row positions equal table positions, so the selected row index is passed straight to
		/// SetPapierFmt or SetBlattschnitt. A cleared selection changes nothing.
		/// </summary>
		private void LV_PaperFmt_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_bNoEventHandling) return;

			GetDlgItems();

			if (LV_PaperFmt.SelectedItems.Count > 0)
			{
				int		nIndex	= LV_PaperFmt.SelectedIndices[0];

				if (!m_clMap.m_bPfmtDoBlattschnitt) m_clMap.SetPapierFmt(nIndex);
				else m_clMap.SetBlattschnitt(nIndex);

				SetDlgItems();
			}
		}

		/// <summary>
		/// The round trip lets label-strip and grid Enabled states follow the new style.
		/// </summary>
		private void CB_KoordLeiste_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_bNoEventHandling) return;
			GetDlgItems();
			SetDlgItems();
		}

		/// <summary>
		/// Leaving user-defined mode applies a standard paper size: the selected row, otherwise the
		/// stored index (at least 0), which is then selected. That fallback needs at least one row
		/// in the list.
		/// </summary>
		private void ChkB_Userdefined_CheckedChanged(object sender, EventArgs e)
		{
			if (m_bNoEventHandling) return;

			GetDlgItems();

			if (!m_clMap.m_bPfmtUserDefined)	
			{
				int					nIdx = m_clMap.m_nPfmtIndex;

				if (LV_PaperFmt.SelectedItems.Count > 0)
				{
					nIdx				= LV_PaperFmt.SelectedIndices[0];
				}
				else
				{
					if (nIdx < 0)		nIdx = 0;
					LV_PaperFmt.Items[nIdx].Selected = true;
				}

				m_clMap.SetPapierFmt(nIdx);
			}

			SetDlgItems();
		}

		/// <summary>
		/// The round trip switches editing between the maximum size and the width/height fields.
		/// </summary>
		private void ChkB_Anpassen_CheckedChanged(object sender, EventArgs e)
		{
			if (m_bNoEventHandling) return;
			GetDlgItems();

			SetDlgItems();
		}

		/// <summary>
		/// The round trip updates which grid fields are enabled for the new style.
		/// </summary>
		private void CB_GridStil_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_bNoEventHandling) return;
			GetDlgItems();
			SetDlgItems();

		}

		/// <summary>
		/// Opens the palette color dialog on the current label-strip color index, using 7 for zero
		/// or less. On OK the index goes back into the field, which also repaints the button
		/// through NUD_KlColor_ValueChanged.
		/// </summary>
		private void BUT_KlColor_Click(object sender, EventArgs e)
		{
			short				sw	= (short)NUD_KlColor.Value;
			if (sw <= 0)		sw	= 7;

			vdColor				clr	= new vdColor();
			clr.Palette				= m_vdDocument.Palette;
			clr.ColorIndex			= sw;

			frmColor			dlg = new frmColor(clr);


			DialogResult		Antw= dlg.ShowDialog(this);

			if (Antw == DialogResult.OK)
			{
				NUD_KlColor.Value   = (decimal)clr.ColorIndex;
				BUT_KlColor.BackColor = clr.SystemColor;
			}
		}

		/// <summary>
		/// Paints the button with the palette color of the index. It does not check
		/// m_bNoEventHandling, so it also runs while SetDlgItems fills the field.
		/// </summary>
		private void NUD_KlColor_ValueChanged(object sender, EventArgs e)
		{
			short	sw			= (short)NUD_KlColor.Value;
			
			vdColor	clr			= new vdColor();
			clr.Palette			= m_vdDocument.Palette;
			clr.ColorIndex		= sw;
			
			BUT_KlColor.BackColor = clr.SystemColor;
		}

		/// <summary>
		/// Marks section 1's panels beige, stores the shared group into the previously current
		/// section, then loads section 1's parameters into the group.
		/// </summary>
		private void RB_Abs1_CheckedChanged(object sender, EventArgs e)
		{
			if (m_bNoEventHandling) return;

			PNL_Abs1F1.BackColor	= Color.FromKnownColor(KnownColor.Beige);
			PNL_Abs1F2.BackColor	= Color.FromKnownColor(KnownColor.Beige);

			PNL_Abs2F1.BackColor	= Color.FromKnownColor(KnownColor.Control);

			PNL_Abs3F1.BackColor	= Color.FromKnownColor(KnownColor.Control);
			PNL_Abs3F2.BackColor	= Color.FromKnownColor(KnownColor.Control);

			GetDlgItems();
			m_nAktAbschnitt			= 1;
			
			SetDlgItemsAbschnitt();
		}
		/// <summary>
		/// Same as RB_Abs1_CheckedChanged, for section 2.
		/// </summary>
		private void RB_Abs2_CheckedChanged(object sender, EventArgs e)
		{
			if (m_bNoEventHandling) return;

			PNL_Abs1F1.BackColor	= Color.FromKnownColor(KnownColor.Control);
			PNL_Abs1F2.BackColor	= Color.FromKnownColor(KnownColor.Control);

			PNL_Abs2F1.BackColor	= Color.FromKnownColor(KnownColor.Beige);

			PNL_Abs3F1.BackColor	= Color.FromKnownColor(KnownColor.Control);
			PNL_Abs3F2.BackColor	= Color.FromKnownColor(KnownColor.Control);

			GetDlgItems();
			m_nAktAbschnitt			= 2;
			SetDlgItemsAbschnitt();
		}
		/// <summary>
		/// Same as RB_Abs1_CheckedChanged, for section 3 and its two field panels.
		/// </summary>
		private void RB_Abs3_CheckedChanged(object sender, EventArgs e)
		{
			if (m_bNoEventHandling) return;

			PNL_Abs1F1.BackColor	= Color.FromKnownColor(KnownColor.Control);
			PNL_Abs1F2.BackColor	= Color.FromKnownColor(KnownColor.Control);

			PNL_Abs2F1.BackColor	= Color.FromKnownColor(KnownColor.Control);

			PNL_Abs3F1.BackColor	= Color.FromKnownColor(KnownColor.Beige);
			PNL_Abs3F2.BackColor	= Color.FromKnownColor(KnownColor.Beige);

			GetDlgItems();
			m_nAktAbschnitt			= 3;
			SetDlgItemsAbschnitt();
		}

		/// <summary>
		/// Same as BUT_KlColor_Click, for the current title section's color field.
		/// </summary>
		private void BUT_Color_Click(object sender, EventArgs e)
		{
			short				sw	= (short)NUD_Color.Value;
			if (sw <= 0)		sw	= 7;

			vdColor				clr	= new vdColor();
			clr.Palette				= m_vdDocument.Palette;
			clr.ColorIndex			= sw;

			frmColor			dlg = new frmColor(clr);


			DialogResult		Antw= dlg.ShowDialog(this);

			if (Antw == DialogResult.OK)
			{
				NUD_Color.Value		= (decimal)clr.ColorIndex;
				BUT_Color.BackColor = clr.SystemColor;
			}

		}

		/// <summary>
		/// Same as NUD_KlColor_ValueChanged, for the section color button.
		/// </summary>
		private void NUD_Color_ValueChanged(object sender, EventArgs e)
		{
			short	sw			= (short)NUD_Color.Value;
			
			vdColor	clr			= new vdColor();
			clr.Palette			= m_vdDocument.Palette;
			clr.ColorIndex		= sw;
			
			BUT_Color.BackColor = clr.SystemColor;
		}

		/// <summary>
		/// The chosen logo path goes into the object and the edit box directly, without a round
		/// trip; GetDlgItems reads it back from the box later.
		/// </summary>
		private void BUT_LogoFileName_Click(object sender, EventArgs e)
		{
			OpenFileDialog	dlg	= new OpenFileDialog();
			dlg.Title							= Resources.FileOpen_LogoFile;
			dlg.Multiselect						= false;
			dlg.AddExtension					= true;
			dlg.DefaultExt						= Resources.FileExtension_TIF;
			dlg.Filter							= Resources.FileFilter_BitMaps;
			dlg.InitialDirectory				= m_clMapApp.UserIniPath;

			dlg.FileName						= m_clMap.m_csTtlLogoName;
			dlg.CheckFileExists					= true;

			if (dlg.ShowDialog() != DialogResult.OK) return;


			m_clMap.m_csTtlLogoName				= dlg.FileName;
			EDT_LogoFileName.Text				= m_clMap.m_csTtlLogoName;
		}

		/// <summary>
		/// Shared by the section, field and bar-scale checkboxes. It has no flag check of its own,
		/// but GetDlgItems returns at once while the flag is set.
		/// </summary>
		private void ChkB_AbsX_CheckedChanged(object sender, EventArgs e)
		{
			GetDlgItems();
			
			SetDlgItems();
		}

		/// <summary>
		/// Shared by the section height and field width fields and the total width. The round trip
		/// recomputes the title height and field-2 widths and shows them.
		/// </summary>
		private void NUD_X_ValueChanged(object sender, EventArgs e)
		{
			GetDlgItems();

			SetDlgItems();
		}

		/// <summary>
		/// All dialog values are taken over. SetDlgItems then refills every control from m_clMap.
		/// </summary>
		private void ChkB_MitTextFeld_CheckedChanged(object sender, EventArgs e)
		{
				// Returns when the box already matches the object, as when SetDlgItems itself sets
				// it, which avoids a second round trip.
				if (ChkB_MitTextFeld.Checked == m_clMap.m_bMitTextRahmen) return;
				GetDlgItems();
				m_clMap.m_bMitTextRahmen			= ChkB_MitTextFeld.Checked;
				SetDlgItems();
		}

		/// <summary>
		/// The round trip refreshes Enabled states, most of which depend on m_bMitTitel.
		/// </summary>
		private void ChkB_MitTitel_CheckedChanged(object sender, EventArgs e)
		{
			GetDlgItems();

			SetDlgItems();
		}

		/// <summary>
		/// The round trip stores the new title position and recomputes the dependent states.
		/// </summary>
		private void CB_TitelPos_SelectedIndexChanged(object sender, EventArgs e)
		{
			GetDlgItems();

			SetDlgItems();
		}


	}
}
