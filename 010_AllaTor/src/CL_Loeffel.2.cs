/*
 * Describes a bucket, loading shovel or blade that has its own folder under the machine data tree,
 * and writes its attributes, dimensions and sensors there as three XML files. The constructors
 * build the folder from the carrier name, the attachment name and the machine type, create it if
 * it is missing, and fill the parts. The serialize methods write clones of those parts under Path.
 * DefComplete checks by Attributes.Typ whether the sizes that kind needs are filled in; the
 * loading shovel keeps its sizes in LSdimensions and every other kind in Dimensions.
 */
using System.IO;
using obmeno.Util;
using talreLia;
using System.Xml.Serialization;

namespace AllaTor
{
    public class CL_Löffel
    {
        internal string DefaultPath
        {
            get { return "C:\\obmeno-pilot-data\\current\\Maschine\\Bagger"; }
        }

        internal string DefaultPathCaterpillar
        {
            get { return "C:\\obmeno-pilot-data\\current\\Maschine\\Raupe"; }
        }


        public CL_LoeffelAttributes Attributes { get; set; }

        public CL_LoeffelDimensions Dimensions { get; set; }

        /// <summary>
        ///  a loading shovel is specified by other dimensions
        /// </summary>
        public talreLia.Cl_LoadingShovelDimensions LSdimensions { get; set; }

        public CL_LoeffelSensors Sensors { get; set; }

        /// <summary>
        /// Path is left out of the XML, so an object read from XML must have Path set again before
        /// any serialize method runs.
        /// </summary>
        [XmlIgnore]
        public string Path { get; set; }

        public string Name { get; set; }

        #region ctors

        /// <summary>
        /// Leaves Path and every part null, so Attributes and the dimension part must be set before
        /// DefComplete or a serialize method is called.
        /// </summary>
        public CL_Löffel()
        {

        }


        /// <param name="bagger"></param>
        /// <param name="name"></param>
        public CL_Löffel(string bagger, string name)
        {
            // The folder is DefaultPath, then bagger, Löffel and name; for example bagger B1 and
            // name L1 end in Bagger\B1\Löffel\L1, and CreateDirectory also creates missing parent
            // folders.
            Path = System.IO.Path.Combine(DefaultPath, bagger, "Löffel", name);
            if (!System.IO.Directory.Exists(Path))
                System.IO.Directory.CreateDirectory(Path);

            Name = name;
            Attributes = new CL_LoeffelAttributes();
            Attributes.Name = name;
            Dimensions = new CL_LoeffelDimensions();
            Dimensions.Dimensions = new Cl_BucketDimensions();
            Sensors = new CL_LoeffelSensors();
        }

        /// <param name="bagger"></param>
        /// <param name="name"></param>
        /// <param name="mt"></param>
        public CL_Löffel(string bagger, string name, MaschinenTyp mt)
        {
            // Raupe goes under DefaultPathCaterpillar in a Schild folder, and Lader and
            // LaderSimulator go under DefaultPath in Ladeschaufel; every other type,
            // RaupeSimulator included, ends in Löffel.
            if (mt == MaschinenTyp.Raupe)
                Path = System.IO.Path.Combine(DefaultPathCaterpillar, bagger, "Schild", name);
            else if (mt == MaschinenTyp.Lader
                || mt == MaschinenTyp.LaderSimulator)
                Path = System.IO.Path.Combine(DefaultPath, bagger, "Ladeschaufel", name);
            else
                Path = System.IO.Path.Combine(DefaultPath, bagger, "Löffel", name);
            if (!System.IO.Directory.Exists(Path))
                System.IO.Directory.CreateDirectory(Path);

            Name = name;
            Attributes = new CL_LoeffelAttributes();
            Attributes.Name = name;

            // Only one dimension part is created and the other stays null. SerializeDimensions and
            // DefComplete choose the part by Attributes.Typ, which this constructor leaves at
            // None, so Typ has to be set to match the part that exists.
            if (mt == MaschinenTyp.Lader
                || mt == MaschinenTyp.LaderSimulator)
            {
                LSdimensions = new Cl_LoadingShovelDimensions();
            }
            else
            {
                Dimensions = new CL_LoeffelDimensions();
                Dimensions.Dimensions = new Cl_BucketDimensions();
            }
            Sensors = new CL_LoeffelSensors();
        }




