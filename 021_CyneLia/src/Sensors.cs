/*
 * Builds and sends a Modbus RTU read request over the connection proxy. ParseService's timer calls
 * SendRequest on each tick, which encodes an 8-byte frame for slave 12 with function 4 (read input
 * registers), start register 0 and one register. It then sends that frame under the stored id, and
 * Data and Length keep the last frame sent.
 */
using System;
using obmeno.Util;
using CyneLia;

namespace CyneLia
{
    public delegate void Canbus_NoAnswer_delegate(int address);
    public class Sensors
    {
        ConnCallback m_callback;
        public string Id { set; get; }
        public byte[] Data { set; get; }
        public Int32 Length { set; get; }

        public Sensors(string id, ConnCallback callback)
        {
            Id = id;
            Data = new byte[8];
            Length = 1;
            m_callback = callback;
        }

        public void SendRequest(Object source, System.Timers.ElapsedEventArgs e)
        {
            Byte[] message = new byte[8];
            BuildMessage(Convert.ToByte(12), Convert.ToByte(4), 0, 1, ref message);

            Data= message;
            Length = 8;
            Control.Log("Sending request for Sensor (12) ");
            m_callback.pipeProxy.Send(Id, Data, Length);
        }

        /// <summary>
        /// Start and count are written high byte first, so 0C 04 is followed by 00 00 00 01. The
        /// CRC fills the last two bytes, low byte first, so the array must hold at least 8 bytes.
        /// </summary>
        public void BuildMessage(Byte address, Byte type, UInt16 start, UInt16 registers, ref Byte[] message)
        {
            Byte[] CRC = new Byte[2];

            message[0] = address;
            message[1] = type;
            message[2] = (byte)(start >> 8);
            message[3] = (byte)start;
            message[4] = (byte)(registers >> 8);
            message[5] = (byte)registers;

            GetCRC(message, ref CRC);
            message[message.Length - 2] = CRC[0];
            message[message.Length - 1] = CRC[1];
        }
#pragma warning disable 0219,0169,0414
        /// <summary>
        /// Standard Modbus CRC-16: start at 0xFFFF, XOR in each byte except the final two, then
        /// shift right eight times, XORing with 0xA001 whenever the bit shifted out was 1.
        /// </summary>
        private void GetCRC(Byte[] message, ref Byte[] CRC)
        {
            //Function expects a modbus message of any length as well as a 2 byte CRC array in which to 
            //return the CRC values:

            UInt16 CRCFull = 0xFFFF;
            Byte CRCHigh = 0xFF, CRCLow = 0xFF;
            char CRCLSB;

            for (int i = 0; i < (message.Length) - 2; i++)
            {
                CRCFull = (UInt16)(CRCFull ^ message[i]);

                for (int j = 0; j < 8; j++)
                {
                    CRCLSB = (char)(CRCFull & 0x0001);
                    CRCFull = (UInt16)((CRCFull >> 1) & 0x7FFF);

                    if (CRCLSB == 1)
                        CRCFull = (UInt16)(CRCFull ^ 0xA001);
                }
            }
            CRC[1] = CRCHigh = (Byte)((CRCFull >> 8) & 0xFF);
            CRC[0] = CRCLow = (Byte)(CRCFull & 0xFF);
        }
    } // class Sensors
}
