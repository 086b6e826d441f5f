/*
 * Keeps a line together with the XML file it is stored in, and loads it from and saves it to that
 * file through Cl_XmlSerDeser.
 */
using System.IO;

using obmeno.PaL;
using obmeno.Util;


namespace zendeNia
{
    public class IncompleteLine
    {
        /// <summary>
        /// Only the constructors that take a path set this field; after the parameterless
        /// constructor it is null, and Save and Delete have no file to use.
        /// </summary>
        private string path;
        public CL_obmenoLine Line {get;set;}

        public IncompleteLine() { }

        public IncompleteLine(string pathXmlFile)
        {
            path = pathXmlFile;
            try
            {
                // Reads a whole IncompleteLine from the file and keeps only its Line; any
                // exception leaves a new empty CL_obmenoLine instead.
                Line = Cl_XmlSerDeser<IncompleteLine>.DeserializeXMLFile(pathXmlFile).Line;
            }
            catch
            {
                Line = new CL_obmenoLine();
            }
        }

        public IncompleteLine(string pathXmlFile, CL_obmenoLine line)
        {
            path = pathXmlFile;
            Line = line;
        }

        public static bool Exists(string pathXmlFile)
        {
            return File.Exists(pathXmlFile);
        }

        public bool Save()
        {
            return Cl_XmlSerDeser<IncompleteLine>.SerializeXmlFile(path, this);
        }

        /// <summary>
        /// Adds nothing itself; it saves the current state of Line and returns Save's result.
        /// </summary>
        public bool AddPoint()
        {
            return Save();
        }
        public void Delete()
        {
            // Deletes only when the file exists, so calling it again does nothing.
            if (Exists(path))
                File.Delete(path);
        }

    }
}
