using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Devices;
using GalvoNix;
using zendeNia;
using zendeNia.Global;
using zendeNia.Sensor;
using Xunit;

namespace Core.Tests
{
    /// <summary>Inclination sensor behind a Modbus gateway (test stand-in): answers every read request of one address with a fixed raw value, RTU framing with CRC.</summary>
    internal sealed class ModbusSensor : IDisposable
    {
        /// <summary>
        /// Port 0 lets the system pick a free port. Port reads it back and is valid once Start has
        /// run in the constructor.
        /// </summary>
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        /// <summary>
        /// volatile because Dispose writes it on the test thread while the listener thread reads
        /// it.
        /// </summary>
        private volatile bool stopped;
        public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

        public ModbusSensor(byte address, ushort raw)
        {
            listener.Start();
            new Thread(() =>
            {
                // The while wraps the try, so an exception drops only the current connection and
                // the loop accepts again. After Dispose, the exception from the stopped listener
                // ends the thread.
                while (true) try
                {
                    using (var c = listener.AcceptTcpClient()) // the pilot probes the port first, then connects
                    {
                        var s = c.GetStream();
                        var req = new byte[8];
                        // A Modbus RTU read request is 8 bytes. A read that returns fewer, such as
                        // 0 when the pilot closes the socket, ends this connection, and the outer
                        // loop accepts the next one.
                        while (s.Read(req, 0, 8) == 8)
                        {
                            // Requests for any other address get no answer.
                            if (req[0] != address) continue;
                            // Reply layout: address, the request's function code, byte count 2,
                            // the raw value high byte first, then two CRC bytes. For address 6 and
                            // raw 4512 (0x11A0) it starts 06, function, 02, 0x11, 0xA0.
                            var r = new byte[] { address, req[1], 2, (byte)(raw >> 8), (byte)raw, 0, 0 };
                            ushort crc = 0xFFFF;
                            // CRC-16 over the five payload bytes, as Modbus uses it: start at
                            // 0xFFFF, XOR in each byte, then shift right eight times, XORing with
                            // 0xA001 whenever the bit shifted out was 1.
                            for (int i = 0; i < 5; i++) { crc ^= r[i]; for (int j = 0; j < 8; j++) crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1); }
                            // The CRC is sent low byte first.
                            r[5] = (byte)crc; r[6] = (byte)(crc >> 8);
                            s.Write(r, 0, 7);
                        }
                    }
                }
                catch (Exception) { if (stopped) return; }
            }) { IsBackground = true }.Start();
        }

