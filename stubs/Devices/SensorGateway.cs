// Stand-in for the CAN sensor gateway (not the real device): CAN frames as ASCII text, one per sensor
// angle it is given.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Devices
{
    public class SensorGateway : DeviceServer
    {
        public SensorGateway(IDictionary<int, double> angles)
            : base(angles.Select(a => Encoding.ASCII.GetBytes(CanFrame(a.Key, a.Value))).ToList())
        {
        }

        /// <summary>
        /// Address 0..9: standard frame "t12" + address + length 8 + angle as a float. Other addresses:
        /// extended frame id 0CFFE5xx with xx = address + 130, data = angle * 100 as a 16-bit value.
        /// Data bytes go low byte first, each as two hex digits.
        /// </summary>
        public static string CanFrame(int address, double angle)
        {
            if (address >= 0 && address < 10)
            {
                byte[] b = BitConverter.GetBytes((float)angle);
                if (!BitConverter.IsLittleEndian) Array.Reverse(b);
                return "t12" + address + "8" + BitConverter.ToString(b).Replace("-", "") + "00000000\r";
            }
            ushort v = (ushort)Math.Round(angle * 100);
            return "e0CFFE5" + (address + 130).ToString("X2") + "8" + (v & 0xFF).ToString("X2") + (v >> 8).ToString("X2") + "000000000000\r";
        }
    }
}
