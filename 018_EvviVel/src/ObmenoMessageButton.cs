/*
 * Describes one button of a message and turns it into an ObmenoButton control. Its XmlIgnore
 * members, the owning message id and the click action, exist only at run time.
 */
#region Usings

using System;
using System.Xml.Serialization;
using OBMENO_LanguageManager;

#endregion

namespace EvviVel
{
    public class ObmenoMessageButton
    {
        private int id;
        private string notation;
        private int translationsId;
        private int messageId;
        private Action buttonClickAction;

        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        public string Notation
        {
            get { return notation; }
            set { notation = value; }
        }

        public int TranslationsId
        {
            get { return translationsId; }
            set { translationsId = value; }
        }

        [XmlIgnore]
        public int MessageId
        {
            get { return messageId; }
            set { messageId = value; }
        }

        [XmlIgnore]
        public Action ButtonClickAction
        {
            get { return buttonClickAction; }
            set { buttonClickAction = value; }
        }

        public ObmenoMessageButton()
        {
            // This no-op default lets a button loaded from XML, which never gets an action from
            // the data, still be clicked.
            ButtonClickAction = () => { };
        }

        public ObmenoButton ConvertToObmenoButton()
        {
            // Id is not copied here, because the message box and feed give each control its list
            // position instead.
            ObmenoButton tempButton = new ObmenoButton();
            tempButton.ButtonClickAction = ButtonClickAction;
            tempButton.Notation = Notation;
            tempButton.SetText(new ObmenoRepresentationText(TranslationsId));

            return tempButton;
        }
    }
}
