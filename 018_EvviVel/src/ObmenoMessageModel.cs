using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Serialization;

namespace EvviVel
{
    /// <summary>The message catalog (ObmenoMessages.xml).</summary>
    public class ObmenoMessages
    {
        public List<ObmenoMessage> Messages { get; set; } = new List<ObmenoMessage>();
    }

    public class ObmenoMessageType
    {
        public int Id { get; set; }
        public string Notation { get; set; }
        public int TranslationsId { get; set; }
    }

    /// <summary>Values put into the placeholders of the short and long text.</summary>
    public class ObmenoMessageParameter
    {
        public string[] ParametersTextShort { get; set; } = new string[0];
        public string[] ParametersTextLong { get; set; } = new string[0];
    }

    public static class ObmenoXmlSerialization
    {
        public static void Serialize<T>(T obj, string path)
        {
            using (var stream = File.Create(path)) new XmlSerializer(typeof(T)).Serialize(stream, obj);
        }

        public static T Deserialize<T>(string path)
        {
            using (var stream = File.OpenRead(path)) return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
        }
    }

    /// <summary>
    /// Raised with a catalog message code; FullMessage is a copy of that catalog entry, or a bare
    /// message with only the code when the catalog lacks it. EvviVel.Initialize must have run.
    /// </summary>
    public class ObmenoMessageException : Exception
    {
        public ObmenoMessageException() : base("OBMENO message catalog not found") { }

        public ObmenoMessageException(string messageCode) : base(messageCode)
        {
            MessageCode = messageCode;
            ObmenoMessage found = EvviVel.GetMessageFromMessagesAll(messageCode);
            FullMessage = found != null ? new ObmenoMessage(found) : new ObmenoMessage { MessageCode = messageCode, MessageType = new ObmenoMessageType() };
        }

        public string MessageCode { get; private set; }
        public ObmenoMessage FullMessage { get; private set; }
    }

    /// <summary>Show as a box; the parent window (may be null) is the owner and the target.</summary>
    public class ObmenoMessageDisplayTypeBox : IObmenoMessageDisplay
    {
        public ObmenoMessageDisplayTypeBox() { }
        public ObmenoMessageDisplayTypeBox(Window parentWindow) { ParentElement = parentWindow; ParentWindow = parentWindow; }
        public ObmenoMessageDisplayType Type { get { return ObmenoMessageDisplayType.MessageBox; } }
        public UIElement ParentElement { get; set; }
        public Window ParentWindow { get; set; }
    }

    /// <summary>Show as a feed inside the parent panel.</summary>
    public class ObmenoMessageDisplayTypeFeed : IObmenoMessageDisplay
    {
        public ObmenoMessageDisplayTypeFeed(Panel parentPanel) { ParentElement = parentPanel; }
        public ObmenoMessageDisplayType Type { get { return ObmenoMessageDisplayType.MessageFeed; } }
        public UIElement ParentElement { get; set; }
        public Window ParentWindow { get; set; }
    }
}
