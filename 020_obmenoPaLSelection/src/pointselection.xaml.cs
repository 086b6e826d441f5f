/*
 * Shows point symbols as image buttons in stacked rows of a grid and reports the one the user
 * picks through a callback. Only one named row is open at a time, at 630 pixels; the others are
 * collapsed to zero. On Loaded the control builds the symbol lists for each category once. It puts
 * their images and names onto the buttons and registers colour variants of the four built-in
 * shapes in the point-symbol collection given to the constructor. Each image Tag carries a symbol
 * name from the fill methods to the click handler. A click updates the recently-used list in
 * Files.cl_LastSymbol, saves it to a file chosen by the program kind, and passes the matching
 * point symbol to PointSymbolAuswahl.
 */
#region Imports

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media.Imaging;

using obmeno.WPF.OBMENO_Button;

#endregion

namespace obmeno.PaLSelection
{
    public partial class PointSelection
    {
        #region Felder

        /// <summary>
        /// Height given to every named row when all rows are collapsed, so only the one row picked
        /// afterwards stays visible.
        /// </summary>
        private System.Windows.GridLength m_NullHeight = new System.Windows.GridLength(0);
        /// <summary>
        /// Fixed pixel height given to the single row opened by button_Select_Click.
        /// </summary>
        private System.Windows.GridLength m_Height = new System.Windows.GridLength(630);

        /// <summary>
        /// Chooses which default history file DefPointChronikSymbols reloads from and is passed to
        /// SerializeXML on every symbol click; None reloads nothing.
        /// </summary>
        private eProgramm m_eProgramm = eProgramm.None;

        /// <summary>
        /// Symbol lists per category, filled once in UserControl_Loaded; the Chronik entry is a
        /// snapshot taken at that time, while the history buttons are refilled later from
        /// DefPointChronikSymbols.
        /// </summary>
        private Dictionary<eSymbolart, List<Symbol>> m_AllSymbols = new Dictionary<eSymbolart, List<Symbol>>();
        /// <summary>
        /// Replaced by the constructor argument, so the colour variants added in UserControl_Loaded
        /// go into the caller's collection.
        /// </summary>
        private obmeno.PaL.CL_obmenoPointSymbolCollection m_clPointSymbols = new PaL.CL_obmenoPointSymbolCollection();

        /// <summary>
        /// Signature of the callback that receives the point symbol belonging to a clicked button.
        /// </summary>
        public delegate void SymbolAuswahl_delegate(obmeno.PaL.CL_obmenoPointSymbol obmenoPointSymbol);

        /// <summary>
        /// Stays null until PointSymbolAuswahl is set; while null, clicks still update the history
        /// but nobody is notified.
        /// </summary>
        private SymbolAuswahl_delegate m_SymbolAuswahl = null;

        #endregion

        /// <summary>
        /// Stores the caller's symbol collection and program kind; nothing is built here because
        /// the symbol lists and button images are filled in UserControl_Loaded.
        /// </summary>
        public PointSelection(obmeno.PaL.CL_obmenoPointSymbolCollection clPointSymbol, eProgramm _eProgramm)
        {
            InitializeComponent();

            //Umtouchen
            Uri OBMENO_WPF_Template = new Uri("pack://application:,,,/OBMENO-WPF;component/Resources/Template_OBMENO-Pilot-PAD.xaml", UriKind.RelativeOrAbsolute);
            // Merges the button templates from the OBMENO-WPF assembly into this control's
            // resources after InitializeComponent has created the XAML content.
            this.Resources.MergedDictionaries.Add(new ResourceDictionary() { Source = OBMENO_WPF_Template });

            // The collection is used in three places: Loaded adds entries to it,
            // DefPointUserSymbols reads its UserSymbolTable, and the click handler looks up the
            // chosen symbol in it.
            m_clPointSymbols = clPointSymbol;
            m_eProgramm = _eProgramm;
        }

        #region Enum

        /// <summary>
        /// Keys of m_AllSymbols; DefPointChronikSymbols searches every key except Chronik when it
        /// turns stored names back into symbols.
        /// </summary>
        private enum eSymbolart
        {
            Ring,
            RingCross,
            Cross,
            Square,
            User,
            Chronik
        }

        #endregion

