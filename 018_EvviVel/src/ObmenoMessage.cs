/*
 * Describes one message to show the user: its identity and code, type and category, translation
 * ids for a short and a long text, and the buttons it offers. The members marked XmlIgnore
 * (display target, priority, text parameters and disappearance conditions) exist only at run time,
 * so an XML round trip keeps just the descriptive part. The message box and feed read these values
 * to build their UI and to run each button's action and the disappearance conditions.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using OBMENO_LanguageManager;

#endregion

namespace EvviVel
{
    public class ObmenoMessage
    {
        /// <summary>
        /// Initialised here, so Buttons is an empty list rather than null on a fresh message.
        /// </summary>
        List<ObmenoMessageButton> buttons = new List<ObmenoMessageButton>();
        private int id;
        private string messageCode;
        private ObmenoMessageType messageType;
        private ObmenoMessageCategory messageCategory;
        private int translationsId_TextShort;
        private int translationsId_TextLong;

        private IObmenoMessageDisplay messageDisplay;
        private int priority;
        ObmenoMessageParameter messageParameter = new ObmenoMessageParameter();
        private Action disappearanceConditions;

        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        public string MessageCode
        {
            get { return messageCode; }
            set { messageCode = value; }
        }

        public ObmenoMessageType MessageType
        {
            get { return messageType; }
            set { messageType = value; }
        }

        public ObmenoMessageCategory MessageCategory
        {
            get { return messageCategory; }
            set { messageCategory = value; }
        }

        public int TranslationsId_TextShort
        {
            get { return translationsId_TextShort; }
            set { translationsId_TextShort = value; }
        }

        public int TranslationsId_TextLong
        {
            get { return translationsId_TextLong; }
            set { translationsId_TextLong = value; }
        }

        public List<ObmenoMessageButton> Buttons
        {
            get { return buttons; }
            set { buttons = value; }
        }

        [XmlIgnore]
        public IObmenoMessageDisplay MessageDisplay
        {
            get { return messageDisplay; }
            set { messageDisplay = value; }
        }

        [XmlIgnore]
        public int Priority
        {
            get { return priority; }
            set { priority = value; }
        }

        [XmlIgnore]
        public ObmenoMessageParameter MessageParameter
        {
            get { return messageParameter; }
            set { messageParameter = value; }
        }

        [XmlIgnore]
        public Action DisappearanceConditions
        {
            get { return disappearanceConditions; }
            // The setter is private, so outside code sets this through SetDisappearanceCondition.
            private set { disappearanceConditions = value; }
        }

        public ObmenoMessage()
        {
        }

        /// <summary>
        /// This is a shallow copy: the new message holds the same Buttons list and the same
        /// delegates, so editing a button through one message changes it in the other too.
        /// </summary>
        public ObmenoMessage(ObmenoMessage message)
        {
            Id = message.Id;
            MessageCode = message.MessageCode;
            MessageType = message.MessageType;
            MessageCategory = message.MessageCategory;
            TranslationsId_TextShort = message.TranslationsId_TextShort;
            TranslationsId_TextLong = message.TranslationsId_TextLong;
            Buttons = message.Buttons;
            MessageDisplay = message.MessageDisplay;
            Priority = message.Priority;
            MessageParameter = message.MessageParameter;
            DisappearanceConditions = message.DisappearanceConditions;
        }

        public string AsString()
        {
            var output = string.Empty;

            return output;
        }

        /// <summary>
        /// buttonId is a position in Buttons, not ObmenoMessageButton.Id, and it matches the Id the
        /// box and feed give each ObmenoButton. A position outside 0..Count-1 changes nothing. For
        /// example, buttonId 1 on a three-button message sets the second button's action.
        /// </summary>
        public void SetButtonClickAction(int buttonId, Action buttonClickAction)
        {
            for (int i = 0; i < Buttons.Count; i++)
            {
                if (i == buttonId)
                {
                    Buttons[i].ButtonClickAction = buttonClickAction;

                    return;
                }
            }
        }

        /// <summary>
        /// The action is run by ObmenoMessageBox.ShowWindow (non-modal only) and by
        /// ObmenoMessageFeed.Show, right after the message appears.
        /// </summary>
        public void SetDisappearanceCondition(Action disappearanceConditions)
        {
            DisappearanceConditions = disappearanceConditions;
        }
    }
}
