/*
 * Runs the parse service between the connection service and a subscriber. Connect hosts both
 * services and links the parse service to the connection service through the static
 * CyneLia.Control fields. It then subscribes a ParseClient that stores each parsed sentence or CAN
 * value under a key. The tests feed a simulated receiver, a CAN gateway or a raw device server and
 * wait until the expected keys appear. Values are compared after rounding to six decimals.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Text;
using CyneLia;
using Devices;
using Xunit;

namespace Services.Tests
{
    /// <summary>Subscriber side of OBMENO-Parse as the broker uses it: records the parsed values.</summary>
    [CallbackBehavior(UseSynchronizationContext = false, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class ParseClient : IParseCallback
    {
        /// <summary>
        /// Keys are "GGA", "HDT", "GST", "HRP" and "CAN" plus the sensor address; a later message
        /// of one kind replaces the earlier array.
        /// </summary>
        public readonly ConcurrentDictionary<string, double[]> Values = new ConcurrentDictionary<string, double[]>();
        public void DataReceivedNmea(string id, byte[] data, int dataLen) { }
        public byte[] DataReceivedGGA(string id, DateTime Dt, e_GPPPM_POSITION_TYPE position, double Latitude, double Longitude, double Altitude, int SatelliteCount, double CorrectionAge, double GeoidalSeparation, string BaseStationId)
        {
            // Satellite count and position type are cast to double to share one array; the tests
            // read index 0 latitude, 1 longitude and 4 position type.
            Values["GGA"] = new[] { Latitude, Longitude, Altitude, SatelliteCount, (double)position, CorrectionAge, GeoidalSeparation };
            // These two callbacks return a byte array to the service; an empty one is given back
            // here.
            return new byte[0];
        }
        public void DataReceivedHDT(string id, double Heading) { Values["HDT"] = new[] { Heading }; }
        public void DataReceivedGSA(string id, double PDOP) { }
        public byte[] DataReceivedGST(string id, double a, double b, double c) { Values["GST"] = new[] { a, b, c }; return new byte[0]; }
        public void DataReceivedHRP(string id, double Heading, double Roll, double Pitch) { Values["HRP"] = new[] { Heading, Roll, Pitch }; }
        public void DataReceivedSensors(string id, byte[] data, int dataLen) { }
        public void DataReceivedSensorModbus(string id, int address, double angle) { }
        public void DataReceivedSensorCanbus(string id, int address, double angle) { Values["CAN" + address] = new[] { angle }; }
        public void DataReceivedMoba(string id, byte[] data, int dataLen, double angle) { }
        public void SensorWaitTimeElapsed(string id, int address) { }
        public void NmeaWaitTimeElapsed(string id, eNmea nmea) { }
        public void Info(string id, eInfoType infoType, eClientType clientType, string message) { }
        public void Error(string id, string message) { }
        public void Exception(string id, string message) { }
    }

    /// <summary>
    /// OBMENO-Parse between OBMENO-Connection (net.tcp stand-in for its pipe) and the subscriber. The
    /// subscriber's callback is handed over in-process: Mono's duplex WCF does not return the reply of a
    /// two-way callback (DataReceivedGGA/GST), and takes a callback arriving during a request-reply call
    /// for its reply, so each test makes one Subscribe+Connect before the data flows.
    /// </summary>
    public class ParseTests
    {
        /// <summary>
        /// Both hosts open before any client, and the connection link is in place before the parse
        /// service is asked to connect.
        /// </summary>
        static ParseClient Connect(int port, CyneLia.eClientType type, out ServiceHost conn, out ServiceHost parse)
        {
            conn = Wcf.Host<VelmeVex.ConnService, VelmeVex.IConnService>(out string connAddress);
            parse = Wcf.Host<ParseService, IParseService>(out string parseAddress);
            // OBMENO-Parse's link to OBMENO-Connection, as Control.InitConnCallback makes it
            CyneLia.Control.connCallBack = new ConnCallback();
            CyneLia.Control.connCallBack.pipeProxy = Wcf.Client<CyneLia.IConnService>(CyneLia.Control.connCallBack, connAddress);
            var broker = new ParseClient();
            // Replaces whatever callback an earlier test left in this static.
            CyneLia.Control.parseCallBack = broker;
            var p = Wcf.Client<IParseService>(broker, parseAddress);
            p.Subscribe(out string id, "Navi", "127.0.0.1", port);
            // Unlike the connection tests, the timeout passed here is 1000 ms.
            p.Connect("Navi", "127.0.0.1", port, id, 1000, type);
            return broker;
        }

        [Fact]
        public void Nmea_FromReceiver_ReachesSubscriberParsed()
        {
            // The expected values trace from these arguments: 47.5° gives 4730.0 (47 degrees, 0.5
            // × 60 = 30 minutes), 9.25° gives 915.0, heading 30 gives HDT 330 and pitch −2.5 gives
            // 357.5.
            using (var gnss = new GnssReceiver(47.5, 9.25, 410.123, 30.0, 1.5, -2.5, 0.011, 0.022, 0.033))
            {
                var broker = Connect(gnss.Port, CyneLia.eClientType.NMEA, out var conn, out var parse);
                using (conn) using (parse)
                {
                    // Four keys means GGA, HDT, GST and HRP each arrived; on failure the keys
                    // present become the message.
                    Assert.True(Wcf.WaitFor(() => broker.Values.Count == 4), string.Join(",", broker.Values.Keys));
                    // GGA keeps ddmm.mmmm and ignores the hemisphere letters
                    Near(new[] { 4730.0, 915.0, 410.123, 12, (double)e_GPPPM_POSITION_TYPE.RTK_Fixed, 1.0, 47.5 }, broker.Values["GGA"]);
                    Near(new[] { 330.0 }, broker.Values["HDT"]);          // 360 - heading
                    Near(new[] { 0.011, 0.022, 0.033 }, broker.Values["GST"]);
                    Near(new[] { 30.0, 1.5, 357.5 }, broker.Values["HRP"]); // negative pitch + 360
                }
            }
        }

        [Fact]
        public void Can_FromGateway_ReachesSubscriberParsed()
        {
            // The gateway holds address 5 with 1.5 and address 20 with 12.34, which come back
            // under the keys CAN5 and CAN20.
            using (var gateway = new SensorGateway(new Dictionary<int, double> { { 5, 1.5 }, { 20, 12.34 } }))
            {
                var broker = Connect(gateway.Port, CyneLia.eClientType.CANBUS, out var conn, out var parse);
                using (conn) using (parse)
                {
                    // Two keys means both addresses were parsed.
                    Assert.True(Wcf.WaitFor(() => broker.Values.Count == 2), string.Join(",", broker.Values.Keys));
                    Near(new[] { 1.5 }, broker.Values["CAN5"]);   // standard frame, float
                    Near(new[] { 12.34 }, broker.Values["CAN20"]); // extended frame, hundredths
                }
            }
        }

        [Fact]
        public void Gga_Malformed_ReachesSubscriberAsNoPosition()
        {
            // wrong checksum (not checked by the parser) and an empty latitude: ParseGGA yields nullGGA
            string gga = GnssReceiver.Sentence("GPGGA,120000.00,,N,00915.00000,E,4,12,0.8,410.000,M,47.500,M,1.0,0001").Replace("*", "*0");
            // The device server is given this one sentence as its only data.
            using (var gnss = new DeviceServer(new[] { Encoding.ASCII.GetBytes(gga) }))
            {
                var broker = Connect(gnss.Port, CyneLia.eClientType.NMEA, out var conn, out var parse);
                using (conn) using (parse)
                {
                    Assert.True(Wcf.WaitFor(() => broker.Values.ContainsKey("GGA")));
                    // Both latitude and longitude come back as NaN, though only the latitude field
                    // was empty.
                    Assert.True(double.IsNaN(broker.Values["GGA"][0]) && double.IsNaN(broker.Values["GGA"][1]));
                    // The position type is No_Position, although the sentence's fix field holds 4.
                    Assert.Equal((double)e_GPPPM_POSITION_TYPE.No_Position, broker.Values["GGA"][4]);
                }
            }
        }

        /// <summary>
        /// Rounding the actual values to six places lets an exact comparison pass despite binary
        /// fractions such as 410.123.
        /// </summary>
        static void Near(double[] expected, double[] actual) { Assert.Equal(expected, actual.Select(v => Math.Round(v, 6))); }
    }
}
