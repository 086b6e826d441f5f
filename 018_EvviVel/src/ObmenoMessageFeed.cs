/*
 * An inline form of the message box: a user control that shows an ObmenoMessage inside a Panel
 * taken from the message's display target instead of opening a window. The constructor fills the
 * texts, buttons and colour the same way the box does. Show adds the control to the panel and runs
 * the disappearance conditions. A button click removes the control from the panel, clears the
 * message through EvviVel.ClearMessage and runs that button's action.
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
    /// Interaction logic for ObmenoMessageFeed.xaml
    /// </summary>
    public partial class ObmenoMessageFeed : UserControl
    {
        public int ButtonClickResult { get; private set; }

        private ObmenoMessage Message { get; set; }

        private Panel ParentPanel { get; set; }

        public ObmenoMessageFeed()
        {
            InitializeComponent();
        }

        public ObmenoMessageFeed(ObmenoMessage message)
        {
            InitializeComponent();

            Message = message;
            // With a null ParentElement, ParentPanel stays null and Show cannot add the control. A
            // non-null element must be a Panel, or the cast throws.
            if (Message.MessageDisplay.ParentElement != null)
            {
                ParentPanel = (Panel)Message.MessageDisplay.ParentElement;
            }

            // Message Type
            ObmenoLanguageManager.SetText(LblMessageType, new ObmenoRepresentationText(Message.MessageType.TranslationsId));

            // Text Short
            ObmenoLanguageManager.SetText(LblTextShort,
                                       new ObmenoRepresentationText(
                                           new ObmenoRepresentationText(Message.TranslationsId_TextShort),
                                           Message.MessageParameter.ParametersTextShort));

            // Text Long
            ObmenoLanguageManager.SetText(LblTextLong,
                                       new ObmenoRepresentationText(
                                           new ObmenoRepresentationText(Message.TranslationsId_TextLong),
                                           Message.MessageParameter.ParametersTextLong));
            
            // Add Buttons
            var counter = 0;
            foreach (var item in Message.Buttons)
            {


                var tempButton = item.ConvertToObmenoButton();
                // Buttons step 10 per position here, half the box's spacing, so the third button
                // (counter 2) gets a left margin of 20.
                tempButton.Margin = new Thickness(counter * 10, 0, 0, 0);
                tempButton.Id = counter;
                tempButton.BtnButton.Click += (sender, e) => ButtonClick(sender, e, tempButton.ButtonClickAction);
                StpButtons.Children.Add(tempButton);
                

                counter++;
            }

            // Choose color
            switch (Message.MessageType.Id)
            {
                // Only the type label is coloured, using the same ids and colours as the message
                // box.
                case 3:
                    LblMessageType.Foreground = Brushes.Red;
                    break;
                case 7:
                    LblMessageType.Foreground = Brushes.DarkOrange;
                    break;
                case 8:
                    LblMessageType.Foreground = Brushes.DarkGreen;
                    break;
                default:
                    LblMessageType.Foreground = Brushes.Black;
                    break;
            }
        }

        public void Show()
        {
            ParentPanel.Children.Add(this);
            this.VerticalAlignment = VerticalAlignment.Bottom;
            if (Message.DisappearanceConditions != null)
            {
                Message.DisappearanceConditions();
            }
        }

        private void ButtonClick(object sender, RoutedEventArgs e, Action action)
        {
            // sender is the inner Button, and its parent Grid's parent is the ObmenoButton;
            // changing ObmenoButton.xaml breaks this cast.
            ObmenoButton tempButton = (ObmenoButton)((Grid)((Button)sender).Parent).Parent;
            ButtonClickResult = tempButton.Id;
            // Removing the control from ParentPanel takes it off the screen. The result is
            // recorded first, and the action runs last, after the message has been cleared.
            ParentPanel.Children.Remove(this);
            EvviVel.ClearMessage(Message);
            action();
        }
    }
}
