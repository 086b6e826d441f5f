/*
 * A user control holding sixteen alarm controls, which InitializeComponent creates and positions
 * at fixed offsets.
 */
namespace garviLor.Forms_Configuration
{
    public partial class Panel_Signals : System.Windows.Forms.UserControl
    {
        public Panel_Signals()
        {
            InitializeComponent();
        }
    }
}