        #region UI Events
        /// <summary>
        /// Builds all symbol lists, fills the buttons of each panel, then registers colour variants
        /// for the built-in shapes. The Count check makes this run only on the first Loaded event,
        /// even if the control is loaded again.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // User and Chronik are added after the four shapes. DefPointChronikSymbols, called on
            // the Chronik line, can therefore already match history names against the shape lists
            // and the user list.
            if (m_AllSymbols.Count == 0)
            {
                m_AllSymbols.Clear();
                m_AllSymbols.Add(eSymbolart.Ring, Internal.ImageList("Ring", Internal.ConvertToBitmap(@"pack://application:,,,/OBMENO-PaLSelection;component/Images/Point_Ring.png")));
                m_AllSymbols.Add(eSymbolart.RingCross, Internal.ImageList("RingCross", Internal.ConvertToBitmap(@"pack://application:,,,/OBMENO-PaLSelection;component/Images/Point_RingCross.png")));
                m_AllSymbols.Add(eSymbolart.Cross, Internal.ImageList("Cross", Internal.ConvertToBitmap(@"pack://application:,,,/OBMENO-PaLSelection;component/Images/Point_Cross.png")));
                m_AllSymbols.Add(eSymbolart.Square, Internal.ImageList("Square", Internal.ConvertToBitmap(@"pack://application:,,,/OBMENO-PaLSelection;component/Images/Point_Square.png")));
                m_AllSymbols.Add(eSymbolart.User, DefPointUserSymbols());
                m_AllSymbols.Add(eSymbolart.Chronik, DefPointChronikSymbols());

                // Each child of Master_Grid is cast to StackPanel, so the grid must hold only
                // stack panels or the cast throws.
                foreach (StackPanel sp in Master_Grid.Children)
                {
                    List<Symbol> lSymbole = new List<Symbol>();
                    // Maps a panel's XAML name to its category; a panel whose name is not listed
                    // keeps the empty list and is skipped by the check below.
                    switch (sp.Name)
                    {
                        case "StackPanel_Point_Ring":
                            lSymbole = GetSymbolList(eSymbolart.Ring);
                            break;
                        case "StackPanel_Point_Cross":
                            lSymbole = GetSymbolList(eSymbolart.Cross);
                            break;
                        case "StackPanel_Point_Square":
                            lSymbole = GetSymbolList(eSymbolart.Square);
                            break;
                        case "StackPanel_Point_RingCross":
                            lSymbole = GetSymbolList(eSymbolart.RingCross);
                            break;
                        case "StackPanel_Points_User0":
                            lSymbole = GetSymbolList(eSymbolart.User);
                            break;
                        case "StackPanel_Point_Verlauf":
                            lSymbole = GetSymbolList(eSymbolart.Chronik);
                            break;
                    }
                    // Only panels with at least one symbol get images; an empty user table or
                    // history leaves those buttons as they are.
                    if (lSymbole.Count > 0 && lSymbole != null)
                    {
                        // The user and history panels are filled by their own methods, which walk
                        // every matching panel themselves and hide unused buttons. The four shape
                        // panels get one image per button by index.
                        switch (sp.Name)
                        {
                            case "StackPanel_Point_Verlauf":
                                SetChronikButtonsImages(lSymbole);
                                break;
                            case "StackPanel_Points_User0":
                                SetUserButtonImages(lSymbole);
                                break;
                            default:
                                SetButtonImages(sp, lSymbole);
                                break;
                        }
                    }
                }

                // Registers a point symbol under each built-in symbol's name. The variant chosen
                // depends on the symbol's 1-based position in its list: 1 Black, 2 Red, 3 Blue, 4
                // Green, 5 Magenta, 6 Orange, 7 Türkis, 8 Yellow, 9 LightGreen.
                foreach (var line in this.m_AllSymbols)
                {
                    // Reset for each category, so positions start at 1 in every list; the User and
                    // Chronik keys match no case and add nothing.
                    int Counter = 1;
                    switch (line.Key)
                    {
                        case eSymbolart.Ring:
                            foreach (var Symb in line.Value)
                            {
                                // Names already present in the collection are left unchanged, so a
                                // collection the caller filled beforehand keeps its own entries.
                                if (!m_clPointSymbols.Items.ContainsKey(Symb.Name))
                                    {
                                        // A list longer than nine entries gets no registration for
                                        // positions 10 and above, because no case matches them.
                                        switch (Counter)
                                        {
                                            case 1:
                                                m_clPointSymbols.Items.Add(Symb.Name, new PaL.CL_obmenoPointSymbol("RingBlack", @"SystemDrawings\PS_Ring_Black.vdcl", 0.25, "OBMENO_PointsRingBlack", m_clPointSymbols));
                                                break;
                                            case 2:
                                                m_clPointSymbols.Items.Add(Symb.Name, new PaL.CL_obmenoPointSymbol("RingRed", @"SystemDrawings\PS_Ring_Red.vdcl", 0.25, "OBMENO_PointsRingRed", m_clPointSymbols));
                                                break;
                                            case 3:
                                                m_clPointSymbols.Items.Add(Symb.Name, new PaL.CL_obmenoPointSymbol("RingBlue", @"SystemDrawings\PS_Ring_Blue.vdcl", 0.25, "OBMENO_PointsRingBlue", m_clPointSymbols));
                                                break;
                                            case 4:
                                                m_clPointSymbols.Items.Add(Symb.Name, new PaL.CL_obmenoPointSymbol("RingGreen", @"SystemDrawings\PS_Ring_Green.vdcl", 0.25, "OBMENO_PointsRingGreen", m_clPointSymbols));
                                                break;
                                            case 5:
                                                m_clPointSymbols.Items.Add(Symb.Name, new PaL.CL_obmenoPointSymbol("RingMagenta", @"SystemDrawings\PS_Ring_Magenta.vdcl", 0.25, "OBMENO_PointsRingMagenta", m_clPointSymbols));
                                                break;
                                            case 6:
                                                m_clPointSymbols.Items.Add(Symb.Name, new PaL.CL_obmenoPointSymbol("RingOrange", @"SystemDrawings\PS_Ring_Orange.vdcl", 0.25, "OBMENO_PointsRingOrange", m_clPointSymbols));
                                                break;
                                            case 7:
                                                m_clPointSymbols.Items.Add(Symb.Name, new PaL.CL_obmenoPointSymbol("RingTürkis", @"SystemDrawings\PS_Ring_Türkis.vdcl", 0.25, "OBMENO_PointsRingTürkis", m_clPointSymbols));
                                                break;
                                            case 8:
                                                m_clPointSymbols.Items.Add(Symb.Name, new PaL.CL_obmenoPointSymbol("RingYellow", @"SystemDrawings\PS_Ring_Yellow.vdcl", 0.25, "OBMENO_PointsRingYellow", m_clPointSymbols));
                                                break;
                                            case 9:
                                                m_clPointSymbols.Items.Add(Symb.Name, new PaL.CL_obmenoPointSymbol("RingLightGreen", @"SystemDrawings\PS_Ring_LightGreen.vdcl", 0.25, "OBMENO_PointsRingLightGreen", m_clPointSymbols));
                                                break;
                                        }
                                    }
                                // Counter advances even when a name was skipped, so the colour
                                // stays tied to the list index. If the second Ring name already
                                // exists, the third still becomes RingBlue.
                                Counter++;
                            }
                            break;
                        case eSymbolart.Cross:
                            foreach (var Symb in line.Value)
                            {
                                if (!m_clPointSymbols.Items.ContainsKey(Symb.Name))
                                    {
                                        switch (Counter)
                                        {
                                            case 1:
                                                m_clPointSymbols.Items.Add(Symb.Name, new PaL.CL_obmenoPointSymbol("CrossBlack", @"SystemDrawings\PS_Cross_Black.vdcl", 0.25, "OBMENO_PointsCrossBlack", m_clPointSymbols));
                                                break;
                                            case 2:
                                                m_clPointSymbols.Items.Add(Symb.Name, new PaL.CL_obmenoPointSymbol("CrossRed", @"SystemDrawings\PS_Cross_Red.vdcl", 0.25, "OBMENO_PointsCrossRed", m_clPointSymbols));
                                                break;
                                            case 3:
                                                m_clPointSymbols.Items.Add(Symb.Name, new PaL.CL_obmenoPointSymbol("CrossBlue", @"SystemDrawings\PS_Cross_Blue.vdcl", 0.25, "OBMENO_PointsCrossBlue", m_clPointSymbols));
                                                break;
                                            case 4:
                                                m_clPointSymbols.Items.Add(Symb.Name, new PaL.CL_obmenoPointSymbol("CrossGreen", @"SystemDrawings\PS_Cross_Green.vdcl", 0.25, "OBMENO_PointsCrossGreen", m_clPointSymbols));
                                                break;
                                            case 5:
                                                m_clPointSymbols.Items.Add(Symb.Name, new PaL.CL_obmenoPointSymbol("CrossMagenta", @"SystemDrawings\PS_Cross_Magenta.vdcl", 0.25, "OBMENO_PointsCrossMagenta", m_clPointSymbols));
                                                break;
                                            case 6:
                                                m_clPointSymbols.Items.Add(Symb.Name, new PaL.CL_obmenoPointSymbol("CrossOrange", @"SystemDrawings\PS_Cross_Orange.vdcl", 0.25, "OBMENO_PointsCrossOrange", m_clPointSymbols));
                                                break;
                                            case 7:
                                                m_clPointSymbols.Items.Add(Symb.Name, new PaL.CL_obmenoPointSymbol("CrossTürkis", @"SystemDrawings\PS_Cross_Türkis.vdcl", 0.25, "OBMENO_PointsCrossTürkis", m_clPointSymbols));
                                                break;
                                            case 8:
                                                m_clPointSymbols.Items.Add(Symb.Name, new PaL.CL_obmenoPointSymbol("CrossYellow", @"SystemDrawings\PS_Cross_Yellow.vdcl", 0.25, "OBMENO_PointsCrossYellow", m_clPointSymbols));
                                                break;
                                            case 9:
                                                m_clPointSymbols.Items.Add(Symb.Name, new PaL.CL_obmenoPointSymbol("CrossLightGreen", @"SystemDrawings\PS_Cross_LightGreen.vdcl", 0.25, "OBMENO_PointsCrossLightGreen", m_clPointSymbols));
                                                break;
                                        }
                                    }
                                Counter++;
                            }
                            break;
                        case eSymbolart.Square:
                            foreach (var Symb in line.Value)
                            {
                                if (!m_clPointSymbols.Items.ContainsKey(Symb.Name))
                                    {
                                        switch (Counter)
                                        {
                                            case 1:
                                                m_clPointSymbols.Items.Add(Symb.Name, new PaL.CL_obmenoPointSymbol("SquareBlack", @"SystemDrawings\PS_Square_Black.vdcl", 0.25, "OBMENO_PointsSquareBlack", m_clPointSymbols));
                                                break;
                                            case 2:
                                                m_clPointSymbols.Items.Add(Symb.Name, new PaL.CL_obmenoPointSymbol("SquareRed", @"SystemDrawings\PS_Square_Red.vdcl", 0.25, "OBMENO_PointsSquareRed", m_clPointSymbols));
                                                break;
                                            case 3:
                                                m_clPointSymbols.Items.Add(Symb.Name, new PaL.CL_obmenoPointSymbol("SquareBlue", @"SystemDrawings\PS_Square_Blue.vdcl", 0.25, "OBMENO_PointsSquareBlue", m_clPointSymbols));
                                                break;
                                            case 4:
                                                m_clPointSymbols.Items.Add(Symb.Name, new PaL.CL_obmenoPointSymbol("SquareGreen", @"SystemDrawings\PS_Square_Green.vdcl", 0.25, "OBMENO_PointsSquareGreen", m_clPointSymbols));
                                                break;
                                            case 5:
                                                m_clPointSymbols.Items.Add(Symb.Name, new PaL.CL_obmenoPointSymbol("SquareMagenta", @"SystemDrawings\PS_Square_Magenta.vdcl", 0.25, "OBMENO_PointsSquareMagenta", m_clPointSymbols));
                                                break;
                                            case 6:
                                                m_clPointSymbols.Items.Add(Symb.Name, new PaL.CL_obmenoPointSymbol("SquareOrange", @"SystemDrawings\PS_Square_Orange.vdcl", 0.25, "OBMENO_PointsSquareOrange", m_clPointSymbols));
                                                break;
                                            case 7:
                                                m_clPointSymbols.Items.Add(Symb.Name, new PaL.CL_obmenoPointSymbol("SquareTürkis", @"SystemDrawings\PS_Square_Türkis.vdcl", 0.25, "OBMENO_PointsSquareTürkis", m_clPointSymbols));
                                                break;
                                            case 8:
                                                m_clPointSymbols.Items.Add(Symb.Name, new PaL.CL_obmenoPointSymbol("SquareYellow", @"SystemDrawings\PS_Square_Yellow.vdcl", 0.25, "OBMENO_PointsSquareYellow", m_clPointSymbols));
                                                break;
                                            case 9:
                                                m_clPointSymbols.Items.Add(Symb.Name, new PaL.CL_obmenoPointSymbol("SquareLightGreen", @"SystemDrawings\PS_Square_LightGreen.vdcl", 0.25, "OBMENO_PointsSquareLightGreen", m_clPointSymbols));
                                                break;
                                        }
                                    }
                                Counter++;
                            }
                            break;
                        // RingCross variants pass 0.5 where Ring, Cross and Square pass 0.25.
                        case eSymbolart.RingCross:
                            foreach (var Symb in line.Value)
                            {
                                if (!m_clPointSymbols.Items.ContainsKey(Symb.Name))
                                    {
                                        switch (Counter)
                                        {
                                            case 1:
                                                m_clPointSymbols.Items.Add(Symb.Name, new PaL.CL_obmenoPointSymbol("RingCrossBlack", @"SystemDrawings\PS_RingCross_Black.vdcl", 0.5, "OBMENO_PointsRingCrossBlack", m_clPointSymbols));
                                                break;
                                            case 2:
                                                m_clPointSymbols.Items.Add(Symb.Name, new PaL.CL_obmenoPointSymbol("RingCrossRed", @"SystemDrawings\PS_RingCross_Red.vdcl", 0.5, "OBMENO_PointsRingCrossRed", m_clPointSymbols));
                                                break;
                                            case 3:
                                                m_clPointSymbols.Items.Add(Symb.Name, new PaL.CL_obmenoPointSymbol("RingCrossBlue", @"SystemDrawings\PS_RingCross_Blue.vdcl", 0.5, "OBMENO_PointsRingCrossBlue", m_clPointSymbols));
                                                break;
                                            case 4:
                                                m_clPointSymbols.Items.Add(Symb.Name, new PaL.CL_obmenoPointSymbol("RingCrossGreen", @"SystemDrawings\PS_RingCross_Green.vdcl", 0.5, "OBMENO_PointsRingCrossGreen", m_clPointSymbols));
                                                break;
                                            case 5:
                                                m_clPointSymbols.Items.Add(Symb.Name, new PaL.CL_obmenoPointSymbol("RingCrossMagenta", @"SystemDrawings\PS_RingCross_Magenta.vdcl", 0.5, "OBMENO_PointsRingCrossMagenta", m_clPointSymbols));
                                                break;
                                            case 6:
                                                m_clPointSymbols.Items.Add(Symb.Name, new PaL.CL_obmenoPointSymbol("RingCrossOrange", @"SystemDrawings\PS_RingCross_Orange.vdcl", 0.5, "OBMENO_PointsRingCrossOrange", m_clPointSymbols));
                                                break;
                                            case 7:
                                                m_clPointSymbols.Items.Add(Symb.Name, new PaL.CL_obmenoPointSymbol("RingCrossTürkis", @"SystemDrawings\PS_RingCross_Türkis.vdcl", 0.5, "OBMENO_PointsRingCrossTürkis", m_clPointSymbols));
                                                break;
                                            case 8:
                                                m_clPointSymbols.Items.Add(Symb.Name, new PaL.CL_obmenoPointSymbol("RingCrossYellow", @"SystemDrawings\PS_RingCross_Yellow.vdcl", 0.5, "OBMENO_PointsRingCrossYellow", m_clPointSymbols));
                                                break;
                                            case 9:
                                                m_clPointSymbols.Items.Add(Symb.Name, new PaL.CL_obmenoPointSymbol("RingCrossLightGreen", @"SystemDrawings\PS_RingCross_LightGreen.vdcl", 0.5, "OBMENO_PointsRingCrossLightGreen", m_clPointSymbols));
                                                break;
                                        }
                                    }
                                Counter++;
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// NewValue true means the control has just become visible; hiding it does nothing here.
        /// </summary>
        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue)
            {
                // Refills the history buttons from the current history, because symbol clicks
                // elsewhere may have changed it since the last display.
                SetChronikButtonsImages(DefPointChronikSymbols());

                AllRowToZeroAndDeSelect();

                // Calls the row-selection handler directly with the history button, so every time
                // the control is shown it opens with the recently-used row.
                this.button_Select_Click(this.button_Point_Last, EventArgs.Empty);
            }
        }
        #endregion

        #region Sonstige
        /// <summary>
        /// Returns the list for a category by a linear scan, or null when the key is absent. After
        /// UserControl_Loaded all six keys are present.
        /// </summary>
        private List<Symbol> GetSymbolList(eSymbolart Art)
        {
            foreach (var item in m_AllSymbols)
            {
                if (item.Key == Art)
                    return item.Value;
            }
            return null;
        }

        /// <summary>
        /// Assigns list entries to the panel's buttons by index. The list needs at least as many
        /// entries as the panel has buttons, and every child must be a Button whose content is an
        /// Image.
        /// </summary>
        private void SetButtonImages(StackPanel Panel, List<Symbol> Liste)
        {
            int i = 0;
            foreach (var r in Panel.Children)
            {
                // The Tag set here is the symbol name that button_Pointsymbol_Click reads back
                // when this button is pressed.
                Image Img = (Image)((Button)r).Content;
                Img.Source = Liste[i].Picture;
                Img.Tag = Liste[i].Name;
                i++;
            }
        }

        #endregion

        #region SymbolVerwaltung
        /// <summary>
        /// Turns each entry of the collection's UserSymbolTable into a Symbol named by the table
        /// key. It returns an empty list when the table is null.
        /// </summary>
        private List<Symbol> DefPointUserSymbols()
        {
            List<Symbol> liste = new List<Symbol>();
            if (m_clPointSymbols.UserSymbolTable != null)
            {
                foreach (var item in m_clPointSymbols.UserSymbolTable.Items)
                {
                    Symbol temp = new Symbol();
                    temp.Name = item.Key;
                    // Uses the entry's own picture file when it exists on disk, otherwise the
                    // bundled user.png, so every user symbol gets an image.
                    if (System.IO.File.Exists(item.Value.FullFileName_Pic))
                        temp.Picture = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(item.Value.FullFileName_Pic));
                    else
                        temp.Picture = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(@"pack://application:,,,/OBMENO-PaLSelection;component/Images/user.png"));
                    liste.Add(temp);
                }
            }
            return liste;
        }

