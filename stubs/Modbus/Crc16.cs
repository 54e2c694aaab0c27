// Stands in for the Modbus library's CRC helper: CRC-16 (Modbus) of an RTU frame.
namespace Modbus.Utility
{
    internal static class Crc16
    {
        /// <summary>CRC-16/Modbus (poly 0xA001 reflected, init 0xFFFF) of the first count bytes.</summary>
        public static ushort Compute(byte[] data, int count)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < count; i++)
            {
                crc ^= data[i];
                for (int bit = 0; bit < 8; bit++)
                    crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
            }
            return crc;
        }

        /// <summary>Writes the CRC of the first count bytes after them, low byte first.</summary>
        public static void Append(byte[] frame, int count)
        {
            ushort crc = Compute(frame, count);
            frame[count] = (byte)(crc & 0xFF);
            frame[count + 1] = (byte)(crc >> 8);
        }

        /// <summary>True when the last two bytes of the frame are the CRC of the bytes before them.</summary>
        public static bool Check(byte[] frame, int length)
        {
            ushort crc = Compute(frame, length - 2);
            return frame[length - 2] == (byte)(crc & 0xFF) && frame[length - 1] == (byte)(crc >> 8);
        }
    }
}
