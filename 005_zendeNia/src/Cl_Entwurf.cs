/*
 * Holds four file paths for one design together with the Name inherited from Cl_Object_Base, which
 * Cl_Entwurfs_Container and the workspace builders match against.
 */
using obmeno.Util;


namespace zendeNia
{
    public class Cl_Entwurf : Cl_Object_Base
    {
        private string m_filename_dxf;
        private string m_filename_ist_dgm;
        private string m_filename_soll_dgm;
        private string m_filename_absteckpunkte;


        /// <summary>
        /// The parameterless form leaves all four paths null; every other constructor sets each
        /// path it does not receive to an empty string.
        /// </summary>
        public Cl_Entwurf() { }
        public Cl_Entwurf(string name)
            : base(name)
        {
            Name = name;
            FilenameDxf = "";
            FilenameIstDgm = "";
            FilenameSollDgm = "";
            FilenameAbsteckpunkte = "";
        }

        /// <summary>
        /// Omits FilenameAbsteckpunkte, which becomes an empty string.
        /// </summary>
        public Cl_Entwurf(string name, string pathDxf, string pathIstDgm, string pathSollDgm)
            : base(name)
        {
            Name = name;
            FilenameDxf = pathDxf;
            FilenameIstDgm = pathIstDgm;
            FilenameSollDgm = pathSollDgm;
            FilenameAbsteckpunkte = "";
        }

        /// <summary>
        /// Sets all four paths from the arguments, which may themselves be null.
        /// </summary>
        public Cl_Entwurf(string name, string pathDxf, string pathIstDgm, string pathSollDgm, string pathToAbsteckpunkte )
            : base(name)
        {
            Name = name;
            FilenameDxf = pathDxf;
            FilenameIstDgm = pathIstDgm;
            FilenameSollDgm = pathSollDgm;
            FilenameAbsteckpunkte = pathToAbsteckpunkte;
        }

        public string FilenameDxf
        {
            get { return m_filename_dxf; }
            set { m_filename_dxf = value; }
        }
        public string FilenameIstDgm
        {
            get { return m_filename_ist_dgm; }
            set { m_filename_ist_dgm = value; }
        }
        public string FilenameSollDgm
        {
            get { return m_filename_soll_dgm; }
            set { m_filename_soll_dgm = value; }
        }

        public string FilenameAbsteckpunkte
        {
            get { return m_filename_absteckpunkte; }
            set { m_filename_absteckpunkte = value; }
        }
    }
}