        /// <summary>
        /// Builds the list of recently used symbols by looking up each stored history name in the
        /// category lists, keeping the history order.
        /// </summary>
        private List<Symbol> DefPointChronikSymbols()
        {
            string msg = string.Empty;
            // An empty history is reloaded from the default file for Geo or Navi; for any other
            // program kind it stays empty.
            if (Files.cl_LastSymbol.PointSymbol.Symbol.Count == 0)
            {
                switch (m_eProgramm)
                {
                    case eProgramm.Geo:
                        Files.cl_LastSymbol = CL_LastSymbol.DeserializeXML(CL_LastSymbol.m_csDefaultFilePath_Geo, ref msg);
                        break;
                    case eProgramm.Navi:
                        Files.cl_LastSymbol = CL_LastSymbol.DeserializeXML(CL_LastSymbol.m_csDefaultFilePath_Navi, ref msg);
                        break;
                }
            }

            List<Symbol> liste = new List<Symbol>();
            // For each history name, every symbol with that name in any non-Chronik category is
            // added. A name found in two categories is added twice, and a name found nowhere is
            // dropped. If m_AllSymbols is still empty, the result is empty.
            if (Files.cl_LastSymbol.PointSymbol != null)
            {
                foreach (var item in Files.cl_LastSymbol.PointSymbol.Symbol)
                {
                    foreach (var b in this.m_AllSymbols)
                    {
                        if (b.Key != eSymbolart.Chronik)
                        {
                            foreach (var bla in b.Value)
                            {
                                if (item == bla.Name)
                                {
                                    liste.Add(bla);
                                }
                            }
                        }
                    }
                }
            }
            return liste;
        }

