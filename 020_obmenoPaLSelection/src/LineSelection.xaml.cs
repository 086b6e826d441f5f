/*
 * A WPF picker for line symbols. It fills rows of image buttons from three built-in line kinds,
 * the user symbol table and a list of recently used names, and opens one grid row at a time from
 * the left-panel buttons. On the first Loaded event it builds m_AllSymbols, puts pictures and
 * names on the buttons, and refills m_clLineSymbols.Entries with a colour and line-type definition
 * for each built-in symbol position. Clicking a symbol highlights it, moves its name to the front
 * of the shared Files.cl_LastSymbol history, writes that history to disk and passes the matching
 * definition to the LineSymbolAuswahl callback. Each time the control becomes visible, the history
 * buttons are refreshed and the "last used" row opens.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Media;

using obmeno.WPF.OBMENO_Button;

namespace obmeno.PaLSelection
{
    /// <summary>
    /// Interaction logic for LineSelection.xaml
    /// </summary>
    public partial class LineSelection : UserControl
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        public LineSelection(PaL.CL_obmenoLineSymbolCollection clLineSymbols, eProgramm _eProgramm)
        {
            // The generated tree must exist before the merged dictionary and the named fields are
            // used.
            InitializeComponent();

            // Merges the pad template dictionary from the OBMENO-WPF assembly into this control's
            // resources, alongside anything the XAML already declared.
            Uri oLink = new Uri(@"pack://application:,,,/OBMENO-WPF;component/Resources/Template_OBMENO-Pilot-PAD.xaml", UriKind.RelativeOrAbsolute);
            Resources.MergedDictionaries.Add(new ResourceDictionary() { Source = oLink });
            // UserControl_Loaded clears and refills the Entries of this collection, and
            // button_Linesymbol_Click looks symbols up in it by name.
            m_clLineSymbols = clLineSymbols;
            // Decides which default history file DefLineChronikSymbols loads and is passed to
            // SerializeXML when the history is saved.
            m_eProgramm = _eProgramm;         
        }

        #region Eigenschaften

        #region Private

        #region Delegate
        /// <summary>
        /// Invoked by button_Linesymbol_Click without a null check, so a handler must be assigned
        /// through LineSymbolAuswahl before any symbol button can be clicked.
        /// </summary>
        private SymbolAuswahl_delegate m_SymbolAuswahl = null; ///< Delegate 
        #endregion
 
        /// <summary>
        /// Gröse einer nicht aktiven Zeile
        /// </summary>
        private GridLength m_NullHeight = new GridLength(0.0);

        /// <summary>
        /// Gröse einer aktiven Zeile
        /// </summary>
        private GridLength m_Height = new GridLength(630.0);

        // Fenster von wo 
        private eProgramm m_eProgramm = eProgramm.None;

        /// <summary>
        /// Symbolarten
        /// </summary>
        private enum eSymbolart
        { 
            /// <summary>
            /// Keys of m_AllSymbols. Only Continous, Hidden and Dot receive generated line
            /// definitions in UserControl_Loaded; User and Chronik only supply button pictures and
            /// names.
            /// </summary>
            Continous,
            Hidden,
            Dot,
            User,
            /// <summary>
            /// Chronik lists symbols already held under the other kinds, so DefLineChronikSymbols
            /// skips this key when it searches for names.
            /// </summary>
            Chronik
        }

        /// <summary>
        /// Alle Symbole
        /// </summary>
        private Dictionary<eSymbolart, List<Symbol>> m_AllSymbols = new Dictionary<eSymbolart, List<Symbol>>();

        /// <summary>
        /// LineSymbols
        /// </summary>
        private PaL.CL_obmenoLineSymbolCollection m_clLineSymbols = new PaL.CL_obmenoLineSymbolCollection();
        #endregion

        #region Public

        #region Delegate
        /// <summary>
        /// Delegate für das ausgewählte LineSymbol
        /// </summary>
        public delegate void SymbolAuswahl_delegate(PaL.CL_obmenoLineSymbol obmenoLineSymbol);

        /// <summary>
        /// Delegate 
        /// </summary>
        public SymbolAuswahl_delegate LineSymbolAuswahl
        {
            get
            {
                return m_SymbolAuswahl;
            }
            // Plain assignment, so only one handler is held; setting a new one replaces the
            // previous one.
            set
            {
                m_SymbolAuswahl = value;
            }
        }
        #endregion

        #endregion
        #endregion
        
        #region Methoden

        #region Private      

        #region Zeilen

        /// <summary>
        /// Ermittelt die Symbolliste
        /// </summary>
        /// <param name="Art"></param>
        /// <returns></returns>
        private List<Symbol> GetSymbolList(eSymbolart Art)
        {
            // Scans the dictionary for a matching key, which gives the same result as a direct key
            // lookup.
            foreach (KeyValuePair<eSymbolart, List<Symbol>> Art2 in m_AllSymbols)
            {
                if (Art2.Key == Art)
                {
                    return Art2.Value;
                }
            }
            // Reached when the kind has not been added yet, for example before UserControl_Loaded
            // has filled m_AllSymbols.
            return null;
        }

        /// <summary>
        /// Setzt die die Zeilen 
        /// </summary>
        /// <param name="Panel"></param>
        /// <param name="Liste"></param>
        private void SetButtonImages(StackPanel Panel, List<Symbol> Liste)
        {
            // i walks the list in the same order as the panel's buttons. Every child must be a
            // Button whose Content is an Image. The list needs at least as many entries as the
            // panel has buttons, or Liste[i] throws.
            int i = 0;

            foreach (Button button in Panel.Children)
            {
                Image image = (Image)button.Content;
                image.Source = Liste[i].Picture;
                // The Tag holds the symbol name, which button_Linesymbol_Click later reads back as
                // the symbol's identity.
                image.Tag = Liste[i].Name;
                i++;
            }
        }

        /// <summary>
        /// Alle UserLinesSymbols
        /// </summary>
        /// <returns></returns>
        private List<Symbol> DefLineUserSymbols()
        {
            // Stays empty when the collection has no UserSymbolTable, and the user rows then get
            // no pictures.
            List<Symbol> Ret = new List<Symbol>();

            if (m_clLineSymbols.UserSymbolTable != null)
            {
                foreach (KeyValuePair<string, PaL.CL_obmenoLineSymbol> box in m_clLineSymbols.UserSymbolTable.Entries)
                {
                    Symbol sym = new Symbol();
                    // The key in the user symbol table becomes the name that is later stored in
                    // the history and looked up with GetSymbolByButton.
                    sym.Name = box.Key;

                    // Zugehörige Grafik suchen
                    if (System.IO.File.Exists(box.Value.FullFileName_Pic))
                        sym.Picture = new BitmapImage(new Uri(box.Value.FullFileName_Pic));
                    else
                        sym.Picture = new BitmapImage(new Uri(@"pack://application:,,,/OBMENO-PaLSelection;component/Images/user.png"));

                        // Despite its indentation this runs for every entry, after either picture
                        // branch. Each user symbol is therefore listed, with its own picture when
                        // the file exists and the bundled user.png otherwise.
                        Ret.Add(sym);
                }
            }
            return Ret;
        }

        /// <summary>
        /// Alle Chroniklinesymbols
        /// </summary>
        /// <returns></returns>
        private List<Symbol> DefLineChronikSymbols()
        {
            // Receives the message that DeserializeXML passes back by ref; the value is not read
            // afterwards.
            string sDummy = string.Empty;
            
            // Die zuletzt verwendeten
            if (Files.cl_LastSymbol.LineSymbol.Symbol.Count == 0)
            {
                // The history is loaded from disk only while it is still empty. Geo and Navi pick
                // their own default file, and any other program value leaves the history as it is.
                switch (m_eProgramm)
                {
                    case eProgramm.Geo: Files.cl_LastSymbol = CL_LastSymbol.DeserializeXML(CL_LastSymbol.m_csDefaultFilePath_Geo, ref sDummy);
                    break;

                    case eProgramm.Navi: Files.cl_LastSymbol = CL_LastSymbol.DeserializeXML(CL_LastSymbol.m_csDefaultFilePath_Navi, ref sDummy);
                    break;
                }
            }

            // Die zuletzt verwendende LineSymbole aus der LineSymbole ermitteln
            List<Symbol> Ret = new List<Symbol>();

            if (Files.cl_LastSymbol.LineSymbol != null)
            {
                // The outer loop runs over the history, so the result keeps history order. A name
                // is added once for each kind that contains it, and names found in no kind are
                // dropped. For example, with history [B, A], where A is Continous and B is Dot,
                // the result is [B, A].
                foreach (string LastSymbole in Files.cl_LastSymbol.LineSymbol.Symbol)
                {
                    //  Im das Dictionary suchen
                    foreach (KeyValuePair<eSymbolart, List<Symbol>> Sym in m_AllSymbols)
                    {
                        // Nur die LineSymbole wegen der Art
                        if (Sym.Key != eSymbolart.Chronik)
                        {
                            // On the first Loaded event this runs before the Chronik key is added,
                            // after the other four kinds are already present, so their symbols can
                            // be matched.
                            foreach (Symbol Symb in Sym.Value)
                            {
                                if (LastSymbole == Symb.Name)
                                {
                                    Ret.Add(Symb);
                                }
                            }
                        }
                    }
                }
            }
            // Can be empty, and SetChronikButtonsImages then collapses every history button.
            return Ret;
        }

        /// <summary>
        /// Setzt die die UserButtons
        /// </summary>
        /// <param name="Liste"></param>
        private void SetUserButtonImages(List<Symbol> Liste)
        {
            // Alle Buttons ausschalten
            button_Line_User0.Visibility = System.Windows.Visibility.Collapsed;
            // All ten left-panel user-row buttons start collapsed; the code after the fill loop
            // shows only as many as the list needs.
            button_Line_User1.Visibility = System.Windows.Visibility.Collapsed;
            button_Line_User2.Visibility = System.Windows.Visibility.Collapsed;
            button_Line_User3.Visibility = System.Windows.Visibility.Collapsed;
            button_Line_User4.Visibility = System.Windows.Visibility.Collapsed;
            button_Line_User5.Visibility = System.Windows.Visibility.Collapsed;
            button_Line_User6.Visibility = System.Windows.Visibility.Collapsed;
            button_Line_User7.Visibility = System.Windows.Visibility.Collapsed;
            button_Line_User8.Visibility = System.Windows.Visibility.Collapsed;
            button_Line_User9.Visibility = System.Windows.Visibility.Collapsed;

            // With an empty list nothing more happens, so all user rows stay hidden.
            if (Liste.Count > 0)
            {
                // Alle Buttons mit Content versorgen
                int i = 0;

                // Mit alle Zeilen 
                foreach (StackPanel Panel in Master_Grid.Children)
                {
                    // Nur die Userlines
                    if (Panel.Name.Contains("Lines_User"))
                    {
                        // Einstellen
                        foreach (Button But in Panel.Children)
                        {
                            But.Visibility = System.Windows.Visibility.Collapsed;
                            // i carries on across every panel whose name contains "Lines_User", so
                            // the list flows from one row to the next. Buttons past the end of the
                            // list stay collapsed.
                            if (i < Liste.Count)
                            {
                                But.Visibility = System.Windows.Visibility.Visible;
                                Image image = (Image)But.Content;
                                image.Source = Liste[i].Picture;
                                image.Tag = Liste[i].Name;
                                i++;
                            }
                        }
                    }
                }

                // Alten Buttons ausgeschaltet
                int Rows = Convert.ToInt32(Math.Floor((double)((Liste.Count - 1) / 9)));

                // Rows is (Count - 1) / 9 in integer division, which is the zero-based index of
                // the last group of nine symbols. For example, 9 symbols give 0 and show User0
                // only; 10 give 1 and show User0 and User1; 91 or more give at least 9 and show
                // all ten.
                if (Rows < 0)
                    return;

                // Each following step shows the next left-panel button and returns once Rows is
                // reached, so buttons User0 through User{Rows} are visible.
                button_Line_User0.Visibility = System.Windows.Visibility.Visible;

                if (Rows < 1)
                    return;

                button_Line_User1.Visibility = System.Windows.Visibility.Visible;

                if (Rows < 2)
                    return;

                button_Line_User2.Visibility = System.Windows.Visibility.Visible;

                if (Rows < 3)
                    return;

                button_Line_User3.Visibility = System.Windows.Visibility.Visible;

                if (Rows < 4)
                    return;

                button_Line_User4.Visibility = System.Windows.Visibility.Visible;

                if (Rows < 5)
                    return;

                button_Line_User5.Visibility = System.Windows.Visibility.Visible;

                if (Rows < 6)
                    return;

                button_Line_User6.Visibility = System.Windows.Visibility.Visible;

                if (Rows < 7)
                    return;

                button_Line_User7.Visibility = System.Windows.Visibility.Visible;

                if (Rows < 8)
                    return;

                button_Line_User8.Visibility = System.Windows.Visibility.Visible;

                if (Rows < 9)
                    return;

                button_Line_User9.Visibility = System.Windows.Visibility.Visible;
            }
        }

        /// <summary>
        /// Setzt die die Zeilen der Chronikbuttons
        /// </summary>
        /// <param name="Liste"></param>
        private void SetChronikButtonsImages(List<Symbol> Liste)
        {
            // Like the user rows, i runs across every panel named with "Lines_Verlauf", and unused
            // buttons are collapsed, so a shorter history hides the extra buttons left over from
            // an earlier fill.
            int i = 0;

            // Mit alle Zeilen 
            foreach (StackPanel Panel in Master_Grid.Children)
            {
                // Nur die Chroniklines
                if (Panel.Name.Contains("Lines_Verlauf"))
                {
                    // Einstellen
                    foreach (Button But in Panel.Children)
                    {
                        But.Visibility = System.Windows.Visibility.Collapsed;
                        if (i < Liste.Count)
                        {
                            But.Visibility = System.Windows.Visibility.Visible;
                            Image image = (Image)But.Content;
                            image.Source = Liste[i].Picture;
                            image.Tag = Liste[i].Name;
                            i++;
                        }
                    }
                }
            }
        }
       
        #endregion

        /// <summary>
        /// Buttons im linken Bereich
        /// </summary>
        private void button_Select_Click(object sender, EventArgs e)
        {
            // The sender must be a Button, and its Name picks the row to open, so the case labels
            // must match the names in the XAML.
            Button button = (Button)sender;

            // Collapsing every named row first means at most one row is open afterwards; a name
            // that matches no case leaves all named rows closed.
            AllRowToZeroAndDeSelect();

            switch (button.Name)
            {
                // Linkes Panel
                case ("Line_Auswahl"):
                    // Only this case marks its left-panel button as selected; the other cases only
                    // open their row.
                    Line_Auswahl.SetIsSelected(true);
                    Row_Auswahl.Height = m_Height;
                    break;

                case ("Lines_Continuous"):
                    Row_Lines_Continuous.Height = m_Height;
                    break;

                case ("Lines_Hidden"):
                    Row_Lines_Hidden.Height = m_Height;
                    break;

                case ("Lines_Dot"):
                    Row_Lines_Dot.Height = m_Height;
                    break;

                // UserControl_IsVisibleChanged simulates this click, so the "last used" row is the
                // one shown by default.
                case ("button_Line_Last"):
                    Row_Letzte.Height = m_Height;
                    break;

                case ("button_Line_User0"):
                    Row_User0.Height = m_Height;
                    // Besides opening the first user row, this case rebuilds the history buttons
                    // from the current Files.cl_LastSymbol.
                    SetChronikButtonsImages(DefLineChronikSymbols());
                    break;

                case ("button_Line_User1"):
                    Row_User1.Height = m_Height;
                    break;

                case ("button_Line_User2"):
                    Row_User2.Height = m_Height;
                    break;

                case ("button_Line_User3"):
                    Row_User3.Height = m_Height;
                    break;

                case ("button_Line_User4"):
                    Row_User4.Height = m_Height;
                    break;

                case ("button_Line_User5"):
                    Row_User5.Height = m_Height;
                    break;

                case ("button_Line_User6"):
                    Row_User6.Height = m_Height;
                    break;

                case ("button_Line_User7"):
                    Row_User7.Height = m_Height;
                    break;

                case ("button_Line_User8"):
                    Row_User8.Height = m_Height;
                    break;

                case ("button_Line_User9"):
                    Row_User9.Height = m_Height;
                    break;
            }
        }

        /// <summary>
        /// Alle Zeilen auf 0 setzen
        /// </summary>
        private void AllRowToZeroAndDeSelect()
        {
            // Clears the selection mark that the Line_Auswahl case sets.
            Line_Auswahl.SetIsSelected(false);

            foreach (RowDefinition Row in Master_Grid.RowDefinitions.ToList())
            {
                // Rows without a name keep their height; only the named, switchable rows are
                // collapsed to zero.
                if (Row.Name != "")
                    Row.Height = m_NullHeight;
            }
            // Also removes the highlight from every symbol button, so a previously chosen symbol
            // no longer appears selected.
            AllDeSelect();
        }

        /// <summary>
        /// Alle Button auf DeSelect stellen
        /// </summary>
        private void AllDeSelect()
        {
            // Every child of Master_Grid must be a StackPanel holding only Buttons, because
            // foreach casts each element and throws otherwise.
            foreach (StackPanel Panel in Master_Grid.Children)
            {
                foreach (Button But in Panel.Children)
                {
                    But.SetIsSelected(false);
                }
            }
        }

        /// <summary>
        /// Lineimbole
        /// </summary>
        private void button_Linesymbol_Click(object sender, RoutedEventArgs e)
        {
            // The symbol's identity comes only from the Image inside the button, namely the Tag
            // name and the picture set when the buttons were filled.
            Button Actual = (Button)sender;

            // Deselects every other button so that only the clicked one is highlighted.
            SelectLinesymbol(Actual);
          
            // Das Symbol ermitteln
            Image image = (Image)Actual.Content;
            Symbol sym = new Symbol();

            // A button that was never filled has no Tag, so its name is null.
            sym.Name = (string)image.Tag;
            sym.Picture = image.Source;

            // Als zuletzt genutztes Symbol in Files.cl_LastSymbol.LineSymbol.Symbol speichern
            bool newEntry = true;
            // A linear search through the history decides between adding a new name and moving an
            // existing one to the front.
            foreach (string Symbol in Files.cl_LastSymbol.LineSymbol.Symbol)
            {
                if (Symbol == sym.Name)
                {
                    newEntry = false;
                    break;
                }
            }

            // Names not yet in the history go in through PushHard; names already present are
            // handed to PopToTop instead of being added a second time.
            if (newEntry)
                Files.cl_LastSymbol.LineSymbol.Symbol.PushHard(sym.Name);
            else
                //Bestehendes Symbol wird an den Anfang geschoben, andere Symbole um einen Platz nach hinten.
                Files.cl_LastSymbol.LineSymbol.Symbol.PopToTop(sym.Name);

            // Zu letzte Symbol serialisieren
            string sDummy = string.Empty;
            // The history is written on every click, to the file chosen by m_eProgramm; any
            // message returned in sDummy is ignored.
            Files.cl_LastSymbol.SerializeXML(m_eProgramm, ref sDummy);

            // Looks up the definition by the same name that UserControl_Loaded used as a key in
            // Entries, or that the user symbol table supplies, and passes it to the registered
            // callback.
            m_SymbolAuswahl(m_clLineSymbols.GetSymbolByButton(sym.Name));
        }
       

        /// <summary>
        /// Selecte einen Button
        /// </summary>
        /// <param name="button"></param>
        private void SelectLinesymbol(Button button)
        {
            // Alle Button DeSelectieren
            foreach (StackPanel Panel in Master_Grid.Children)
            {
                // Same deselect loop as AllDeSelect, followed by selecting the one clicked button.
                foreach (Button But in Panel.Children)
                {
                    But.SetIsSelected(false);
                }
            }

            button.SetIsSelected(true);
        }
        #endregion

        #region Public

        #region Messung

        /// <summary>
        /// Alle Buttons freischalten bzg. der Messung
        /// </summary>
        public void Messung(bool Aktiv)
        {
            // Aktiv true disables every button in every Master_Grid panel, and false enables all
            // of them again, whatever their earlier state was.
            foreach (StackPanel Panel in Master_Grid.Children)
            {
                foreach (Button But in Panel.Children)
                {
                    // Applies to all buttons, including hidden ones, so the enabled state is the
                    // same everywhere after the call.
                    But.IsEnabled = !Aktiv;
                }
            }
        }

        #endregion

        #endregion
    
        #endregion

        #region Fensterereignisse

        /// <summary>
        /// Das Fenster wurde geladen
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // WPF can raise Loaded more than once, for example when the control is added to the
            // visual tree again; this guard builds the symbol lists and definitions only the first
            // time.
            if (m_AllSymbols.Count == 0)
            {
                // Runs only when the dictionary is already empty, so it removes nothing.
                m_AllSymbols.Clear();

                // Alle Symbol holen
                m_AllSymbols.Add(eSymbolart.Continous, Internal.ImageList("Continous", Internal.ConvertToBitmap(@"pack://application:,,,/OBMENO-PaLSelection;component/Images/Line_Continuous.png")));
                // Each built-in kind's list comes from one bundled strip image through
                // Internal.ImageList, under the given base name.
                m_AllSymbols.Add(eSymbolart.Hidden, Internal.ImageList("Hidden", Internal.ConvertToBitmap(@"pack://application:,,,/OBMENO-PaLSelection;component/Images/Line_Hidden.png")));
                m_AllSymbols.Add(eSymbolart.Dot, Internal.ImageList("Dot", Internal.ConvertToBitmap(@"pack://application:,,,/OBMENO-PaLSelection;component/Images/Line_Dot.png")));
                // The user symbols are added before the history, so DefLineChronikSymbols can
                // match history names against them as well.
                m_AllSymbols.Add(eSymbolart.User, DefLineUserSymbols());
                // Added last, so that the history can be resolved against the four kinds already
                // in the dictionary.
                m_AllSymbols.Add(eSymbolart.Chronik, DefLineChronikSymbols());

                // Temporär mit den Werten aufbauen
                m_clLineSymbols.Entries.Clear();

                // Alle Buttons mit Werte Versorgen
                // Mit alle Zeilen 
                foreach (StackPanel Panel in Master_Grid.Children)
                {
                    // A panel whose name matches no case keeps this empty list and is left
                    // unchanged.
                    List<Symbol> liste = new List<Symbol>();

                    switch (Panel.Name)
                    {
                        case ("StackPanel_Lines_Continuous"):
                          liste = GetSymbolList(eSymbolart.Continous);
                            break;

                        case ("StackPanel_Lines_Hidden"):
                            liste = GetSymbolList(eSymbolart.Hidden);
                            break;

                        case ("StackPanel_Lines_Dot"):
                            liste = GetSymbolList(eSymbolart.Dot);
                            break;

                        case ("StackPanel_Lines_User0"):
                             liste = GetSymbolList(eSymbolart.User);
                            break;

                        case ("StackPanel_Lines_Verlauf"):
                            liste = GetSymbolList(eSymbolart.Chronik);
                            break;
                    }

                    // Liste an die Buttons vergeben
                    if (liste.Count > 0 && liste != null)
                    {
                        // The history and user helpers fill every matching panel across
                        // Master_Grid, not just this one; the User0 panel therefore triggers the
                        // fill of all user rows.
                        switch (Panel.Name)
                        {
                            case ("StackPanel_Lines_Verlauf"):
                                // Die Chronikbuttons
                                SetChronikButtonsImages(liste);
                                // Overwrites any history buttons already filled, using the same
                                // list.
                                break;

                            case ("StackPanel_Lines_User0"):
                                // Die Userbuttons
                                SetUserButtonImages(liste);
                                break;

                            default:
                                // Alle anderen
                                SetButtonImages(Panel, liste);
                                break;
                        }
                    }
                }

                // Definieren der LineSymbolsTable
                // Alle LineSymbole durchgehen
                foreach (KeyValuePair<eSymbolart, List<Symbol>> Art in m_AllSymbols)
                    {   
                        // 1er Zähler Symbol
                        int Counter = 1;

                        // Only Continous, Hidden and Dot have a case here, so user and history
                        // symbols get no generated definitions. Counter is the symbol's 1-based
                        // position within its kind and picks the colour: 1 black, 2 red, 3 blue, 4
                        // lime, 5 magenta, 6 orange, 7 cyan, 8 yellow, 9 light green.
                        switch (Art.Key)
                        {
                            #region Auswahl durchgehen
                            case eSymbolart.Continous:
                                foreach (Symbol Symb in Art.Value)
                                {
                                        // A name that is already present keeps its first
                                        // definition and is not overwritten.
                                        if (!m_clLineSymbols.Entries.ContainsKey(Symb.Name))
                                        {
                                            switch (Counter)
                                            {
                                                // Every definition shares the same second argument,
                                                // 0.05, the same empty last argument and the
                                                // collection as owner. Only the name, the colour and
                                                // the line-type strings differ; here they are Solid
                                                // and SOLID.
                                                case 1:
                                                    // Schwarz
                                                    m_clLineSymbols.Entries.Add(Symb.Name, new PaL.CL_obmenoLineSymbol("SolidBlack", 0.05, "Solid", "OBMENO_LinesBlack", System.Drawing.Color.Black.ToArgb(), m_clLineSymbols, "SOLID", ""));
                                                    break;

                                                case 2:
                                                    // Rot
                                                    m_clLineSymbols.Entries.Add(Symb.Name, new PaL.CL_obmenoLineSymbol("SolidRed", 0.05, "Solid", "OBMENO_LinesRed", System.Drawing.Color.Red.ToArgb(), m_clLineSymbols, "SOLID", ""));
                                                    break;

                                                case 3:
                                                    m_clLineSymbols.Entries.Add(Symb.Name, new PaL.CL_obmenoLineSymbol("SolidBlue", 0.05, "Solid", "OBMENO_LinesBlue", System.Drawing.Color.Blue.ToArgb(), m_clLineSymbols, "SOLID", ""));
                                                    break;

                                                case 4:
                                                    m_clLineSymbols.Entries.Add(Symb.Name, new PaL.CL_obmenoLineSymbol("SolidGreen", 0.05, "Solid", "OBMENO_LinesGreen", System.Drawing.Color.Lime.ToArgb(), m_clLineSymbols, "SOLID", ""));
                                                    break;

                                                case 5:
                                                    m_clLineSymbols.Entries.Add(Symb.Name, new PaL.CL_obmenoLineSymbol("SolidMagenta", 0.05, "Solid", "OBMENO_LinesMagenta", System.Drawing.Color.Magenta.ToArgb(), m_clLineSymbols, "SOLID", ""));
                                                    break;

                                                case 6:
                                                    // FromArgb(r, g, b) gives full opacity, and ToArgb
                                                    // packs the colour into the int the definition
                                                    // expects.
                                                    m_clLineSymbols.Entries.Add(Symb.Name, new PaL.CL_obmenoLineSymbol("SolidOrange", 0.05, "Solid", "OBMENO_LinesOrange", System.Drawing.Color.FromArgb(255, 128, 0).ToArgb(), m_clLineSymbols, "SOLID", ""));
                                                    break;

                                                case 7:
                                                    m_clLineSymbols.Entries.Add(Symb.Name, new PaL.CL_obmenoLineSymbol("SolidTürkis", 0.05, "Solid", "OBMENO_LinesTürkis", System.Drawing.Color.Cyan.ToArgb(), m_clLineSymbols, "SOLID", ""));
                                                    break;

                                                case 8:
                                                    m_clLineSymbols.Entries.Add(Symb.Name, new PaL.CL_obmenoLineSymbol("SolidYellow", 0.05, "Solid", "OBMENO_LinesYellow", System.Drawing.Color.Yellow.ToArgb(), m_clLineSymbols, "SOLID", ""));
                                                    break;

                                                case 9:
                                                    // Positions past 9 have no case, so a tenth or later
                                                    // symbol of a kind gets no definition.
                                                    m_clLineSymbols.Entries.Add(Symb.Name, new PaL.CL_obmenoLineSymbol("SolidLightGreen", 0.05, "Solid", "OBMENO_LinesLightGreen",  System.Drawing.Color.FromArgb(0, 255, 128).ToArgb(), m_clLineSymbols, "SOLID", ""));
                                                    break;
                                            }
                                        }
                                        // Counter advances even when a name was skipped, so the
                                        // colour stays tied to the position rather than to how
                                        // many entries were added.
                                        Counter ++;
                                    }
                                break;
                            #endregion

                            #region Hidden durchgehen
                            // Uses the same position-to-colour table as Continous, with the
                            // line-type strings Hidden and HIDDEN; the first argument keeps the
                            // "Solid…" names. For example, the third Hidden symbol becomes
                            // SolidBlue with HIDDEN.
                            case eSymbolart.Hidden:                               
                                foreach (Symbol Symb in Art.Value)
                                {   
                                        if (!m_clLineSymbols.Entries.ContainsKey(Symb.Name))
                                        {
                                            switch (Counter)
                                            {
                                                case 1:
                                                    // Schwarz
                                                    m_clLineSymbols.Entries.Add(Symb.Name, new PaL.CL_obmenoLineSymbol("SolidBlack", 0.05, "Hidden", "OBMENO_LinesBlack", System.Drawing.Color.Black.ToArgb(), m_clLineSymbols, "HIDDEN", ""));
                                                    break;

                                                case 2:
                                                    // Rot
                                                    m_clLineSymbols.Entries.Add(Symb.Name, new PaL.CL_obmenoLineSymbol("SolidRed", 0.05, "Hidden", "OBMENO_LinesRed", System.Drawing.Color.Red.ToArgb(), m_clLineSymbols, "HIDDEN", ""));
                                                    break;

                                                case 3:
                                                    m_clLineSymbols.Entries.Add(Symb.Name, new PaL.CL_obmenoLineSymbol("SolidBlue", 0.05, "Hidden", "OBMENO_LinesBlue", System.Drawing.Color.Blue.ToArgb(), m_clLineSymbols, "HIDDEN", ""));
                                                    break;

                                                case 4:
                                                    m_clLineSymbols.Entries.Add(Symb.Name, new PaL.CL_obmenoLineSymbol("SolidGreen", 0.05, "Hidden", "OBMENO_LinesGreen", System.Drawing.Color.Lime.ToArgb(), m_clLineSymbols, "HIDDEN", ""));
                                                    break;

                                                case 5:
                                                    m_clLineSymbols.Entries.Add(Symb.Name, new PaL.CL_obmenoLineSymbol("SolidMagenta", 0.05, "Hidden", "OBMENO_LinesMagenta", System.Drawing.Color.Magenta.ToArgb(), m_clLineSymbols, "HIDDEN", ""));
                                                    break;

                                                case 6:
                                                    m_clLineSymbols.Entries.Add(Symb.Name, new PaL.CL_obmenoLineSymbol("SolidOrange", 0.05, "Hidden", "OBMENO_LinesOrange", System.Drawing.Color.FromArgb(255, 128, 0).ToArgb(), m_clLineSymbols, "HIDDEN", ""));
                                                    break;

                                                case 7:
                                                    m_clLineSymbols.Entries.Add(Symb.Name, new PaL.CL_obmenoLineSymbol("SolidTürkis", 0.05, "Hidden", "OBMENO_LinesTürkis", System.Drawing.Color.Cyan.ToArgb(), m_clLineSymbols, "HIDDEN", ""));
                                                    break;

                                                case 8:
                                                    m_clLineSymbols.Entries.Add(Symb.Name, new PaL.CL_obmenoLineSymbol("SolidYellow", 0.05, "Hidden", "OBMENO_LinesYellow", System.Drawing.Color.Yellow.ToArgb(), m_clLineSymbols, "HIDDEN", ""));
                                                    break;

                                                case 9:
                                                    m_clLineSymbols.Entries.Add(Symb.Name, new PaL.CL_obmenoLineSymbol("SolidLightGreen", 0.05, "Hidden", "OBMENO_LinesLightGreen", System.Drawing.Color.FromArgb(0, 255, 128).ToArgb(), m_clLineSymbols, "HIDDEN", ""));
                                                    break;
                                            }
                                        }
                                        // Counts every symbol, including skipped ones, in the same
                                        // way as the Continous loop.
                                        Counter ++;
                                }
                                break;
                            #endregion

                            #region Dot durchgehen
                            // Same colour table again, with the line-type strings Dot and DOT.
                            case eSymbolart.Dot:                                  
                                foreach (Symbol Symb in Art.Value)
                                {
                                        if (!m_clLineSymbols.Entries.ContainsKey(Symb.Name))
                                        {
                                            switch (Counter)
                                            {
                                                case 1:
                                                    // Schwarz
                                                    m_clLineSymbols.Entries.Add(Symb.Name, new PaL.CL_obmenoLineSymbol("SolidBlack", 0.05, "Dot", "OBMENO_LinesBlack", System.Drawing.Color.Black.ToArgb(), m_clLineSymbols, "DOT", ""));
                                                    break;

                                                case 2:
                                                    // Rot
                                                    m_clLineSymbols.Entries.Add(Symb.Name, new PaL.CL_obmenoLineSymbol("SolidRed", 0.05, "Dot", "OBMENO_LinesRed", System.Drawing.Color.Red.ToArgb(), m_clLineSymbols, "DOT", ""));
                                                    break;

                                                case 3:
                                                    m_clLineSymbols.Entries.Add(Symb.Name, new PaL.CL_obmenoLineSymbol("SolidBlue", 0.05, "Dot", "OBMENO_LinesBlue", System.Drawing.Color.Blue.ToArgb(), m_clLineSymbols, "DOT", ""));
                                                    break;

                                                case 4:
                                                    m_clLineSymbols.Entries.Add(Symb.Name, new PaL.CL_obmenoLineSymbol("SolidGreen", 0.05, "Dot", "OBMENO_LinesGreen", System.Drawing.Color.Lime.ToArgb(), m_clLineSymbols, "DOT", ""));
                                                    break;

                                                case 5:
                                                    m_clLineSymbols.Entries.Add(Symb.Name, new PaL.CL_obmenoLineSymbol("SolidMagenta", 0.05, "Dot", "OBMENO_LinesMagenta", System.Drawing.Color.Magenta.ToArgb(), m_clLineSymbols, "DOT", ""));
                                                    break;

                                                case 6:
                                                    m_clLineSymbols.Entries.Add(Symb.Name, new PaL.CL_obmenoLineSymbol("SolidOrange", 0.05, "Dot", "OBMENO_LinesOrange", System.Drawing.Color.FromArgb(255, 128, 0).ToArgb(), m_clLineSymbols, "DOT", ""));
                                                    break;

                                                case 7:
                                                    m_clLineSymbols.Entries.Add(Symb.Name, new PaL.CL_obmenoLineSymbol("SolidTürkis", 0.05, "Dot", "OBMENO_LinesTürkis", System.Drawing.Color.Cyan.ToArgb(), m_clLineSymbols, "DOT", ""));
                                                    break;

                                                case 8:
                                                    m_clLineSymbols.Entries.Add(Symb.Name, new PaL.CL_obmenoLineSymbol("SolidYellow", 0.05, "Dot", "OBMENO_LinesYellow", System.Drawing.Color.Yellow.ToArgb(), m_clLineSymbols, "DOT", ""));
                                                    break;

                                                case 9:
                                                    m_clLineSymbols.Entries.Add(Symb.Name, new PaL.CL_obmenoLineSymbol("SolidLightGreen", 0.05, "Dot", "OBMENO_LinesLightGreen", System.Drawing.Color.FromArgb(0, 255, 128).ToArgb(), m_clLineSymbols, "DOT", ""));
                                                    break;
                                            }
                                        }
                                        // Counts every symbol, including skipped ones, so the
                                        // positions match the order of the Dot row.
                                        Counter ++;
                                }
                                break;
                                #endregion
                        }
                }
            }
        }

        /// <summary>
        /// Der Visible wurde geändert
        /// </summary>
        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // NewValue holds the new IsVisible state; when the control is hidden nothing is done.
            if ((bool)e.NewValue)
            {
                // Neu durchsuchen
                SetChronikButtonsImages(DefLineChronikSymbols());

                // Closes every row and clears all highlights before the default row opens, so no
                // earlier selection is carried over.
                AllRowToZeroAndDeSelect();
                // Reuses the left-panel handler with the Last button as sender; the handler reads
                // only the sender's Name, so empty event args are enough.
                button_Select_Click(button_Line_Last, EventArgs.Empty);
            }
        }

        #endregion
    }
}
