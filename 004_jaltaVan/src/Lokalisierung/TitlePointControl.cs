/*
 * Header row of fixed column captions; it only runs the designer layout.
 */
using System.Windows.Forms;

namespace Lokalisierung
{
    public partial class TitlePointControl : UserControl
    {
        public TitlePointControl()
        {
            InitializeComponent();
        }
    }
}