        /// <summary>
        /// Fills the user symbol buttons across all panels whose name contains Points_User, then
        /// shows one page button per started group of nine symbols.
        /// </summary>
        private void SetUserButtonImages(List<Symbol> Liste)
        {
            // All ten page buttons are hidden first. With an empty list they stay hidden and the
            // panel buttons keep their previous state.
            this.button_Point_User0.Visibility = Visibility.Hidden;
            this.button_Point_User1.Visibility = Visibility.Hidden;
            this.button_Point_User2.Visibility = Visibility.Hidden;
            this.button_Point_User3.Visibility = Visibility.Hidden;
            this.button_Point_User4.Visibility = Visibility.Hidden;
            this.button_Point_User5.Visibility = Visibility.Hidden;
            this.button_Point_User6.Visibility = Visibility.Hidden;
            this.button_Point_User7.Visibility = Visibility.Hidden;
            this.button_Point_User8.Visibility = Visibility.Hidden;
            this.button_Point_User9.Visibility = Visibility.Hidden;
            if (Liste.Count > 0)
            {
                //Stackpanne
                int BilderBereitsVergebn = 0;
                // A running index carries on from one user panel to the next in grid order, so
                // symbol 10 lands on the first button of the second panel if each panel holds nine
                // buttons.
                foreach (StackPanel sp in this.Master_Grid.Children)
                {
                    if (sp.Name.Contains("Points_User"))
                    {
                        foreach (Button b in sp.Children)
                        {
                            b.Visibility = Visibility.Hidden;
                            // Buttons beyond the end of the list stay hidden, so a partly filled
                            // panel shows only its used buttons.
                            if (BilderBereitsVergebn < Liste.Count)
                            {
                                b.Visibility = Visibility.Visible;
                                Image Img = (Image)b.Content;
                                Img.Source = Liste[BilderBereitsVergebn].Picture;
                                Img.Tag = Liste[BilderBereitsVergebn].Name;
                                BilderBereitsVergebn++;
                            }
                        }
                    }
                }

                //Seitenbuttons
                int r = Convert.ToInt32(Math.Floor((double)((Liste.Count - 1) / 9)));
                // Integer division gives the index of the last page button: for 9 symbols (9 - 1)
                // / 9 = 0, so only User0 shows; for 23 symbols 22 / 9 = 2, so User0 to User2 show.
                // Ten or more pages all show User0 to User9.
                if (r >= 0)
                {
                    this.button_Point_User0.Visibility = Visibility.Visible;
                    if (r >= 1)
                    {
                        this.button_Point_User1.Visibility = Visibility.Visible;
                        if (r >= 2)
                        {
                            this.button_Point_User2.Visibility = Visibility.Visible;
                            if (r >= 3)
                            {
                                this.button_Point_User3.Visibility = Visibility.Visible;
                                if (r >= 4)
                                {
                                    this.button_Point_User4.Visibility = Visibility.Visible;
                                    if (r >= 5)
                                    {
                                        this.button_Point_User5.Visibility = Visibility.Visible;
                                        if (r >= 6)
                                        {
                                            this.button_Point_User6.Visibility = Visibility.Visible;
                                            if (r >= 7)
                                            {
                                                this.button_Point_User7.Visibility = Visibility.Visible;
                                                if (r >= 8)
                                                {
                                                    this.button_Point_User8.Visibility = Visibility.Visible;
                                                    if (r >= 9)
                                                    {
                                                        this.button_Point_User9.Visibility = Visibility.Visible;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills the buttons of every panel whose name contains Point_Verlauf with the history
        /// symbols in order, hiding buttons left over.
        /// </summary>
        private void SetChronikButtonsImages(List<Symbol> Liste)
        {
            int BilderBereitsVergebn = 0;
            foreach (StackPanel sp in this.Master_Grid.Children)
            {
                if (sp.Name.Contains("Point_Verlauf"))
                {
                    foreach (Button b in sp.Children)
                    {
                        // Each button is hidden before the check, so a shorter history than last
                        // time hides the buttons whose symbols dropped out.
                        b.Visibility = Visibility.Hidden;  
                        if (BilderBereitsVergebn < Liste.Count)
                        {
                            b.Visibility = Visibility.Visible;
                            Image Img = (Image)b.Content;
                            Img.Source = Liste[BilderBereitsVergebn].Picture;
                            Img.Tag = Liste[BilderBereitsVergebn].Name;
                            BilderBereitsVergebn++;
                        }
                    }
                }
            }
        }

        #endregion

        #region UI Events
        /// <summary>
        /// Collapses all named rows and clears all selection marks, then opens only the row that
        /// belongs to the pressed button by its name. Unknown names leave every named row
        /// collapsed.
        /// </summary>
        private void button_Select_Click(object sender, EventArgs e)
        {
            Button ButtonobjektSender = (Button)sender;

            // Must run before the switch, because the switch opens just one row and relies on all
            // others already being zero.
            this.AllRowToZeroAndDeSelect();
            switch (ButtonobjektSender.Name)
            {
                // Only this case marks its own button as selected; AllRowToZeroAndDeSelect clears
                // that mark on every call.
                case "Point_Auswahl":
                    this.Row_Auswahl.Height = this.m_Height;
                    obmenoButtonExtension.SetIsSelected(Point_Auswahl, true);
                    break;
                case "Point_Ring":
                    this.Row_Point_Ring.Height = this.m_Height;
                    break;
                case "Point_Cross":
                    this.Row_Point_Cross.Height = this.m_Height;
                    break;
                case "Point_Square":
                    this.Row_Point_Square.Height = this.m_Height;
                    break;
                case "Point_RingCross":
                    this.Row_Point_RingCross.Height = this.m_Height;
                    break;
                // Refreshes the history buttons as the history row opens, so they match the
                // current history rather than the state from the last fill.
                case "button_Point_Last":
                    this.Row_Letzte.Height = this.m_Height;
                    SetChronikButtonsImages(DefPointChronikSymbols());
                    break;
                case "button_Point_User0":
                    this.Row_User0.Height = this.m_Height;
                    break;
                case "button_Point_User1":
                    this.Row_User1.Height = this.m_Height;
                    break;
                case "button_Point_User2":
                    this.Row_User2.Height = this.m_Height;
                    break;
                case "button_Point_User3":
                    this.Row_User3.Height = this.m_Height;
                    break;
                case "button_Point_User4":
                    this.Row_User4.Height = this.m_Height;
                    break;
                case "button_Point_User5":
                    this.Row_User5.Height = this.m_Height;
                    break;
                case "button_Point_User6":
                    this.Row_User6.Height = this.m_Height;
                    break;
                case "button_Point_User7":
                    this.Row_User7.Height = this.m_Height;
                    break;
                case "button_Point_User8":
                    this.Row_User8.Height = this.m_Height;
                    break;
                case "button_Point_User9":
                    this.Row_User9.Height = this.m_Height;
                    break;
            }
        }

        /// <summary>
        /// Collapses every named grid row to zero height and removes the selection mark from
        /// Point_Auswahl and from every button inside the stack panels.
        /// </summary>
        private void AllRowToZeroAndDeSelect()
        {
            obmenoButtonExtension.SetIsSelected(Point_Auswahl, false);
            foreach (RowDefinition gZeile in this.Master_Grid.RowDefinitions.ToList())
            {
                // Rows without a name keep their height; only named rows take part in the
                // one-open-row scheme.
                if (gZeile.Name != "")
                    gZeile.Height = this.m_NullHeight;
            }
            AllDeSelect();
        }

        /// <summary>
        /// Walks every stack panel in Master_Grid, so all children of the grid must be stack panels
        /// holding only buttons.
        /// </summary>
        private void AllDeSelect()
        {
            foreach (StackPanel sp in this.Master_Grid.Children)
            {
                foreach (Button b in sp.Children)
                {
                    obmenoButtonExtension.SetIsSelected(b, false);
                }
            }
        }

        /// <summary>
        /// Marks the clicked symbol button and updates the history. It saves the history to disk
        /// and then hands the matching point symbol to the callback.
        /// </summary>
        private void button_Pointsymbol_Click(object sender, RoutedEventArgs e)
        {
            Button ButtonobjektSender = (Button)sender;

            SelectPointsymbol(ButtonobjektSender);

            // Name and picture are read from the button's image, where the fill methods stored the
            // symbol name in Tag.
            Image Img = (Image)ButtonobjektSender.Content;
            Symbol tempSym = new Symbol();
            tempSym.Name = (string)Img.Tag;
            tempSym.Picture = Img.Source;

            // Checks whether the name is already in the history, so that no name is stored twice.
            bool nichtVorhanden = true;

            foreach (string symbolname in Files.cl_LastSymbol.PointSymbol.Symbol)
            {
                if (symbolname == tempSym.Name)
                {
                    nichtVorhanden = false;
                    break;
                }
            }
            // A name not yet in the history is passed to PushHard; a name already present is
            // passed to PopToTop.
            if (nichtVorhanden)
                Files.cl_LastSymbol.PointSymbol.Symbol.PushHard(tempSym.Name);
            else
                Files.cl_LastSymbol.PointSymbol.Symbol.PopToTop(tempSym.Name);

            //Datei schreiben
            string msg = string.Empty;
            // The history is written after every click, to the file chosen by m_eProgramm. That
            // lets a later empty history be reloaded by DefPointChronikSymbols.
            Files.cl_LastSymbol.SerializeXML(m_eProgramm, ref msg);

            // The lookup in m_clPointSymbols uses the same name under which UserControl_Loaded
            // registered the colour variant for this button.
            if(m_SymbolAuswahl != null ) m_SymbolAuswahl(m_clPointSymbols.GetSymbolByButton(tempSym.Name));
        }

        /// <summary>
        /// Clears the selection mark on every button in every panel so that only the given button
        /// stays marked.
        /// </summary>
        private void SelectPointsymbol(Button button)
        {
            foreach (StackPanel sp in Master_Grid.Children)
            {
                foreach (Button b in sp.Children)
                {
                    obmenoButtonExtension.SetIsSelected(b, false);
                }
            }
            obmenoButtonExtension.SetIsSelected(button, true);
        }
        #endregion

        /// <summary>
        /// Lets the host set the callback for symbol clicks; setting null turns notification off.
        /// </summary>
        public SymbolAuswahl_delegate PointSymbolAuswahl
        {
            get { return m_SymbolAuswahl; }
            set { m_SymbolAuswahl = value; }
        }

        /// <summary>
        /// Disables every button inside the grid's stack panels while Aktiv is true and enables
        /// them again when it is false.
        /// </summary>
        public void Messung(bool Aktiv)
        {
            foreach (StackPanel sp in this.Master_Grid.Children)
            {
                foreach (Button b in sp.Children)
                {
                    b.IsEnabled = !Aktiv;
                }
            }
        }
    }
}
