/*
 * Converts 32-bit IEEE 754 floats to and from four bytes laid out in one of four byte orders, and
 * splits or joins 16- and 32-bit unsigned values. Both float methods take the same order code and
 * place the bytes at matching positions for each code.
 */
using System;
using Com.DrasaRen.SensorOneSet.Common;

namespace Com.DrasaRen.SensorOneSet.Utils
{
    public class DataUtils
    {
        /// <summary>
        /// 32位浮点数.ieee754标准 - http://www.astronomy.gov.cn/projField/xzzt/indexField/wxtz/chMain_Content.aspx?ID=237
        /// </summary>
        public static ushort CONST_FLOATBYTEORDER_IEEE754_BIGENDIAN = 0;
        public static ushort CONST_FLOATBYTEORDER_IEEE754_LITTLEENDIAN = 1;
        public static ushort CONST_FLOATBYTEORDER_IEEE754_BIGENDIANWORDSWAP = 2;
        public static ushort CONST_FLOATBYTEORDER_IEEE754_LITTLEENDIANWORDSWAP = 3;
        /// <summary>
        /// Codes run from 0 up to this value, and the default is the word-swapped little-endian
        /// order.
        /// </summary>
        public static ushort CONST_FLOATBYTEORDER_END = CONST_FLOATBYTEORDER_IEEE754_LITTLEENDIANWORDSWAP;
        public static ushort CONST_FLOATBYTEORDER_DEFAULT = CONST_FLOATBYTEORDER_IEEE754_LITTLEENDIANWORDSWAP;

        #region method - 数据转换功能函数

        public static float ConvertByteToFloat(byte Byte0, byte Byte1, byte Byte2, byte Byte3, ushort floatByteOrder)
        {
            byte[] bytes = new byte[4];    

            // Bytes are moved into the order BitConverter.ToSingle reads, which is the host's byte
            // order; the examples here assume a little-endian host. Big-endian: input 3F 80 00 00
            // makes Byte0 the most significant byte and gives 1.0f.
            if (floatByteOrder == CONST_FLOATBYTEORDER_IEEE754_BIGENDIAN)   // 1233
            {
                bytes[3] = Byte0;
                bytes[2] = Byte1;
                bytes[1] = Byte2;
                bytes[0] = Byte3;
            }
            else if (floatByteOrder == CONST_FLOATBYTEORDER_IEEE754_LITTLEENDIAN)      // 3212
            {
                bytes[0] = Byte0;
                bytes[1] = Byte1;
                bytes[2] = Byte2;
                bytes[3] = Byte3;
            }
            else if (floatByteOrder == CONST_FLOATBYTEORDER_IEEE754_BIGENDIANWORDSWAP) // 1211
            {
                // Word swap: input 80 3F 00 00 gives 1.0f, since each 16-bit pair is little-endian
                // but the high pair comes first.
                bytes[2] = Byte0;
                bytes[3] = Byte1;
                bytes[0] = Byte2;
                bytes[1] = Byte3;
            }
            else  
            {
                // Any code other than 0, 1 or 2 lands here: input 00 00 3F 80 gives 1.0f, with the
                // low pair first and each pair big-endian.
                bytes[1] = Byte0;
                bytes[0] = Byte1;
                bytes[3] = Byte2;
                bytes[2] = Byte3;
            }

            return BitConverter.ToSingle(bytes, 0);
        }

        public static byte[] ConvertFloatToByte(float floatData, ushort floatByteOrder)
        {
            byte[] bytes = new byte[4];
            DataUnion c;
            c = default(DataUnion);

            c.Float0 = floatData;
            // The placements mirror ConvertByteToFloat for each code, including the fallback for
            // codes above 2.
            if (floatByteOrder == CONST_FLOATBYTEORDER_IEEE754_BIGENDIAN)    // 1233
            {
                bytes[3] = c.UBYTE8_0;
                bytes[2] = c.UBYTE8_1;
                bytes[1] = c.UBYTE8_2;
                bytes[0] = c.UBYTE8_3;
            }
            else if (floatByteOrder == CONST_FLOATBYTEORDER_IEEE754_LITTLEENDIAN)      // 3212
            {
                bytes[0] = c.UBYTE8_0;
                bytes[1] = c.UBYTE8_1;
                bytes[2] = c.UBYTE8_2;
                bytes[3] = c.UBYTE8_3;
            }
            else if (floatByteOrder == CONST_FLOATBYTEORDER_IEEE754_BIGENDIANWORDSWAP) // 1211
            {
                bytes[2] = c.UBYTE8_0;
                bytes[3] = c.UBYTE8_1;
                bytes[0] = c.UBYTE8_2;
                bytes[1] = c.UBYTE8_3;
            }
            else
            {
                bytes[1] = c.UBYTE8_0;
                bytes[0] = c.UBYTE8_1;
                bytes[3] = c.UBYTE8_2;
                bytes[2] = c.UBYTE8_3;
            }

            return bytes;
        }

        public static UInt32 MakeUint32(UInt16 hi16, UInt16 lo16)
        {
            // Example: hi16 0x0001 and lo16 0x0002 give 0x00010002, which is 65538.
            return (UInt32)(hi16 << 16 | lo16);
        }

        public static UInt16 MakeUint16(byte hi8, byte lo8)
        {
            return (UInt16)(hi8 << 8 | lo8);
        }

        public static void GetUint32Hi16Lo16(UInt32 value, out UInt16 hi16, out UInt16 lo16)
        {
            // Division by 65536 takes the upper 16 bits and the remainder takes the lower ones, so
            // 65538 gives hi16 1 and lo16 2, undoing MakeUint32.
            hi16 = (UInt16)(value / (65536/*16×16*/));
            lo16 = (UInt16)(value % (65536/*16×16*/));
        }

        public static void GetUint16Hi8Lo8(UInt16 value, out byte hi16, out byte lo16)
        {
            // Same split at 8 bits: 0x1234 gives 0x12 and 0x34, the inverse of MakeUint16.
            hi16 = (byte)(value / (256));
            lo16 = (byte)(value % (256));
        }

        #endregion  // endof method - 数据转换功能函数
    }

}
