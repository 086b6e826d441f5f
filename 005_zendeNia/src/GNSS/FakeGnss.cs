/*
 * Loads one GGA position and one HDT heading from a fixed text file so they can be served as
 * substitute receiver data. FakeResourceOk scans the file line by line with Cl_GPPPM_Parser. It
 * keeps the first line whose GGA parse differs from nullGGA in position type and the first line
 * whose HDT parse differs from nullHead in heading. When it sees both, it writes the heading into
 * Cl_Global.m_Heading and caches the success so later calls return true at once. Until then,
 * FakeGga and FakeHdt return the parser's null records.
 */
using System.IO;
using System.Configuration;
using zendeNia.Global;

namespace zendeNia.GNSS
{
    public static class FakeGnss
    {
        private static bool successfullyCalled = false;


        private static GPGGA_Data gga = Cl_GPPPM_Parser.nullGGA;
        public static GPGGA_Data FakeGga { get { return gga; } }

        private static GPHDT_Data hdt = Cl_GPPPM_Parser.nullHead;
        public static GPHDT_Data FakeHdt { get { return hdt; } }

        public static bool FakeResourceOk()
        {
            if(successfullyCalled)
                return true;


            var appSettings = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            string basispath = "C:\\obmeno-pilot-data";
            string fullName = Path.Combine(basispath, @"Baggereinmessung\GGA_BaggerTest");
            if (!File.Exists(fullName))
            {
                obmeno.Util.Logger.writeToLogFile("*** cannot find Fake file!");
                return false;
            }
            string[] lines = File.ReadAllLines(fullName);

            bool foundGgaUrsprung = false;
            bool foundHead = false;
            foreach (var line in lines)
            {
                // Each matching line is parsed twice, once for the test and once to store the
                // result; because of the else, a line that yields the GGA is not tested for HDT in
                // the same pass.
                if (!foundGgaUrsprung && Cl_GPPPM_Parser.ParseGGA(line).PositionType != Cl_GPPPM_Parser.nullGGA.PositionType)
                {
                    foundGgaUrsprung = true;
                    gga = Cl_GPPPM_Parser.ParseGGA(line);
                }
                else
                {
                    if (!foundHead && Cl_GPPPM_Parser.ParseHDT(line).HeadingValue != Cl_GPPPM_Parser.nullHead.HeadingValue)
                    {
                        foundHead = true;
                        hdt = Cl_GPPPM_Parser.ParseHDT(line);
                    }

                    // The both-found check sits in the else branch, so if the GGA line comes after
                    // the heading, the caching and heading write happen on the next line; if that
                    // GGA line is the last one, the method still returns true but caches nothing.
                    if (foundGgaUrsprung & foundHead)
                    {
                        //on second success
                        Cl_Global.m_Heading.Val = hdt.HeadingValue;
                        successfullyCalled = true;
                        break;
                    }
                }           
            }

            // The non-short-circuit & on two bools gives the same result as &&: true only when
            // both records were found.
            return foundGgaUrsprung & foundHead;            
        }
    }
}
