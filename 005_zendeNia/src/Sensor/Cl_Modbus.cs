// Written from its callers (Cl_Modbus_Messung): the source was missing. Modbus RTU frames (the gateway passes them through).
namespace zendeNia.Sensor
{
    public static class Cl_Modbus
    {
        /// <summary>Request: address, function, start register, register count, CRC-16 (low byte first) in the last two bytes of message.</summary>
        public static void BuildMessage(byte address, byte type, ushort start, ushort registers, ref byte[] message)
        {
            message[0] = address;
            message[1] = type;
            message[2] = (byte)(start >> 8);
            message[3] = (byte)start;
            message[4] = (byte)(registers >> 8);
            message[5] = (byte)registers;
            ushort crc = Crc(message, message.Length - 2);
            message[message.Length - 2] = (byte)crc;
            message[message.Length - 1] = (byte)(crc >> 8);
        }

        /// <summary>true when the last two bytes hold the CRC of the others.</summary>
        public static bool CheckResponse(byte[] response)
        {
            ushort crc = Crc(response, response.Length - 2);
            return response[response.Length - 2] == (byte)crc && response[response.Length - 1] == (byte)(crc >> 8);
        }

        private static ushort Crc(byte[] data, int length)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < length; i++)
            {
                crc ^= data[i];
                for (int j = 0; j < 8; j++)
                    crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
            }
            return crc;
        }
    }
}
