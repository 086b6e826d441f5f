/*
 * Signal row of an icon button and two labels, built only by the designer layout.
 */
using System.Windows.Forms;

namespace jaltaVan
{
    public partial class AlarmControl : UserControl
    {
        public AlarmControl()
        {
            InitializeComponent();
        }
    }
}
