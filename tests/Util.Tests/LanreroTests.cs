/*
 * Round-trips a Settings object through the Cl_XmlSerDeser XML file helpers, then checks that
 * unreadable content loads as a default object and that saving to an empty path fails.
 */
using System.IO;
using Lanrero;
using Xunit;

namespace Util.Tests
{
    public class Settings { public int Value; }

    public class LanreroTests
    {
        [Fact]
        public void XmlRoundTripAndUnreadableFileYieldsDefault()
        {
            string file = Path.GetTempFileName();
            var s = new Settings { Value = 7 };
            Assert.True(Cl_XmlSerDeser<Settings>.SerializeXmlFile(file, ref s));
            Assert.Equal(7, Cl_XmlSerDeser<Settings>.DeserializeXMLFile(file).Value);

            File.WriteAllText(file, "not xml");
            // Text that is not XML does not throw; it yields a Settings whose Value is 0.
            Assert.Equal(0, Cl_XmlSerDeser<Settings>.DeserializeXMLFile(file).Value);
            Assert.False(Cl_XmlSerDeser<Settings>.SerializeXmlFile("", ref s));
        }
    }
}
