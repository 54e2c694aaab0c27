/*
 * Overlays a float, 32-bit integers, two 16-bit halves and four bytes on the same four bytes, so a
 * value written through one field can be read back through another with no conversion. Byte order
 * follows the machine: on a little-endian machine, INT32 = 0x12345678 gives UBYTE8_0 = 0x78 and
 * USHORT16_1 = 0x1234.
 */
using System.Runtime.InteropServices;

namespace Com.DrasaRen.MSOneSet.Common
{
    /// <summary>
    /// 不同类型数据的存贮方式
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct DataUnion
    {
        [FieldOffset(0)]
        public float Float0;

        [FieldOffset(0)]
        public int INT32;

        [FieldOffset(0)]
        public uint UINT32;

        [FieldOffset(0)]
        public short SHORT16_0;

        [FieldOffset(2)]
        public short SHORT16_1;

        [FieldOffset(0)]
        public ushort USHORT16_0;

        [FieldOffset(2)]
        public ushort USHORT16_1;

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
