/*
 * Names a construction site with two file paths and an optional container of its designs; the
 * workspace builders take the Entwurf from this container.
 */
using System.Xml.Serialization;

using obmeno;
using obmeno.Util;


namespace zendeNia
{
    public class Cl_Baustelle : Cl_Object_Base
    {
        private string m_filename_loc;
        private string m_filename_points;

        /// <summary>
        /// Stays null until assigned; the workspace lookups leave the Entwurf unresolved while it
        /// is null.
        /// </summary>
        private Cl_Entwurfs_Container m_clEntwurfsContainer = null;


        /// <summary>
        /// The parameterless constructor leaves both file names null, while the named constructors
        /// set any missing path to an empty string.
        /// </summary>
        public Cl_Baustelle() { }
        public Cl_Baustelle(string name)
            : base(name)
        {
            Name = name;
            FilenameLoc = "";
            FilenamePoints = "";
        }

        public Cl_Baustelle(string name, string pathLoc, string pathPoints)
            : base(name)
        {
            Name = name;
            FilenameLoc = pathLoc;
            FilenamePoints = pathPoints;
        }

        public string FilenameLoc
        {
            get { return m_filename_loc; }
            set { m_filename_loc = value; }
        }
        public string FilenamePoints
        {
            get { return m_filename_points; }
            set { m_filename_points = value; }
        }
        public Cl_Entwurfs_Container EntwurfsContainer
        {
            get { return m_clEntwurfsContainer; }
            set { m_clEntwurfsContainer = value; }
        }
    }// END class
}// END namespace