        #endregion //ctors

        /// <summary>
        /// The copy shares the same attribute, dimension and sensor objects with the source, and
        /// its Name and Path stay null.
        /// </summary>
        public CL_Löffel Clone()
        {
            CL_Löffel clNew = new CL_Löffel();

            clNew.Attributes = Attributes;
            clNew.Dimensions = Dimensions;
            clNew.LSdimensions = LSdimensions;
            clNew.Sensors = Sensors;

            return clNew;
        }

        #region SerializeXML...
        public bool SerializeAttributes()
        {
            // The written clone has the time of this call as Created and a default Changed, not
            // the values held on Attributes.
            CL_LoeffelAttributes t = Attributes.Clone();



            return Cl_XmlSerDeser<CL_LoeffelAttributes>.SerializeXmlFile(
                System.IO.Path.Combine(Path, "attributes.xml"), t);
        }


        public bool SerializeDimensions()
        {
            // Both branches write to dimensions.xml, so only the part matching the current Typ is
            // kept on disk.
            if (Attributes.Typ == eAnbauTyp.Ladeschaufel)
            {
                Cl_LoadingShovelDimensions t2 = LSdimensions.Clone();

                return Cl_XmlSerDeser<Cl_LoadingShovelDimensions>.SerializeXmlFile(
                    System.IO.Path.Combine(Path, "dimensions.xml"), t2);
            }
            else
            {
                CL_LoeffelDimensions t = Dimensions.Clone();

                return Cl_XmlSerDeser<CL_LoeffelDimensions>.SerializeXmlFile(
                    System.IO.Path.Combine(Path, "dimensions.xml"), t);
            }
        }


        public bool SerializeSensors()
        {
            CL_LoeffelSensors t = Sensors.Clone();


            return Cl_XmlSerDeser<CL_LoeffelSensors>.SerializeXmlFile(
                System.IO.Path.Combine(Path, "sensors.xml"), t);


        }



        /// <summary>
        /// Uses products of the needed sizes, so a zero in any factor makes the whole product zero
        /// and the result false. Example: a tilting bucket without DistinctSensorX fails when
        /// Length_KJ is 0, even if its six other sizes are set.
        /// </summary>
        public bool DefComplete()
        {
            if (Attributes.Typ == eAnbauTyp.Ladeschaufel)
            {
                if (LSdimensions == null)
                    return false;
                if (LSdimensions.Height *
                     LSdimensions.Length_GI *
                     LSdimensions.Length_IJ *
                     LSdimensions.Width == 0)
                {
                    return false;
                }
                return true;
            }
            else
            {
                if (Dimensions == null)
                    return false;

                // A blade counts as complete once Dimensions exists, without any check on the
                // bucket sizes.
                if (Attributes.Typ  == eAnbauTyp.Schild)
                    return true;

                Cl_BucketDimensions Dim = Dimensions.Dimensions;

                if (Dim == null)
                    return false;

                // With DistinctSensorX set, only GJ and GI must be non-zero; otherwise Width and
                // five lengths must be non-zero.
                if (Dim.DistinctSensorX)
                {

                    if (
                        Dim.Length_GJ *
                        Dim.Length_GI == 0)

                        return false;


                }
                else
                {
                    if (Dim.Width *
                        Dim.Length_BJ *
                        Dim.Length_GF *
                        Dim.Length_GH *
                        Dim.Length_GI *
                        Dim.Length_GJ == 0)

                        return false;

                }
                if (Dim.IsTilting && Dim.Length_KJ == 0)
                    return false;

                return true;
            }
        }

        #endregion //SerializeXML



    }
}
