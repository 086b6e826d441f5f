#region Usings

using System.Windows;
using System.Windows.Controls;

#endregion

namespace EvviVel
{
    /// <summary>
    /// Interaction logic for ObmenoButton2.xaml
    /// </summary>
    public partial class ObmenoButton2 : UserControl
    {

        /// <summary>
        /// Bare wrapper around a single Button; unlike ObmenoButton it carries no id, text or
        /// action.
        /// </summary>
        public ObmenoButton2()
        {
            InitializeComponent();
        }
    }
}
