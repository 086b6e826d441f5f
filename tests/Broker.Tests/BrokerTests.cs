/*
 * Builds a scratch site on disk, loads it through the broker as the pilot does, and checks the
 * ASCII frames the broker returns for GNSS, heading and sensor input. BrokerSite writes a
 * localisation file, a terrain grid and a dozer with its blade into a temporary folder. It then
 * points the static Control hooks at the recording BrokerClient and ParseServiceEnd and runs
 * Subscribe, InitGeoInfo and InitCaterpillar. IClassFixture gives every test in BrokerTests the
 * same BrokerSite and the same Control statics, so a test that swaps terrain or machine puts the
 * originals back before it ends. Each test sets heading, roll and mast sensor first, then calls
 * Gga, whose return value is the frame to decode.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using AllaTor;
using GalvoNix;
using aldenor.GEO;
using OBMENO_Transformation;
using talreLia;
using Xunit;

namespace Broker.Tests
{
    /// <summary>The broker's client side as the pilot's BrokerCallback sees it: records what the broker reports.</summary>
    public class BrokerClient : IBrokerNaviCallback
    {
        /// <summary>
        /// Each entry is "id:infoType", for example "Navi:InitSiteFinished"; the tests look entries
        /// up by this exact text.
        /// </summary>
        public List<string> Infos = new List<string>();
        /// <summary>
        /// Error and Exception both land here; the BrokerSite constructor throws with these
        /// messages if any exist after Subscribe.
        /// </summary>
        public List<string> Errors = new List<string>();
        public void DataReceived(string id, byte[] data, int dataLen) { }
        public void DataReceivedGGA(string id, DateTime Dt, e_GPPPM_POSITION_TYPE position, double Latitude, double Longitude, double Altitude, int SatelliteCount, double CorrectionAge, double GeoidalSeparation, string BaseStationId) { }
        public void DataReceivedHDT(string id, double Heading) { }
        public void DataReceivedHRP(string id, double Heading, double Roll, double Pitch) { }
        public void DataReceivedSensor(string id, double angle) { }
        public void Info(string id, eInfoType infoType, string message) { Infos.Add(id + ":" + infoType); }
        public void Error(string id, string message) { Errors.Add(id + ":" + message); }
        public void Exception(string id, string message) { Errors.Add(id + ":" + message); }
    }

    /// <summary>The parse service (CyneLia) end of the broker's pipe: records subscriptions, connects and MOBA errors.</summary>
    public class ParseServiceEnd : IParseService
    {
        /// <summary>
        /// Kept in call order: SubscribeAndInitLoadSiteAndMachine compares the whole list minus
        /// MobaError entries, and TooFewSatellitesSendsError2 reads only the last entry.
        /// </summary>
        public List<string> Calls = new List<string>();
        public void Connect(string application, string IPaddress, int port, string id, int timeElapseLimit, eClientType clientType) { Calls.Add("Connect " + id + " " + clientType); }
        public bool Connected(string id) { return false; }
        public bool Disconnect(out string detailMessage, string id) { detailMessage = ""; return true; }
        public bool Reconnect(out string detailMessage, string id) { detailMessage = ""; return true; }
        public bool Subscribe(out string id, string application, string IPaddress, int port) { id = application + "_" + IPaddress + "_" + port; Calls.Add("Subscribe " + id); return true; }
        public bool Unsubscribe(string id) { return true; }
        public void Send(string id, byte[] data, int dataLen) { }
        public void SendMobaError(string id, int error) { Calls.Add("MobaError " + error); }
        public void Logging(bool log) { }
        public void User(string user) { }
        public void StayAlive() { }
        public void Exit() { }
    }

    /// <summary>
    /// A site (localisation, terrain model rising 2 % to the east) and a dozer with its blade, written into a scratch
    /// data folder, then loaded through the broker service as the pilot does (Subscribe, InitGeoInfo, InitCaterpillar).
    /// </summary>
    public class BrokerSite : IDisposable
    {
        /// <summary>
        /// Lat, Lon and H are the antenna position sent in every GGA. SlopeX and SlopeY are rises
        /// per metre, so 0.02 is 2 % to the east.
        /// </summary>
        public const double Lat = 48.0, Lon = 9.0, H = 102.0, SlopeX = 0.02, SlopeY = 0.01;
        public readonly BrokerClient Client = new BrokerClient();
        public readonly ParseServiceEnd ParseEnd = new ParseServiceEnd();
        public readonly BrokerNaviService Service = new BrokerNaviService();
        /// <summary>
        /// A new Guid for each fixture keeps separate runs from sharing or deleting each other's
        /// files.
        /// </summary>
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "broker_" + Guid.NewGuid().ToString("N"));
        public double X0, Y0;

        static void Xml<T>(string path, T o)
        {
            // Parent folders are created first because the machine files sit several folders deep.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (StreamWriter w = new StreamWriter(path)) new XmlSerializer(typeof(T)).Serialize(w, o);
        }

        /// <summary>Terrain model in the data folder: points every 5 m around the site, heights z(x, y).</summary>
        public string Dgm(string name, Func<double, double, double> z)
        {
            StringBuilder sb = new StringBuilder();
            // 21 × 21 = 441 points 5 m apart, from 50 m west and south of (X0, Y0) to 50 m east
            // and north; one "x y z" line each, with invariant culture so the decimal separator is
            // always a point.
            for (int i = -10; i <= 10; i++)
                for (int j = -10; j <= 10; j++)
                    sb.AppendLine(string.Format(CultureInfo.InvariantCulture, "{0} {1} {2}", X0 + 5 * i, Y0 + 5 * j, z(X0 + 5 * i, Y0 + 5 * j)));
            File.WriteAllText(Path.Combine(Dir, name), sb.ToString());
            return Path.Combine(Dir, name);
        }

        /// <summary>Dozer with one blade in the data folder: antenna 3 m over the blade, bottom corners in the machine frame.</summary>
        public string Dozer(string name, string shield, Point3D left, Point3D right, double width)
        {
            // Machine layout the broker reads: current/Maschine/Raupe/<name>, with each blade
            // under Schild/<shield>.
            string raupe = Path.Combine(Dir, "current", "Maschine", "Raupe", name);
            // The antenna sits 3 m above the machine origin; the left corner goes into
            // AuslegerbolzenMitte and the right into SchildUntenRechts.
            Xml(Path.Combine(raupe, "dimensions.xml"), new CL_MachineDimensions { AntennenReceiverPunkt = new Point3D(0, 0, 3), AuslegerbolzenMitte = left, SchildUntenRechts = right });
            Xml(Path.Combine(raupe, "attributes.xml"), new CL_MachineAttributes());
            Xml(Path.Combine(raupe, "Schild", shield, "dimensions.xml"), new CL_ShieldDimensions { Width = width, Height = 1.0 });
            Xml(Path.Combine(raupe, "Schild", shield, "attributes.xml"), new CL_ShieldAttributes { Name = shield });
            return raupe;
        }

        public void Dispose()
        {
            // The current directory is moved out of Dir first, because Windows will not delete a
            // folder that is the process's current directory.
            Directory.SetCurrentDirectory(Path.GetTempPath());
            // An IOException, for example from a file still held open, leaves the folder behind
            // rather than failing the test run.
            try { Directory.Delete(Dir, true); } catch (IOException) { }
        }

        /// <summary>
        /// Plane through 100 at (X0, Y0); 10 m east and 5 m north gives 100 + 0.2 + 0.05 = 100.25.
        /// </summary>
        public double Terrain(double x, double y) { return 100 + SlopeX * (x - X0) + SlopeY * (y - Y0); }

        public BrokerSite()
        {
            Directory.CreateDirectory(Dir);
            Directory.SetCurrentDirectory(Dir);   // the broker's C:\obmeno-pilot-data paths are plain relative names here

            // localisation: UTM zone 32, shifted to small local coordinates
            Transformation t = new Transformation();
            // Longitude 9° is the central meridian of UTM zone 32. X0 and Y0 are taken from the
            // transformation's own result, so the tests follow whatever the offsets yield.
            t.Parameter.Zone = 32;
            t.Parameter.Helmert_X0 = -500000; t.Parameter.Helmert_Y0 = -5316000;
            t.Save(Path.Combine(Dir, "site.utm"));
            sLocal l = t.WGS84ToLocal(new sWGS84 { Latitude = Lat, Longitude = Lon, Altitude = H }, eAngleFormat.Degree);
            X0 = l.X; Y0 = l.Y;

            // terrain model: z = 100 + 2 % × (x − X0) + 1 % × (y − Y0)
            Dgm("ist.dg1", Terrain);

            // dozer "R1" with blade "S1"
            string raupe = Dozer("R1", "S1", new Point3D(2.5, -1.5, 0), new Point3D(2.5, 1.5, 0), 3.0);

            // These statics must be set before Subscribe, because the service reports through them
            // during subscription and init.
            Control.BrokerNaviCallback = Client;
            Control.parseCallBack = new ParseCallback { pipeProxy = ParseEnd };
            Control.VdBaseControl = new VectorDraw.Professional.Control.VectorDrawBaseControl();

            // Same id format that ParseServiceEnd.Subscribe builds.
            Service.Subscribe("Navi_127.0.0.1_2011");
            if (Client.Errors.Count > 0) throw new InvalidOperationException(string.Join("\n", Client.Errors));
            Service.InitGeoInfo(Path.Combine(Dir, "site.utm"), "", Path.Combine(Dir, "ist.dg1"), "");
            Service.InitCaterpillar(Path.Combine(raupe), Path.Combine(raupe, "Schild", "S1"));
        }
    }

    /// <summary>
    /// xUnit creates one BrokerSite for the whole class, so every test sees state left by the ones
    /// before it.
    /// </summary>
    public class BrokerTests : IClassFixture<BrokerSite>
    {
        readonly BrokerSite site;
        public BrokerTests(BrokerSite s) { site = s; }

        /// <summary>
        /// Degrees to the NMEA ddmm.mm form: 48.0 gives 4800, and 9.5 gives 900 + 30 = 930.
        /// </summary>
        static string Ddmm(double deg) { return (Math.Truncate(deg) * 100 + (deg - Math.Truncate(deg)) * 60).ToString(CultureInfo.InvariantCulture); }

        byte[] Gga(int satellites, e_GPPPM_POSITION_TYPE fix)
        {
            // Altitude H − 2 plus a geoidal separation of 2 gives back H = 102 for the antenna.
            // Satellite count and fix type are the inputs the error tests vary.
            return Control.parseCallBack.DataReceivedGGA("Navi_127.0.0.1_2011", DateTime.Now, fix,
                double.Parse(Ddmm(BrokerSite.Lat), CultureInfo.InvariantCulture), double.Parse(Ddmm(BrokerSite.Lon), CultureInfo.InvariantCulture),
                BrokerSite.H - 2.0, satellites, 1.0, 2.0, "0001");
        }

        [Fact]
        public void SubscribeAndInitLoadSiteAndMachine()
        {
            Assert.Empty(site.Client.Errors);
            Assert.Contains("Navi_127.0.0.1_2011:SubscriptionFinished", site.Client.Infos);
            Assert.Contains("Navi:InitSiteFinished", site.Client.Infos);
            Assert.Contains(site.Client.Infos, s => s.EndsWith(":InitMachineFinished"));
            Assert.True(Control.NaviClient.Ready);
            Assert.Equal(3.0, CL_GalvoNix_Machine_Global.m_clMachineUserConfig.Schild.Dimensions.Width);
            Assert.Equal(2.5, Control.NaviClient.Caterpillar.Shield.Dimensions.Shield_BottomRight.X);

            // Port 2011 carries the NMEA client and 2021 the CANBUS client; each gets a Subscribe
            // followed by a Connect.
            site.Service.Init("127.0.0.1", "127.0.0.1", "127.0.0.1", 2011, 2021, 0, eClientType.CANBUS);
            // MobaError entries are filtered out because an error test that ran earlier may
            // already have added them to the shared list.
            Assert.Equal(new[] { "Subscribe Navi_127.0.0.1_2011", "Connect Navi_127.0.0.1_2011 NMEA",
                                 "Subscribe Navi_127.0.0.1_2021", "Connect Navi_127.0.0.1_2021 CANBUS" }, site.ParseEnd.Calls.FindAll(c => !c.StartsWith("MobaError")).ToArray());
            Assert.Contains("Navi:ConnectFinished", site.Client.Infos);
        }

        [Fact]
        public void GnssPositionGivesBladeHeightAndCrossSlope()
        {
            // Heading, attitude and mast sensor (CAN address 20) are set first; the GGA call then
            // computes and returns the frame.
            Control.parseCallBack.DataReceivedHDT("Navi_127.0.0.1_2011", 0.0);
            Control.parseCallBack.DataReceivedHRP("Navi_127.0.0.1_2011", 0.0, 0.0, 0.0);
            Control.parseCallBack.DataReceivedSensorCanbus("Navi_127.0.0.1_2021", 20, 0.0);  // mast sensor

            byte[] frame = Gga(12, e_GPPPM_POSITION_TYPE.RTK_Fixed);

            string s = Encoding.ASCII.GetString(frame);
            // Frame layout: "t2D0701", then 4 hex digits of height, 4 of cross slope, "0000" and a
            // carriage return, giving 7 + 4 + 4 + 4 + 1 = 20 characters.
            Assert.Equal(20, frame.Length);
            Assert.StartsWith("t2D0701", s);
            Assert.EndsWith("0000\r", s);
            // Each field is read as unsigned and then cast to short to restore the sign: "F8F8" is
            // 63736, which becomes −1800.
            short dh = (short)Convert.ToUInt16(s.Substring(7, 4), 16);
            short slope = (short)Convert.ToUInt16(s.Substring(11, 4), 16);

            // expected values from the terrain plane under the blade edges and middle the machine model placed
            Point3D left = Control.NaviClient.Caterpillar.EquipmentReferencePoint(eEquipmentReference.Left);
            Point3D right = Control.NaviClient.Caterpillar.EquipmentReferencePoint(eEquipmentReference.Right);
            Point3D middle = Control.NaviClient.Caterpillar.EquipmentReferencePoint(eEquipmentReference.Middle);
            Assert.Equal(3.0, left.Distance2D(right), 6);
            // Rise between the blade edges divided by their 3 m spacing; a 2 % rise gives 0.02 and
            // is sent as 200.
            double crossSlope = (site.Terrain(right.X, right.Y) - site.Terrain(left.X, left.Y)) / left.Distance2D(right);
            Assert.NotEqual(0, slope);
            Assert.Equal(Math.Round(crossSlope * 10000), slope, 0);
            // Height is blade middle minus terrain under it, in 0.1 mm units, so 0.18 m below the
            // terrain gives −1800.
            Assert.Equal(Math.Round((middle.Z - site.Terrain(middle.X, middle.Y)) * 10000), dh, 0);
        }

        /// <summary>Height (0.1 mm) and cross slope (1/10000) of the frame the broker sends for one heading and blade roll.</summary>
        int[] Frame(double hdt, double roll)
        {
            // Same input order as the other tests; the HRP pitch argument is left at 0.
            Control.parseCallBack.DataReceivedHDT("Navi_127.0.0.1_2011", hdt);
            Control.parseCallBack.DataReceivedHRP("Navi_127.0.0.1_2011", 0.0, 0.0, roll);  // the broker takes the HRP pitch as the blade's cross tilt
            Control.parseCallBack.DataReceivedSensorCanbus("Navi_127.0.0.1_2021", 20, 0.0);
            string s = Encoding.ASCII.GetString(Gga(12, e_GPPPM_POSITION_TYPE.RTK_Fixed));
            // Same sign-restoring decode as in GnssPositionGivesBladeHeightAndCrossSlope: height
            // at positions 7–10, cross slope at 11–14.
            return new int[] { (short)Convert.ToUInt16(s.Substring(7, 4), 16), (short)Convert.ToUInt16(s.Substring(11, 4), 16) };
        }

        [Fact]
        public void BladeHeightAndCrossSlopeFollowTrueHeadingAndBladeRollInDegrees()
        {
            // blade corners 2 m ahead of the antenna, 1.8 m to the left and right (X forward, Y left), 3 m under it;
            // terrain 99.2 + 3 % east − 1 % north of the antenna (height 102), so the blade middle is 99.0
            string raupe = site.Dozer("R2", "S2", new Point3D(2, 1.8, 0), new Point3D(2, -1.8, 0), 3.6);
            // The fixture's machine and terrain are replaced for this test only; the finally block
            // loads R1 and ist.dg1 again.
            site.Service.InitCaterpillar(raupe, Path.Combine(raupe, "Schild", "S2"));
            site.Service.ChangeDgm(site.Dgm("plane.dg1", (x, y) => 99.2 + 0.03 * (x - site.X0) - 0.01 * (y - site.Y0)));
            try
            {
                // true heading 0, sent as 360 (021): blade 2 m north over 99.18, right edge east and 3 % higher
                Assert.Equal(new[] { -1800, 300 }, Frame(360, 0));
                // true heading 90, sent as 270: blade 2 m east over 99.26, right edge south and 1 % higher
                Assert.Equal(new[] { -2600, 100 }, Frame(270, 0));
                // 2 degrees right side up about the antenna's long axis: middle 3·sin 2° = 0.105 m east, 1.8 mm higher
                Assert.Equal(new[] { -1813, 300 }, Frame(360, 2));
            }
            finally
            {
                // Restoring in finally keeps later tests on R1 and ist.dg1 even if an assertion
                // above fails.
                site.Service.ChangeDgm(Path.Combine(site.Dir, "ist.dg1"));
                string r1 = Path.Combine(site.Dir, "current", "Maschine", "Raupe", "R1");
                site.Service.InitCaterpillar(r1, Path.Combine(r1, "Schild", "S1"));
            }
        }

        [Fact]
        public void ChangeDgmMeasuresAgainstTheNewTerrain()
        {
            Control.parseCallBack.DataReceivedHDT("Navi_127.0.0.1_2011", 0.0);
            Control.parseCallBack.DataReceivedHRP("Navi_127.0.0.1_2011", 0.0, 0.0, 0.0);
            Control.parseCallBack.DataReceivedSensorCanbus("Navi_127.0.0.1_2021", 20, 0.0);
            short before = (short)Convert.ToUInt16(Encoding.ASCII.GetString(Gga(12, e_GPPPM_POSITION_TYPE.RTK_Fixed)).Substring(7, 4), 16);

            // the same terrain raised by 0.5 m
            string raised = Path.Combine(site.Dir, "raised.dg1");
            // Rewrites each "x y z" line with z + 0.5 and leaves x and y as they were.
            File.WriteAllLines(raised, Array.ConvertAll(File.ReadAllLines(Path.Combine(site.Dir, "ist.dg1")), l =>
            {
                string[] v = l.Split(' ');
                return v[0] + " " + v[1] + " " + (double.Parse(v[2], CultureInfo.InvariantCulture) + 0.5).ToString(CultureInfo.InvariantCulture);
            }));
            site.Service.ChangeDgm(raised);
            short after = (short)Convert.ToUInt16(Encoding.ASCII.GetString(Gga(12, e_GPPPM_POSITION_TYPE.RTK_Fixed)).Substring(7, 4), 16);
            // The original terrain is loaded back before asserting, so a failure does not leave
            // the raised terrain for other tests.
            site.Service.ChangeDgm(Path.Combine(site.Dir, "ist.dg1"));

            // Terrain 0.5 m higher puts the blade 0.5 m lower relative to it, which is 5000 units
            // of 0.1 mm.
            Assert.Equal(before - 5000, after);
        }

        [Fact]
        public void TooFewSatellitesSendsError2()
        {
            // With 5 satellites the frame is the short error form "t2D0305" plus the code "0002"
            // and a carriage return, with no height or slope.
            Assert.Equal("t2D03050002\r", Encoding.ASCII.GetString(Gga(5, e_GPPPM_POSITION_TYPE.RTK_Fixed)));
            // The same error code also goes to the parse service as a MobaError call.
            Assert.Equal("MobaError 2", site.ParseEnd.Calls[site.ParseEnd.Calls.Count - 1]);
        }

        [Fact]
        public void NoFixedSolutionSendsError1()
        {
            // An RTK float solution gives error code 0001 even with 12 satellites.
            Assert.Equal("t2D03050001\r", Encoding.ASCII.GetString(Gga(12, e_GPPPM_POSITION_TYPE.RTK_Float)));
        }

        [Fact]
        public void NoMastAngleSendsError3()
        {
            Control.parseCallBack.DataReceivedHDT("Navi_127.0.0.1_2011", 0.0);
            Control.parseCallBack.DataReceivedHRP("Navi_127.0.0.1_2011", 0.0, 0.0, 0.0);
            // NaN is set directly on the client, because the parse callback path is not used to
            // deliver it here; the frame then carries code 0004.
            Control.NaviClient.SetCanbusSensorValue(eCanbusSensorAdresse.MastSensor, double.NaN);
            Assert.Equal("t2D03050004\r", Encoding.ASCII.GetString(Gga(12, e_GPPPM_POSITION_TYPE.RTK_Fixed)));
        }
    }
}
