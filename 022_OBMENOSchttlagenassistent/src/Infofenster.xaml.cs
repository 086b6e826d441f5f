/*
 * Shows a window sized to the primary screen and loads the PDF lying beside the running assembly
 * into Web_PDF; the close button and the logo both close it.
 */
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Shapes;

namespace obmeno.Schüttlagenassistent
{
    /// <summary>
    /// Interaction logic for Infofenster.xaml
    /// </summary>
    public partial class Infofenster : Window
    {
        public Infofenster()
        {
            InitializeComponent();

            // The maximum is set with the size, so the window cannot grow past the primary screen.
            this.MaxHeight = SystemParameters.PrimaryScreenHeight;
            this.MaxWidth = SystemParameters.PrimaryScreenWidth;
            this.Height = SystemParameters.PrimaryScreenHeight;
            this.Width = SystemParameters.PrimaryScreenWidth;


            // GetExecutingAssembly is the assembly holding this code, so the PDF is looked up next
            // to that file, not in the working directory.
            string Path = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "OBMENO-Wissen_de.pdf");
            Web_PDF.Navigate(Path);

        }

        private void picOBMENO_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            Close();
        }

        private void lbl_Kopf_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            DragMove();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void btn_Close_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
   }
}
