/*
 * Holds the data for a message category: an id, a notation, a message code suffix and a
 * translation id. Its public get/set properties and parameterless constructor let XmlSerializer
 * read and write it.
 */
#region Usings

using System.Xml.Serialization;
using OBMENO_LanguageManager;

#endregion

namespace EvviVel
{
    public class ObmenoMessageCategory
    {
        private int id;
        private string notation;
        private string messageCodeSuffix;
        private int translationsId;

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

        public string MessageCodeSuffix
        {
            get { return messageCodeSuffix; }
            set { messageCodeSuffix = value; }
        }

        public int TranslationsId
        {
            get { return translationsId; }
            set { translationsId = value; }
        }

        public ObmenoMessageCategory()
        {
        }
    }
}
