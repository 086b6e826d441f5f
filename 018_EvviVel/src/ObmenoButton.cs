/*
 * A reusable button control. It wraps an inner BtnButton and carries a position Id, a Notation
 * string and an Action that the message box and feed run on click. It also exposes a ContentText
 * dependency property that reports changes through INotifyPropertyChanged.
 */
#region Usings

using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using OBMENO_LanguageManager;

#endregion

namespace EvviVel
{
    /// <summary>
    /// Interaction logic for ObmenoButton.xaml
    /// </summary>
    public partial class ObmenoButton : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Journal = true asks WPF navigation to record this value in journal entries.
        /// </summary>
        public static readonly DependencyProperty ContentTextProperty =
            DependencyProperty.Register("ContentText", typeof(object), typeof(ObmenoButton),
            new FrameworkPropertyMetadata { Journal = true });


        public int Id { get; set; }

        public string Notation { get; set; }

        public Action ButtonClickAction { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;



        public object ContentText
        {
            get
            {
                return (string)GetValue(ContentTextProperty);
            }
            set
            {
                SetValue(ContentTextProperty, value);
                // Only assignments through this CLR setter raise PropertyChanged. The name
                // defaults to null, which bindings read as every property having changed.
                OnPropertyChanged();
            }
        }

        public ObmenoButton()
        {
            InitializeComponent();
            Id = -1;
            Notation = string.Empty;
            // The id stays -1 until a container assigns a position, and the no-op action means
            // callers never get null when they invoke it.
            ButtonClickAction = () => {  };
        }

        protected void OnPropertyChanged(string propertyName = null)
        {
            // The handler is copied to a local first, so it cannot become null between the check
            // and the call.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public void SetText(IObmenoRepresentation representation)
        {

            ObmenoLanguageManager.SetText(BtnButton, representation);
        }
    }
}
