using System;

namespace GalvoNix
{
    public class CL_Stab
    {
        #region Properties
        /// <summary>
        /// Create-Date
        /// </summary>
        public DateTime Created { get; set; }

        /// <summary>
        /// Change-Date
        /// </summary>
        public DateTime Changed { get; set; }

        /// <summary>
        /// Name of Stab - (This name is the same as the directory name.)
        /// </summary>
        public string Name { get; set; }

        //----------------------------------------------

        /// <summary>
        /// The Path of the Stab.
        /// </summary>
        public string Path { get; set; }

        /// <summary>
        /// Height of rodded antenna
        /// </summary>
        public double Hoehe { get; set; }

        #endregion

        /// <summary>
        /// Path defaults to the rod root; Hoehe 0.0 means no rod height has been entered yet.
        /// </summary>
        public CL_Stab()
        {
            Name = string.Empty;
            Path = DefaultPath;
            Hoehe = 0.0;
            Created = DateTime.Now;
        }

        public CL_Stab(string name)
        {
            Name = name;
            Path = System.IO.Path.Combine(DefaultPath, name);
            Hoehe = 0.0;
            Created = DateTime.Now;
        }

        /// <summary>
        /// Path is not copied, so a clone keeps the default rod root whatever the source held; Copy
        /// likewise leaves Path alone.
        /// </summary>
        public CL_Stab Clone()
        {
            CL_Stab clStab = new CL_Stab();

            clStab.Name = Name;
            clStab.Hoehe = Hoehe;
            clStab.Created = Created;

            return clStab;
        }

        /// <summary>
        /// Kopiert die Eigenschaften in dieses Objekt.
        /// </summary>
        public void Copy(CL_Stab clFromStab)
        {
            Name = clFromStab.Name;
            Hoehe = clFromStab.Hoehe;
            Created = clFromStab.Created;
        }

        /// <summary>
        /// Alles löschen.
        /// </summary>
        public void Clear()
        {
            Name = string.Empty;
            Path = DefaultPath;
            Hoehe = 0.0;
            Created = DateTime.Now;
        }

        internal string DefaultPath
        {
            get
            {
                return "C:\\obmeno-pilot-data\\current\\Maschine\\Rover\\Stab";
            }
        }
    }
}
