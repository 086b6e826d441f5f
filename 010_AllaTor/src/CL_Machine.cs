/*
 * Describes a carrier machine whose attributes, dimensions, sensors and connections are written as
 * four XML files into a folder named after the machine. Raupe types use DefaultPathCaterpillar and
 * all other types use DefaultPath. The constructors set Path from this and create the folder, and
 * each serialize method rebuilds Path for Raupe types before it writes. DefComplete reports
 * whether the data this type needs are filled in.
 */
using System.Collections.Generic;
using System.IO;
using aldenor.GEO;
using obmeno.Util;
using System.Xml.Serialization;

namespace AllaTor
{
    public class CL_Machine
    {
        internal string DefaultPath
        {
            get { return "C:\\obmeno-pilot-data\\current\\Maschine\\Bagger"; }
        }

        internal string DefaultPathCaterpillar
        {
            get { return "C:\\obmeno-pilot-data\\current\\Maschine\\Raupe"; }
        }

        public CL_MachineAttributes Attributes { get; set; }

        public CL_MachineDimensions Dimensions { get; set; }

        public CL_Sensors Sensors { get; set; }

        public CL_Connections Connections { get; set; }

        /// <summary>
        /// Left out of the XML, so a machine read from XML needs Path set before writing, unless it
        /// is a Raupe type, whose serialize methods rebuild Path.
        /// </summary>
        [XmlIgnore]
        public string Path { get; set; }

        public string Name { get; set; }

        #region ctors

        /// <summary>
        /// Creates empty parts but sets no Name or Path, and touches no folder.
        /// </summary>
        public CL_Machine()
        {
            Attributes = new CL_MachineAttributes();
            Dimensions = new CL_MachineDimensions();
            Sensors = new CL_Sensors();
            Connections = new CL_Connections();
        }

        /// <param name="name"></param>
        public CL_Machine(string name)
        {
            Name = name;
            Path = System.IO.Path.Combine(DefaultPath, Name);
            if (!System.IO.Directory.Exists(Path))
                System.IO.Directory.CreateDirectory(Path);

            Attributes = new CL_MachineAttributes();
            Attributes.Name = name;
            Dimensions = new CL_MachineDimensions();
            Sensors = new CL_Sensors();
            Connections = new CL_Connections();
        }

        /// <param name="name"></param>
        /// <param name="mt"></param>
        public CL_Machine(string name, MaschinenTyp mt)
        {
            Name = name;
            // Only Raupe goes to DefaultPathCaterpillar here; RaupeSimulator stays under
            // DefaultPath until a serialize method moves Path.
            if (mt == MaschinenTyp.Raupe)
                Path = System.IO.Path.Combine(DefaultPathCaterpillar, Name);
            else
                Path = System.IO.Path.Combine(DefaultPath, Name);

            if (!System.IO.Directory.Exists(Path))
                System.IO.Directory.CreateDirectory(Path);

            Attributes = new CL_MachineAttributes();
            Attributes.Name = name;
            Dimensions = new CL_MachineDimensions();
            Sensors = new CL_Sensors();
            Connections = new CL_Connections();
        }
        #endregion

        public CL_Machine Clone()
        {
            // The name constructor sets Path under DefaultPath and creates that folder whatever
            // the machine type. The four parts are then replaced by the source's own instances, so
            // both machines share them.
            CL_Machine clNew = new CL_Machine(Name);

            clNew.Attributes = Attributes;
            clNew.Dimensions = Dimensions;
            clNew.Sensors = Sensors;
            clNew.Connections = Connections;

            return clNew;
        }

        #region SerializeXML...
        public bool SerializeAttributes()
        {
            CL_MachineAttributes t = Attributes.Clone();

            // For Raupe and RaupeSimulator, Path is rebuilt under DefaultPathCaterpillar,
            // overriding what a constructor set, so all four files of such a machine end up in the
            // same folder.
            if (Attributes.Typ == MaschinenTyp.Raupe || Attributes.Typ == MaschinenTyp.RaupeSimulator)
            {
                Path = System.IO.Path.Combine(DefaultPathCaterpillar, Name);
            }
            if (!System.IO.Directory.Exists(Path))
                System.IO.Directory.CreateDirectory(Path);
            return Cl_XmlSerDeser<CL_MachineAttributes>.SerializeXmlFile(
                System.IO.Path.Combine(Path, "attributes.xml"), t);
        }

