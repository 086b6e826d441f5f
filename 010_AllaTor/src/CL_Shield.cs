/*
 * Describes a dozer blade kept in a Schild folder under DefaultPath, and writes its attributes,
 * dimensions and sensors as three XML files into Path. The name constructor builds and creates the
 * folder and fills the parts. The serialize methods write clones of the parts, and DefComplete
 * returns true in every case.
 */
using System.IO;
using obmeno.Util;
using talreLia;
using System.Xml.Serialization;

namespace AllaTor
{
    public class CL_Shield
    {
        internal string DefaultPath
        {
            get { return "C:\\obmeno-pilot-data\\current\\Maschine\\Raupe"; }
        }

        public CL_ShieldAttributes Attributes { get; set; }

        public CL_ShieldDimensions Dimensions { get; set; }

        public CL_ShieldSensors Sensors { get; set; }

        [XmlIgnore]
        public string Path { get; set; }

        public string Name { get; set; }

        #region ctors

        /// <summary>
        /// Leaves Path and all parts null, so the serialize methods need them set first.
        /// </summary>
        public CL_Shield()
        {

        }


        /// <param name="bagger"></param>
        /// <param name="name"></param>
        public CL_Shield(string bagger, string name)
        {
            // The folder is DefaultPath, then bagger, Schild and name; missing parent folders are
            // created too.
            Path = System.IO.Path.Combine(DefaultPath, bagger, "Schild", name);
            if (!System.IO.Directory.Exists(Path))
                System.IO.Directory.CreateDirectory(Path);

            Name = name;
            Attributes = new CL_ShieldAttributes();
            Attributes.Name = name;
            Dimensions = new CL_ShieldDimensions();
            Sensors = new CL_ShieldSensors();
        }

        #endregion //ctors

        /// <summary>
        /// The copy shares the source's three part objects and has no Name or Path.
        /// </summary>
        public CL_Shield Clone()
        {
            CL_Shield clNew = new CL_Shield();

            clNew.Attributes = Attributes;
            clNew.Dimensions = Dimensions;
            clNew.Sensors = Sensors;

            return clNew;
        }

        #region SerializeXML...
        public bool SerializeAttributes()
        {
            CL_ShieldAttributes t = Attributes.Clone();
            return Cl_XmlSerDeser< CL_ShieldAttributes>.SerializeXmlFile(
                System.IO.Path.Combine(Path, "attributes.xml"), t);
        }


        public bool SerializeDimensions()
        {
            // The dimension and sensor clones carry only a default Created and Changed, so those
            // two files hold nothing else.
            CL_ShieldDimensions t = Dimensions.Clone();

            return Cl_XmlSerDeser<CL_ShieldDimensions>.SerializeXmlFile(
                System.IO.Path.Combine(Path, "dimensions.xml"), t);
        }


        public bool SerializeSensors()
        {
            CL_ShieldSensors t = Sensors.Clone();


            return Cl_XmlSerDeser<CL_ShieldSensors>.SerializeXmlFile(
                System.IO.Path.Combine(Path, "sensors.xml"), t);


        }



        public bool DefComplete()
        {

                return true;
        }

        #endregion //SerializeXML


    }
}
