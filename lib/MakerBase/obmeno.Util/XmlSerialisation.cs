/*
 * Saves and loads objects as XML files with XmlSerializer. Wrappers add logging, a flag for
 * unreadable files, and paths built from appSettings keys. SerializableDictionary implements
 * IXmlSerializable, because XmlSerializer cannot write dictionaries by itself; a sorted dictionary
 * therefore round-trips as item/key/value elements. QuickList hands sorting to List.Sort.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace obmeno.Util
{
    /// <summary>XML file round-trip of T through XmlSerializer.</summary>
    public static class Cl_XmlSerDeser<T>
    {
        /// <summary>Reads T from file; throws when the file is missing or not a valid T.</summary>
        public static T DeserializeXMLFile(string fileName)
        {
            // FileMode.Open throws when the file is missing, and FileShare.Read still lets other
            // readers open it meanwhile.
            using (var stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
        }

        /// <summary>As above; doNotSave becomes true when the file could not be read (defaults must not overwrite it), else false.</summary>
        public static T DeserializeXMLFile(string fileName, ref bool doNotSave)
        {
            try
            {
                T result = DeserializeXMLFile(fileName);
                doNotSave = false;
                return result;
            }
            catch (Exception ex)
            {
                // The flag is set before rethrowing, so the caller's variable is already true in
                // its own catch; "throw;" keeps the original stack trace.
                doNotSave = true;
                Logger.writeToLogFile("Reading " + fileName + " failed: " + ex.Message);
                throw;
            }
        }

        /// <summary>Writes obj to file (directory created); the file is replaced only after serialising succeeded.</summary>
        public static bool SerializeXmlFile(string fileName, T obj)
        {
            try
            {
                var buffer = new MemoryStream();
                new XmlSerializer(typeof(T)).Serialize(buffer, obj);
                // GetFullPath makes a bare file name resolve against the working directory;
                // otherwise GetDirectoryName would give an empty string that CreateDirectory
                // rejects.
                string dir = Path.GetDirectoryName(Path.GetFullPath(fileName));
                Directory.CreateDirectory(dir);
                // Any failure here or in serialising is logged and returns false rather than
                // throwing.
                File.WriteAllBytes(fileName, buffer.ToArray());
                return true;
            }
            catch (Exception ex)
            {
                Logger.writeToLogFile("Writing " + fileName + " failed: " + ex.Message);
                return false;
            }
        }

        public static bool SerializeObject(string fileName, T obj) { return SerializeXmlFile(fileName, obj); }

        /// <summary>File from the appSettings keys: &lt;dirKey&gt;[\subdir]\&lt;fileKey&gt;.</summary>
        public static bool SerializeXML(string dirKey, string subdir, string fileKey, T obj)
        {
            // With neither key configured, dirKey "D", subdir "S" and fileKey "a.xml" give the
            // relative path S/a.xml: a missing directory key adds nothing, and a missing file key
            // is used as the file name.
            string dir = ConfigurationManager.AppSettings[dirKey] ?? string.Empty;
            if (!string.IsNullOrWhiteSpace(subdir)) dir = Path.Combine(dir, subdir);
            return SerializeXmlFile(Path.Combine(dir, ConfigurationManager.AppSettings[fileKey] ?? fileKey), obj);
        }
    }

    public static class CL_obmenoSerializeXML<T>
    {
        public static T DeserializeXMLFile(string fileName) { return Cl_XmlSerDeser<T>.DeserializeXMLFile(fileName); }
        public static bool SerializeXmlFile(string fileName, T obj) { return Cl_XmlSerDeser<T>.SerializeXmlFile(fileName, obj); }
    }

    /// <summary>Sorted dictionary that XmlSerializer can write: &lt;item&gt;&lt;key/&gt;&lt;value/&gt;&lt;/item&gt;.</summary>
    [XmlRoot("dictionary")]
    public class SerializableDictionary<TKey, TValue> : SortedDictionary<TKey, TValue>, IXmlSerializable
    {
        /// <summary>
        /// The key and value serializers are built once for each TKey/TValue pair, with root
        /// elements named key and value.
        /// </summary>
        private static readonly XmlSerializer keySer = new XmlSerializer(typeof(TKey), new XmlRootAttribute("key"));
        private static readonly XmlSerializer valueSer = new XmlSerializer(typeof(TValue), new XmlRootAttribute("value"));

        public XmlSchema GetSchema() { return null; }

        public void ReadXml(XmlReader reader)
        {
            // The empty check must come before Read, because an empty <dictionary/> has no end
            // element to consume later.
            bool empty = reader.IsEmptyElement;
            reader.Read();
            if (empty) return;
            // Items are read while the next content is an element; a repeated key overwrites the
            // earlier value through the indexer.
            while (reader.MoveToContent() == XmlNodeType.Element)
            {
                reader.ReadStartElement("item");
                TKey key = (TKey)keySer.Deserialize(reader);
                TValue value = (TValue)valueSer.Deserialize(reader);
                reader.ReadEndElement();
                this[key] = value;
            }
            // This consumes the closing dictionary element so the reader is left after it.
            reader.ReadEndElement();
        }

        public void WriteXml(XmlWriter writer)
        {
            var ns = new XmlSerializerNamespaces();
            // The empty prefix and namespace stop xsi/xsd declarations from being written on every
            // key and value element.
            ns.Add(string.Empty, string.Empty);
            // Items come out ordered by key because the base is a SortedDictionary.
            foreach (var kv in this)
            {
                writer.WriteStartElement("item");
                keySer.Serialize(writer, kv.Key, ns);
                valueSer.Serialize(writer, kv.Value, ns);
                writer.WriteEndElement();
            }
        }
    }

    /// <summary>List with a quicksort by a comparison.</summary>
    public class QuickList<T> : List<T>
    {
        /// <summary>
        /// This is List.Sort, which does not keep the order of equal elements.
        /// </summary>
        public void QSort(Comparison<T> comparison) { Sort(comparison); }
    }
}
