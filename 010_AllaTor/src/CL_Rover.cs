using System;

namespace GalvoNix
{
    public class CL_Rover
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
        /// Name of Rover - (This name is the same as the directory name.)
        /// </summary>
        public string Name { get; set; }

        //----------------------------------------------

        /// <summary>
        /// The Path of the Rover.
        /// </summary>
        public string Path { get; set; }

        /// <summary>
        /// Antenna phase centre offset
        /// </summary>
        public double APC { get; set; }

        /// <summary>
        /// If true, Rover-Box is a simulator-type.
        /// </summary>
        public Boolean IsSimulator { get; set; }

        /// <summary>
        /// Connection Data
        /// </summary>
        public Cl_Connection Connection { get; set; }
        #endregion

        /// <summary>
        /// Unlike site and trade, the default Path is the rover root itself, not a subfolder named
        /// after the rover.
        /// </summary>
        public CL_Rover()
        {
            Name = string.Empty;
            Path = DefaultPath;
            APC = 0.0;
            Connection = new Cl_Connection();
            IsSimulator = false;
            Created = DateTime.Now;
        }

        public CL_Rover(string name)
        {
            Name = name;
            Path = System.IO.Path.Combine(DefaultPath, name);
            APC = 0.0;
            IsSimulator = false;
            Connection = new Cl_Connection();
            Created = DateTime.Now;
        }

        /// <summary>
        /// Connection is shared by reference, so changing the clone's connection data also changes
        /// the original; the same holds for Copy.
        /// </summary>
        public CL_Rover Clone()
        {
            CL_Rover clRover = new CL_Rover();

            clRover.Name = Name;
            clRover.Path = Path;
            clRover.APC = APC;
            clRover.Connection = Connection;
            clRover.IsSimulator = IsSimulator;
            clRover.Created = Created;

            return clRover;
        }

        /// <summary>
        /// Kopiert die Eigenschaften in dieses Objekt.
        /// </summary>
        public void Copy(CL_Rover clFromRover)
        {
            Name = clFromRover.Name;
            Path = clFromRover.Path;
            APC = clFromRover.APC;
            Connection = clFromRover.Connection;
            IsSimulator = clFromRover.IsSimulator;
            Created = clFromRover.Created;
        }

        /// <summary>
        /// Alles löschen.
        /// </summary>
        public void Clear()
        {
            // Connection is reset in place, which also affects every clone or copy sharing it, and
            // throws if Connection was set to null.
            Name = string.Empty;
            Path = DefaultPath;
            APC = 0.0;
            Connection.Clear();
            IsSimulator = false;
            Created = DateTime.Now;
        }

        internal string DefaultPath
        {
            get
            {
                return "C:\\obmeno-pilot-data\\current\\Maschine\\Rover\\";
            }
        }

        /// <summary>
        /// Matches the baudrate preset in Cl_Connection.
        /// </summary>
        internal int DefaultBaudRate
        {
            get
            {
                return 19200;
            }
        }
    }
}
