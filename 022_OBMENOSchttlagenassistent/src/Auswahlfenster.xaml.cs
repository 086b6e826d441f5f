/*
 * Runs a modal picker that lists either compressor entries or the plates that fit one compressor
 * type, and hands the picked object back to the caller. The caller fills the list through one of
 * the two AuswahlfensterLoad overloads, shows the window, and after a true dialog result reads
 * Auswahl_Verdichter or Auswahl_Platte. Each ListBoxItem keeps its source object in Tag, and the
 * selection handler casts that Tag according to m_FensterArt, so the mode given to the loader must
 * match the objects it put into the list.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace obmeno.Schüttlagenassistent
{
    /// <summary>
    /// Interaction logic for Auswahlfenster.xaml
    /// </summary>
    public partial class Auswahlfenster : Window
    {
        public Auswahlfenster()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Adds one entry per compressor in list order and stores the mode; passing Platte here
        /// would make the cast to CL_Platten throw on the first selection.
        /// </summary>
        internal void AuswahlfensterLoad(string Auswahltext, List<CL_Verdichter> List, AuswahlArt FensterArt)
        {
            //Setze die Überschrift.
            lbl_Kopf.Content = "OBMENO-Schüttlagenassistent - " + Auswahltext;
            m_FensterArt = FensterArt;

            // Befülle die ListBox.
            LiB_1.Items.Clear();
            foreach (CL_Verdichter item in List)
            {
                ListBoxItem ListItem = new ListBoxItem();
                // Typ is an eAV_Typ value, so the list shows the enum member's name.
                ListItem.Content = item.Typ;
                ListItem.Tag = item;
                LiB_1.Items.Add(ListItem);
            }
        }

        private List<string> m_List = new List<string>();

        private string m_SelectedItem = string.Empty;
        private CL_Verdichter m_AuswahlVerdichter = null;
        private CL_Platten m_AuswahlPlatte = null;
        private string m_StandartPlatte = string.Empty;

        private AuswahlArt m_FensterArt = AuswahlArt.None;
        public enum AuswahlArt
        {
            None = 0,
            Verdichter = 1,
            Platte = 2
        }

        /// <summary>
        /// Lade das Auswahlfenster mit Info aus dem Verdichter.
        /// </summary>
        /// <param name="Auswahltext"></param>
        /// <param name="Verdichter"></param>
        /// <param name="List"></param>
        /// <param name="FensterArt"></param>
        public void AuswahlfensterLoad(string Auswahltext, CL_Verdichter Verdichter, List<CL_Platten> List, AuswahlArt FensterArt)
        {
            //Setze die Überschrift.
            lbl_Kopf.Content = "OBMENO-Schüttlagenassistent - " + Auswahltext;
            m_FensterArt = FensterArt;
            // Kept so that Auswahl_Verdichter still returns this compressor after a plate is
            // picked; a null compressor fails at the switch below.
            m_AuswahlVerdichter = Verdichter;
            
            // Befülle die ListBox.
            LiB_1.Items.Clear();

            // Befülle die List Box je nach Verdichtertyp.
            switch (m_AuswahlVerdichter.Typ)
            {
                case CL_Verdichter.eAV_Typ.OBMENO_V6_WA:       // V6
                    Set_V6_WA(List);
                    break;

                case CL_Verdichter.eAV_Typ.OBMENO_V8_WA:       // V8
                    Set_V8_WA(List);
                    break;

                case CL_Verdichter.eAV_Typ.OBMENO_V10_WA:      // V10
                    Set_V10_WA(List);
                    break;

                // Any other type, e.g. OBMENO_V8, leaves the list empty, so no selection can
                // happen and the handler never enables OK.
                default:
                    break;
            }
        }

        /// <summary>
        /// Adds only plates with V6 set, seven of the ten default plates; the V8 and V10 variants
        /// differ only in the flag they test.
        /// </summary>
        private void Set_V6_WA(List<CL_Platten> List)
        {
            foreach (CL_Platten item in List)
            {
                if (item.V6)
                {
                    ListBoxItem ListItem = new ListBoxItem();
                    ListItem.Content = item.Typ;
                    ListItem.Tag = item;
                    LiB_1.Items.Add(ListItem);                    
                }
            }
        }

        private void Set_V8_WA(List<CL_Platten> List)
        {
            foreach (CL_Platten item in List)
            {
                if (item.V8)
                {
                    ListBoxItem ListItem = new ListBoxItem();
                    ListItem.Content = item.Typ;
                    ListItem.Tag = item;
                    LiB_1.Items.Add(ListItem);
                }
            }
        }

        private void Set_V10_WA(List<CL_Platten> List)
        {
            foreach (CL_Platten item in List)
            {
                if (item.V10)
                {
                    ListBoxItem ListItem = new ListBoxItem();
                    ListItem.Content = item.Typ;
                    ListItem.Tag = item;
                    LiB_1.Items.Add(ListItem);                  
                }
            }
        }

        private void picOBMENO_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            Close();
        }

        private void lbl_Kopf_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // WPF allows DragMove only while the left button is down, which this event guarantees.
            DragMove();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Laden des Templates des OBMENO-Fensters.
            Uri uri = new Uri("pack://application:,,,/OBMENO-WPF;component/Resources/Template_OBMENO-Pilot-PAD.xaml", UriKind.RelativeOrAbsolute);
            // The template is merged after InitializeComponent, so its styles apply once the
            // window is loaded. The pack URI needs the OBMENO-WPF assembly to be loadable.
            this.Resources.MergedDictionaries.Add(new ResourceDictionary() { Source = uri });
        }

        private void btn_OK_Click(object sender, RoutedEventArgs e)
        {
            // Closes a window opened with ShowDialog and makes that call return true; WPF throws
            // if the window was opened with Show.
            DialogResult = true;
        }

        private void btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        private void LiB_1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Clearing the items on a reload removes the selection and raises this event with
            // nothing selected.
            if (LiB_1.SelectedItem == null)
                return;

            switch (m_FensterArt)
            {
                case AuswahlArt.None:
                    return;

                case AuswahlArt.Verdichter:
                    // The cast throws if the mode and the loaded objects disagree.
                    m_AuswahlVerdichter = (CL_Verdichter)((ListBoxItem)LiB_1.SelectedItem).Tag;
                    break;

                case AuswahlArt.Platte:
                    m_AuswahlPlatte = (CL_Platten)((ListBoxItem)LiB_1.SelectedItem).Tag;
                    break;
            }

            // The only code here that enables OK, so confirming needs a pick in a known mode.
            btn_OK.IsEnabled = true; 
        }


        public CL_Verdichter Auswahl_Verdichter
        {
            get
            {
                return m_AuswahlVerdichter;
            }
        }

        /// <summary>
        /// A plate picked before Cancel is still returned, so only the dialog result tells whether
        /// it was confirmed.
        /// </summary>
        public CL_Platten Auswahl_Platte
        {
            get
            {
                return m_AuswahlPlatte;
            }
        }

    }
}