        /// <summary>
        /// stopped is set before Stop, so the exception that Stop causes in AcceptTcpClient makes
        /// the thread return.
        /// </summary>
        public void Dispose() { stopped = true; listener.Stop(); }
    }

    public class SensorTests
    {
        private static CL_Sensor_Modbus Sensor(eSensor typ, eBusType bus)
        {
            // Adding the sensor to the global Modbus list is what makes the connection poll it.
            var s = new CL_Sensor_Modbus(typ) { BusTyp = bus, Brand = eFabrikat.TwoE, GetValuesAnyway = true };
            Cl_Global.MachineUserConfig.Machine.Sensors.Sensoren.Sensoren_Modbus.Sensoren.Add(s);
            return s;
        }

        private static bool Connect(int port, int portCanbus, bool mbus, bool cbus)
        {
            bool ping = true;
            // The two flags select the bus. The Modbus test passes true,false. The CAN test passes
            // false,true and gives the gateway port twice.
            return Cl_Connections.Connect(Cl_Connections.ConnectionTarget.Sensors, Cl_Connection.ConnectionMode.ConnTcp,
                "127.0.0.1", port, portCanbus, "", 0, ref ping, mbus, cbus);
        }

        [Fact]
        public void ModbusTcp_BoomSensorValueArrives()
        {
            Ui.Scratch();
            Pilot.Start();
            // Address 6 with raw value 4512, which the wait below expects to arrive as 45.12.
            using (var gateway = new ModbusSensor(6, 4512))
            {
                Pilot.ConfigureMachine(2011, gateway.Port);
                CL_Sensor_Modbus boom = Sensor(eSensor.Auslegersensor, eBusType.MODBUS);
                try
                {
                    Assert.True(Connect(gateway.Port, 0, true, false));
                    // The value comes in from the polling side, so the test waits on the condition
                    // instead of reading once. The message shows the last value seen.
                    Assert.True(Ui.Wait(() => boom.Val == 45.12), "boom " + boom.Val);
                }
                finally { Cl_Connections.Disconnect(Cl_Connections.ConnectionTarget.Sensors, Cl_Connections.eDisconnectReason.normal); }
            }
        }

        [Fact]
        public void CanGateway_StickSensorValueArrives()
        {
            Ui.Scratch();
            Pilot.Start();
            using (var gateway = new SensorGateway(new Dictionary<int, double> { { 10, 12.34 } }))
            {
                Pilot.ConfigureMachine(2011, gateway.Port);
                CL_Sensor_Modbus stick = Sensor(eSensor.Stielsensor, eBusType.CANBUS);
                try
                {
                    Assert.True(Connect(gateway.Port, gateway.Port, false, true));
                    Assert.True(Ui.Wait(() => stick.Val == 12.34), "stick " + stick.Val);
                }
                finally { Cl_Connections.Disconnect(Cl_Connections.ConnectionTarget.Sensors, Cl_Connections.eDisconnectReason.normal); }
            }
        }

        [Fact]
        public void UnreachableGateway_OperatorIsToldAndNothingConnects()
        {
            Ui.Scratch();
            Pilot.Start();
            // Binding to port 0 and stopping again gives a port the system just reported free,
            // with no listener left on it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop(); // nobody listens there now
            Pilot.ConfigureMachine(2011, port);
            Sensor(eSensor.Auslegersensor, eBusType.MODBUS);
            Assert.False(Connect(port, 0, true, false)); // the box is answered with OK (give up)
            // The failure reaches the operator as a message box whose text Ui.Dialoge collects.
            Assert.Contains(Ui.Dialoge, d => d.Contains("Kann Verbindung zu Sensoren nicht öffnen"));
            // Disconnects even after the failed attempt, to reset the shared connection state.
            Cl_Connections.Disconnect(Cl_Connections.ConnectionTarget.Sensors, Cl_Connections.eDisconnectReason.normal);
        }

        [Fact]
        public void SwivelBucket_CalibratedTiltSensorIsPolled()
        {
            Ui.Scratch();
            Pilot.Start();
            Pilot.ConfigureMachine(2011, 2021);
            // Kept so the finally block can put the global bucket back.
            CL_Löffel before = Cl_Global.MachineUserConfig.Loeffel;
            var tilt = new CL_Sensor_Modbus(eSensor.Schwenkloeffelsensor) { CalibrationContainer = new talreLia.Cl_AngleCalibrationContainer() };
            // One calibration point: 0.1 rad at height 1.0.
            tilt.CalibrationContainer.Items.Add(new talreLia.Cl_AngleCalibration { AngleRadian = 0.1, Height = 1.0 });
            Cl_Global.MachineUserConfig.Loeffel = new CL_Löffel
            {
                Attributes = new CL_LoeffelAttributes { Merkmal = eLöffelMerkmal.schwenken },
                Sensors = new CL_LoeffelSensors { SchwenkSensor = tilt }
            };
            try
            {
                Cl_All_Sensoren all = Cl_Global.MachineUserConfig.Machine.Sensors.Sensoren;
                // For a bucket with Merkmal schwenken, InitSensoren is expected to put its
                // SchwenkSensor into the Modbus list and set GetValuesAnyway on it.
                all.InitSensoren();
                Assert.Contains(tilt, all.Sensoren_Modbus.Sensoren);
                Assert.True(tilt.GetValuesAnyway);
            }
            finally { Cl_Global.MachineUserConfig.Loeffel = before; }
        }

        [Fact]
        public void Joystick_VerticalRotation_KeepsTheDistance()
        {
            // a point 2 m ahead of the pivot, turned up a quarter turn, is 2 m above it
            aldenor.GEO.Point3D p = zendeNia.Joystick.JS_Util.RotateVertical(new aldenor.GEO.Point3D(1, 1, 1), new aldenor.GEO.Point3D(3, 1, 1), Math.PI / 2);
            Assert.Equal(1.0, p.X, 9);
            Assert.Equal(3.0, p.Z, 9);
            // Angle 0 leaves the point where it is, 2 m ahead at X 3.
            p = zendeNia.Joystick.JS_Util.RotateVertical(new aldenor.GEO.Point3D(1, 1, 1), new aldenor.GEO.Point3D(3, 1, 1), 0);
            Assert.Equal(3.0, p.X, 9);
        }
    }
}