        public bool SerializeDimensions()
        {
            CL_MachineDimensions t = Dimensions.Clone();

            if (Attributes.Typ == MaschinenTyp.Raupe || Attributes.Typ == MaschinenTyp.RaupeSimulator)
            {
                Path = System.IO.Path.Combine(DefaultPathCaterpillar, Name);
            }
            if (!System.IO.Directory.Exists(Path))
                System.IO.Directory.CreateDirectory(Path);
            return Cl_XmlSerDeser<CL_MachineDimensions>.SerializeXmlFile(
                System.IO.Path.Combine(Path, "dimensions.xml"), t);
        }


        public bool SerializeSensors()
        {
            if (Attributes.Typ == MaschinenTyp.Raupe || Attributes.Typ == MaschinenTyp.RaupeSimulator)
            {
                Path = System.IO.Path.Combine(DefaultPathCaterpillar, Name);
            }
            if (!System.IO.Directory.Exists(Path))
                System.IO.Directory.CreateDirectory(Path);

            // Before writing, the first LoeffelNeigungssensor and the first Mastsensor that Find
            // returns are removed from the list reached through the clone; any further sensors of
            // those types stay.
            CL_Sensors t = Sensors.Clone();
            // remove special buckettilt sensor used at scraper
            CL_Sensor_Modbus ssM = t.Sensoren.Sensoren_Modbus.Sensoren.Find(o => o.SensorTyp == eSensor.LoeffelNeigungssensor);
            if (ssM != null)
                t.Sensoren.Sensoren_Modbus.Sensoren.Remove(ssM);
            // remove special mast sensor used at wheel loaders
            CL_Sensor_Modbus ssM2 = t.Sensoren.Sensoren_Modbus.Sensoren.Find(o => o.SensorTyp == eSensor.Mastsensor);
            if (ssM2 != null)
                t.Sensoren.Sensoren_Modbus.Sensoren.Remove(ssM2);
            return Cl_XmlSerDeser< CL_Sensors>.SerializeXmlFile(
                System.IO.Path.Combine(Path, "sensors.xml"), t);


        }

        public bool SerializeConnections()
        {
            CL_Connections t = Connections.Clone();

            if (Attributes.Typ == MaschinenTyp.Raupe || Attributes.Typ == MaschinenTyp.RaupeSimulator)
            {
                Path = System.IO.Path.Combine(DefaultPathCaterpillar, Name);
            }
            if (!System.IO.Directory.Exists(Path))
                System.IO.Directory.CreateDirectory(Path);


            return Cl_XmlSerDeser<CL_Connections>.SerializeXmlFile(
                System.IO.Path.Combine(Path, "connections.xml"), t);
        }

        /// <summary>
        /// A type other than None and a non-empty name are required first.
        /// </summary>
        public bool DefComplete()
        {
            if (Attributes.Typ == MaschinenTyp.None || 
                string.IsNullOrEmpty(Attributes.Name))
                return false;

            // The condition is true exactly for RoverSimulator, Rover, RaupeSimulator and Raupe,
            // and these types pass without any dimension check.
            if (!(Attributes.Typ != MaschinenTyp.RoverSimulator
             && Attributes.Typ != MaschinenTyp.Rover
             && Attributes.Typ != MaschinenTyp.RaupeSimulator)
             || Attributes.Typ == MaschinenTyp.Raupe)
                return true;



            // Every other type, Lader included, needs Breite, boom and stick length, and the X and
            // Y of the boom pin and the receiver point to be non-zero; for example, a boom pin at
            // X 0 makes the product 0 and the result false.
            if (Dimensions.Breite *
                Dimensions.DimAusleger.Length *
                Dimensions.DimStiel.Length *
                Dimensions.AuslegerbolzenMitte.X *
                Dimensions.AuslegerbolzenMitte.Y *
                Dimensions.AntennenReceiverPunkt.X *
                Dimensions.AntennenReceiverPunkt.Y == 0)
                return false;

            return true;
        }


        #endregion


    }
}
