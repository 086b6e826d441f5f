/*
 * A window that shows one ObmenoMessage. The constructor fills the type label and the short and
 * long texts through the language manager, builds one ObmenoButton per message button, and picks
 * an owner and a colour; ShowWindow then displays it. A click records the button's position in
 * ButtonClickResult, closes the window, passes the message to EvviVel.ClearMessage and then runs
 * that button's action.
 */
#region Usings

using System;
using System.Xml.Serialization;
using OBMENO_LanguageManager;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

#endregion

namespace EvviVel
{
    /// <summary>
    /// Interaction logic for ObmenoMessageBox.xaml
    /// </summary>
    public partial class ObmenoMessageBox : Window
    {
        /// <summary>
        /// Holds the position of the clicked button in Message.Buttons, and stays 0 if the window
        /// closes without a click.
        /// </summary>
        public int ButtonClickResult { get; private set; }

        private ObmenoMessage Message { get; set; }

        public ObmenoMessageBox()
        {
            InitializeComponent();
        }

        public ObmenoMessageBox(ObmenoMessage message)
        {
            InitializeComponent();

            // The message's MessageDisplay must be set, because its ParentElement is read further
            // down.
            Message = message;
            // Message Type
            ObmenoLanguageManager.SetText(LblMessageType, new ObmenoRepresentationText(Message.MessageType.TranslationsId));

            // Text Short
            ObmenoLanguageManager.SetText(LblTextShort,
                                       new ObmenoRepresentationText(
                                           new ObmenoRepresentationText(Message.TranslationsId_TextShort),
                                           Message.MessageParameter.ParametersTextShort));

            // Text Long
            ObmenoLanguageManager.SetText(TxtTextLong,
                                       new ObmenoRepresentationText(
                                           new ObmenoRepresentationText(Message.TranslationsId_TextLong),
                                           Message.MessageParameter.ParametersTextLong));

            // Add Buttons
            var counter = 0;
            foreach (var item in Message.Buttons)
            {
                var tempButton = item.ConvertToObmenoButton();
                // Each button gets a left margin of 20 per position in the stack panel, so the
                // third button (counter 2) gets 40.
                tempButton.Margin = new Thickness(counter*20,0,0,0);
                tempButton.Id = counter;
                // The lambda captures this iteration's tempButton, so each click runs its own
                // button's action.
                tempButton.BtnButton.Click += (sender, e) => ButtonClick(sender, tempButton.ButtonClickAction);
                StpButtons.Children.Add(tempButton);

                counter++;
            }

            // Choose parent window
            if (Message.MessageDisplay.ParentElement != null)
            {
                // A non-null ParentElement has to be a Window here, or the cast throws.
                Window parentWindow = (Window) Message.MessageDisplay.ParentElement;
                if (parentWindow.IsLoaded)
                {
                    // Owner is set only for a loaded window, because WPF refuses an owner that has
                    // not been shown; in every other case the box centres on the screen.
                    Owner = (Window) Message.MessageDisplay.ParentElement;
                    WindowStartupLocation = WindowStartupLocation.CenterOwner;
                }
                else
                {
                    WindowStartupLocation = WindowStartupLocation.CenterScreen;
                }
            }
            else
            {
                WindowStartupLocation = WindowStartupLocation.CenterScreen;
            }

            #region Choose Color

            // Choose color
            switch (Message.MessageType.Id)
            {
                // Type ids 3, 7 and 8 get red, dark orange and dark green for both the border and
                // the type label, and any other id uses black.
                case 3:
                    BdrBox.BorderBrush = Brushes.Red;
                    LblMessageType.Foreground = Brushes.Red;
                    break;
                case 7:
                    BdrBox.BorderBrush = Brushes.DarkOrange;
                    LblMessageType.Foreground = Brushes.DarkOrange;
                    break;
                case 8:
                    BdrBox.BorderBrush = Brushes.DarkGreen;
                    LblMessageType.Foreground = Brushes.DarkGreen;
                    break;
                default:
                    BdrBox.BorderBrush = Brushes.Black;
                    LblMessageType.Foreground = Brushes.Black;
                    break;
            }

            #endregion
        }

        public void ShowWindow(ObmenoMessageBoxShowType showType = ObmenoMessageBoxShowType.Show)
        {
            if (showType == ObmenoMessageBoxShowType.Show)
            {
                Show();

                // Disappearance conditions run only after a non-modal Show. ShowDialog blocks
                // until the box closes and skips them.
                if (Message.DisappearanceConditions != null)
                {
                    Message.DisappearanceConditions();
                }
            }
            else
            {
                ShowDialog();
            }
        }

        private void ButtonClick(object sender, Action action)
        {
            // sender is the inner Button, and its parent Grid's parent is the ObmenoButton;
            // changing ObmenoButton.xaml breaks this cast.
            ObmenoButton tempButton = (ObmenoButton) ((Grid)((Button) sender).Parent).Parent;
            // The result is stored before Close, so a caller returning from ShowDialog can read
            // it. The action runs last, after the message has been cleared.
            ButtonClickResult = tempButton.Id;
            Close();
            EvviVel.ClearMessage(Message);
            action();
        }
    }
}
