/*
 * Keeps a message catalog loaded from an XML file and a priority-ordered queue of pending
 * messages, and opens a queued message for each display target (display type plus parent element)
 * that has nothing in MessagesCurrentShown. Initialize must run first: it creates both lists,
 * loads the catalog and subscribes CloseMessage to CloseMessageEvent. UpdateMessageManager queues
 * a copy of a message and calls ShowMessage, which for each free target records the first queued
 * message for it in MessagesCurrentShown and opens a box or feed. Raising CloseMessageEvent tears
 * the UI down, then ClearMessage drops matching entries from both lists and calls ShowMessage
 * again, so the next queued message for that target appears.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;

namespace EvviVel
{
    public static class EvviVel
    {
        private static readonly String constObmenoMessagesDirectoryPath = @"C:\obmeno-pilot-data\OBMENO-MessageManager\";
        private static readonly String constObmenoMessagesFilename = @"ObmenoMessages.xml";

        /// <summary>
        /// Initialize subscribes CloseMessage here; display code raises it with the message as
        /// sender.
        /// </summary>
        public static EventHandler CloseMessageEvent;

        /// <summary>
        /// Catalog read from the XML file; GetMessageFromMessagesAll searches it by code.
        /// </summary>
        private static ObmenoMessages MessagesAll { get; set; }
        /// <summary>
        /// Pending messages sorted ascending by Priority; InsertMessage keeps this order and
        /// rejects duplicates.
        /// </summary>
        private static List<ObmenoMessage> MessagesCurrent { get; set; }
        /// <summary>
        /// Messages currently opened; a target counts as busy while an entry for it is here.
        /// </summary>
        public static List<ObmenoMessage> MessagesCurrentShown { get; set; }

        /// <summary>
        /// Calling it again subscribes CloseMessage a second time, so each raise would run it
        /// twice.
        /// </summary>
        public static void Initialize()
        {
            MessagesCurrent = new List<ObmenoMessage>{};
            MessagesCurrentShown = new List<ObmenoMessage>{};

            LoadMessagesAll();
            CloseMessageEvent += CloseMessage;
        }

        /// <summary>
        /// Throws ObmenoMessageException when the catalog file is absent, so Initialize fails
        /// without a catalog.
        /// </summary>
        public static void LoadMessagesAll()
        {
            // Reset first, so a failed load leaves an empty catalog rather than the previous one.
            MessagesAll = new ObmenoMessages();

            String XMLpathAndFilename = Path.Combine(constObmenoMessagesDirectoryPath, constObmenoMessagesFilename);
            if (File.Exists(XMLpathAndFilename))
            {
                MessagesAll = ObmenoXmlSerialization.Deserialize<ObmenoMessages>(XMLpathAndFilename);
            }
            else
            {
                throw new ObmenoMessageException();
            }
        }
        
        /// <summary>
        /// Writes the given messages to the catalog path, creating the directory and file if
        /// missing; MessagesAll is only reset to empty, so LoadMessagesAll must run to read them
        /// back.
        /// </summary>
        public static void WriteMessagesAllForTest(ObmenoMessages messages)
        {
            MessagesAll = new ObmenoMessages();

            String xmlPathAndFilename = Path.Combine(constObmenoMessagesDirectoryPath, constObmenoMessagesFilename);

            if (!File.Exists(xmlPathAndFilename))
            {
                if (!Directory.Exists(constObmenoMessagesDirectoryPath))
                {
                    Directory.CreateDirectory(constObmenoMessagesDirectoryPath);
                }
                // File.Create returns an open stream; disposing it releases the file before
                // Serialize opens it.
                File.Create(xmlPathAndFilename).Dispose();
            }

            ObmenoXmlSerialization.Serialize(messages, xmlPathAndFilename);
        }

        /// <summary>
        /// Sets display and priority on the caller's object, then queues it (unless an equal entry
        /// is already queued) and shows whatever targets are free.
        /// </summary>
        public static void UpdateMessageManager(
            ObmenoMessage message,
            IObmenoMessageDisplay messageDisplay,
            int messagePriority = 0)
        {
            message.MessageDisplay = messageDisplay;
            message.Priority = messagePriority;

            InsertMessage(message);
            ShowMessage();
        }

        /// <summary>
        /// The message is not queued; ShowMessage opens it only if no box for this parent window is
        /// shown and the queue holds no box for that window, which would be shown instead.
        /// </summary>
        public static void ShowMessageBox(
            ObmenoMessage message,
            Window parentWindow = null,
            int messagePriority = 0)
        {
            message.MessageDisplay = new ObmenoMessageDisplayTypeBox(parentWindow);
            message.Priority = messagePriority;

            ShowMessage(message);
        }

        public static void ShowMessageFeed(
            ObmenoMessage message,
            Panel parentPanel = null,
            int messagePriority = 0)
        {
            message.MessageDisplay = new ObmenoMessageDisplayTypeFeed(parentPanel);
            message.Priority = messagePriority;

            ShowMessage(message);
        }

        private static void ShowMessage(ObmenoMessage message = null)
        {
            // Distinct targets in queue order, so targets whose messages have lower Priority
            // values are handled first.
            var messageDisplayOptions = new List<IObmenoMessageDisplay>{};
            foreach (var messageTmp in MessagesCurrent)
            {
                if (!messageDisplayOptions.Exists(x =>
                    x.Type == messageTmp.MessageDisplay.Type &&
                    x.ParentElement == messageTmp.MessageDisplay.ParentElement))
                {
                    messageDisplayOptions.Add(messageTmp.MessageDisplay);
                }
            }
            
            // Adds the argument's target only when the queue has none for it.
            if (message != null && !messageDisplayOptions.Exists(x =>
                x.Type == message.MessageDisplay.Type &&
                x.ParentElement == message.MessageDisplay.ParentElement))
            {
                messageDisplayOptions.Add(message.MessageDisplay);
            }

            foreach (var messageDisplay in messageDisplayOptions)
            {
                // A busy target is skipped, keeping the message already shown there.
                if (!MessageDisplayTypeInUse(messageDisplay))
                {
                    // Example: queue [feed for panel P, box for window W]; for the box target this
                    // returns 1, so the box entry is shown. At -1, message keeps the value it
                    // already held, initially the argument.
                    int messagePositionContainingDisplayType = GetPositionOfFirstMessageWithDisplayType(messageDisplay);
                    if (MessagesCurrent.Count > 0 && messagePositionContainingDisplayType >= 0)
                    {
                        message = MessagesCurrent[messagePositionContainingDisplayType];
                    }
                    // Recorded before opening, so while a modal ShowDialog blocks, this target
                    // already counts as busy.
                    MessagesCurrentShown.Add(message);

                    switch (message.MessageDisplay.Type)
                    {
                        case ObmenoMessageDisplayType.MessageBox:
                            var messageBox = new ObmenoMessageBox(message);
                            // Type ids 3 and 7 open a modal dialog that blocks until closed; all
                            // others open modeless.
                            switch (message.MessageType.Id)
                            {
                                case 3:
                                    messageBox.ShowDialog();
                                    break;
                                case 7:
                                    messageBox.ShowDialog();
                                    break;
                                default:
                                    messageBox.ShowWindow(ObmenoMessageBoxShowType.Show);
                                    break;
                            }
                            break;

                        case ObmenoMessageDisplayType.MessageFeed:
                            var messageFeed = new ObmenoMessageFeed(message);
                            messageFeed.Show();
                            break;

                        // Marked as shown but nothing is opened for this kind.
                        case ObmenoMessageDisplayType.MessageText:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Duplicate test for InsertMessage: same code, display type and priority, and a parent
        /// that is equal or null on the probe, so a null parent matches an entry for any parent.
        /// </summary>
        private static bool MessageExists(ObmenoMessage message)
        {
            foreach (var messageTmp in MessagesCurrent)
            {
                if (message.MessageCode == messageTmp.MessageCode &&
                    message.MessageDisplay.Type == messageTmp.MessageDisplay.Type &&
                    (message.MessageDisplay.ParentElement == null ||
                     message.MessageDisplay.ParentElement == messageTmp.MessageDisplay.ParentElement) &&
                    message.Priority == messageTmp.Priority)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// A target is busy when a shown message has the same display type and the same parent
        /// element reference.
        /// </summary>
        private static bool MessageDisplayTypeInUse(IObmenoMessageDisplay messageDisplay)
        {
            foreach (var messageTmp in MessagesCurrentShown)
            {
                if (messageDisplay.Type == messageTmp.MessageDisplay.Type &&
                    messageDisplay.ParentElement == messageTmp.MessageDisplay.ParentElement)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Ignores duplicates, otherwise inserts after every entry whose priority is not greater.
        /// Example: priorities [0, 0, 2], new priority 1 gives position 2, after the equal-or-lower
        /// entries, so equal priorities keep arrival order.
        /// </summary>
        private static void InsertMessage(ObmenoMessage message)
        {
            bool messageExists = MessageExists(message);
            if (!messageExists)
            {
                int insertPosition = 0;

                for (int i = 0; i < MessagesCurrent.Count; i++)
                {
                    var messageTmp = MessagesCurrent[i];
                    if (messageTmp.Priority > message.Priority)
                    {
                        break;
                    }
                    insertPosition += 1;
                }

                // The list stores a new ObmenoMessage built from the argument, not the caller's
                // object itself.
                var messageInsert = new ObmenoMessage(message);
                MessagesCurrent.Insert(insertPosition, messageInsert);
            }
        }

        /// <summary>
        /// Uses the same matching rule as MessageExists on both lists, then calls ShowMessage so a
        /// freed target gets its next queued message.
        /// </summary>
        public static void ClearMessage(ObmenoMessage message)
        {
            for (int i = 0; i < MessagesCurrent.Count; i++)
            {
                var messageTmp = MessagesCurrent[i];
                if (message.MessageCode == messageTmp.MessageCode &&
                    message.MessageDisplay.Type == messageTmp.MessageDisplay.Type &&
                    (message.MessageDisplay.ParentElement == null ||
                     message.MessageDisplay.ParentElement == messageTmp.MessageDisplay.ParentElement) &&
                    message.Priority == messageTmp.Priority)
                {
                    MessagesCurrent.RemoveAt(i);
                }
            }

            for (int i = 0; i < MessagesCurrentShown.Count; i++)
            {
                var messageTmp = MessagesCurrentShown[i];
                if (message.MessageCode == messageTmp.MessageCode &&
                    message.MessageDisplay.Type == messageTmp.MessageDisplay.Type &&
                    (message.MessageDisplay.ParentElement == null ||
                     message.MessageDisplay.ParentElement == messageTmp.MessageDisplay.ParentElement) &&
                    message.Priority == messageTmp.Priority)
                {
                    MessagesCurrentShown.RemoveAt(i);
                }
            }

            ShowMessage();
        }

        /// <summary>
        /// Raised through CloseMessageEvent with the message as sender; the sender must be a
        /// ObmenoMessage whose ParentElement is a Window for boxes or a Panel for feeds, or the
        /// casts throw.
        /// </summary>
        public static void CloseMessage(object sender, EventArgs e)
        {
            // For boxes the parent window itself is closed, and for feeds every child of the panel
            // is removed, not only this message.
            var message = (ObmenoMessage) sender;
            
            switch (message.MessageDisplay.Type)
            {
                case ObmenoMessageDisplayType.MessageBox:
                    var messageBoxParentWindow = (Window) message.MessageDisplay.ParentElement;
                    messageBoxParentWindow.Close();
                    break;

                case ObmenoMessageDisplayType.MessageFeed:
                    var messageFeed = (Panel) message.MessageDisplay.ParentElement;
                    messageFeed.Children.Clear();
                    break;

                case ObmenoMessageDisplayType.MessageText:
                    break;
            }

            // Runs after the UI teardown so the follow-up ShowMessage sees the target as free.
            ClearMessage(message);
        }

        /// <summary>
        /// Linear search returning the first entry with the code, or null when none matches;
        /// MessagesAll must already be loaded, or reading Messages throws.
        /// </summary>
        public static ObmenoMessage GetMessageFromMessagesAll(string messageCode)
        {
            ObmenoMessage foundMessage = null;

            foreach (var message in MessagesAll.Messages)
            {
                if (message.MessageCode == messageCode)
                {
                    foundMessage = message;
                    break;
                }
            }

            return foundMessage;
        }
        
        /// <summary>
        /// Index of the first queued message for the same display type and parent reference, or -1
        /// when there is none.
        /// </summary>
        public static int GetPositionOfFirstMessageWithDisplayType(IObmenoMessageDisplay messageDisplay)
        {
            for (int i = 0; i < MessagesCurrent.Count; i++)
            {
                var messageTmp = MessagesCurrent[i];
                if (messageTmp.MessageDisplay.Type == messageDisplay.Type &&
                    messageTmp.MessageDisplay.ParentElement == messageDisplay.ParentElement)
                {
                    return i;
                }
            }

            return -1;
        }

        #region Test Codes

        /// <summary>
        /// Throw exceptions carrying catalog message codes for manual testing.
        /// </summary>
        public static void ThrowExceptionTestError()
        {
            throw new ObmenoMessageException("ERR_CONN_0000");
        }

        public static void ThrowExceptionTestWarning()
        {
            throw new ObmenoMessageException("WAR_CONN_0000");
        }
        
        public static void ThrowExceptionTestInfo()
        {
            throw new ObmenoMessageException("INF_CONN_0000");
        }

        /// <summary>
        /// English yields the info code; any other language yields the error code.
        /// </summary>
        public static void ThrowExceptionTestMultiple(OBMENO_LanguageManager.Language currentLanguage)
        {
            // ReSharper disable once ConvertIfStatementToSwitchStatement
            if (currentLanguage == OBMENO_LanguageManager.Language.English)
            {
                throw new ObmenoMessageException("INF_CONN_0000");
            }
            throw new ObmenoMessageException("ERR_CONN_0000");
        }
        #endregion
    }
}
