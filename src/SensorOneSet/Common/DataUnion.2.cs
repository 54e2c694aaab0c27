/*
 * Overlays one 4-byte value so the same bits can be read as a float, a signed or unsigned 32-bit
 * integer, two 16-bit halves or four bytes. Writing any member changes all the others. Which half
 * or byte is lowest follows the machine's byte order.
 */
using System;
using System.Runtime.InteropServices;

namespace Com.DrasaRen.SensorOneSet.Common
{
    [StructLayout(LayoutKind.Explicit)]
    public struct DataUnion
    {
        [FieldOffset(0)]
        public float Float0; 

        [FieldOffset(0)]
        public Int32 INT32;

        [FieldOffset(0)]
        public UInt32 UINT32;

        /// <summary>
        /// On a little-endian machine SHORT16_0 is the low half of INT32. For example, INT32
        /// 0x00020001 reads as SHORT16_0 = 1 and SHORT16_1 = 2, and UBYTE8_0 = 1.
        /// </summary>
        [FieldOffset(0)]
        public Int16 SHORT16_0;

        [FieldOffset(2)]
        public Int16 SHORT16_1;

        [FieldOffset(0)]
        public UInt16 USHORT16_0;

        [FieldOffset(2)]
        public UInt16 USHORT16_1;

        [FieldOffset(0)]
        public byte UBYTE8_0;

        [FieldOffset(1)]
        public byte UBYTE8_1;

        [FieldOffset(2)]
        public byte UBYTE8_2;

        [FieldOffset(3)]
        public byte UBYTE8_3;

        [FieldOffset(0)]
        public sbyte SBYTE8_0;

        [FieldOffset(1)]
        public sbyte SBYTE8_1;

        [FieldOffset(2)]
        public sbyte SBYTE8_2;

        [FieldOffset(3)]
        public sbyte SBYTE8_3;

    }
}
