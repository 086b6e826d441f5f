/*
 * Saves and loads an object of type T as XML through XmlSerializer, turning failures into return
 * values instead of exceptions. Saving reports success as a bool, while loading falls back to a
 * new T, which the new() constraint guarantees can be built.
 */
using System;
using System.Xml.Serialization;
using System.IO;

namespace Lanrero
{
    public static class Cl_XmlSerDeser<T> where T : new() {  
        
        public static bool SerializeXmlFile(String csFileName,ref T instanceRef)
        {
            if(String.IsNullOrEmpty(csFileName) == true)
            {
                return false;
            }
            bool isFileWritten = false;
            // Declared outside the try so the finally block can close the file even when Serialize
            // throws.
            TextWriter writer = null;
            try
            {
                writer = new StreamWriter(csFileName);
                XmlSerializer serializer = new XmlSerializer(typeof(T));
                serializer.Serialize(writer,instanceRef);
                // Set only after Serialize returns, so any exception leaves the result false.
                isFileWritten = true;
            }
            catch (Exception)
            {
			}
            finally
            {
                if (writer != null)
                    writer.Close();
            }
            return isFileWritten;
        }
        public static T DeserializeXMLFile(string csFileName)
        {
            T result = default(T);
            // A whitespace-only name such as "  " also yields a new T.
            if (csFileName == null || csFileName.Trim().Length == 0)
            {
                result = new T();
                return result;
			}
			
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(T));
                FileStream fileStream = new FileStream(csFileName, FileMode.Open, FileAccess.Read);
                try
                {
                    result = (T)serializer.Deserialize(fileStream);
                    fileStream.Close();
                    return result;
                }
                catch (Exception)
                {
					// Closes the already opened stream; the outer catch handles failures to open
					// it, such as a missing file.
					if(fileStream != null)
					   fileStream.Close();
					result = new T();
					return result;
                }
			}
            catch(Exception)
            {
                result = new T();
                return result;				
            }
		}
	}
}
