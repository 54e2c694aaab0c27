using System;
using System.Runtime.InteropServices;

namespace Com.DrasaRen.SensorOneSet.Common
{
    //Only for Direct Modbus and Sensor Over RAIN operation
    //For ASCII command, using other struct
    //Data of Modbus protocol 
    [StructLayoutAttribute(LayoutKind.Explicit)] 
    public struct DataUnion
    {
     
        /// <summary>
        /// All fields overlay the same four bytes, so writing one changes the others. For example,
        /// INT32 = 0x00010002 gives USHORT16_0 = 2 and USHORT16_1 = 1 on a little-endian machine.
        /// </summary>
        [FieldOffset(0)] public float Float0;

        //INT32  
        [FieldOffset(0)] public Int32 INT32;

        //UINT32  
        [FieldOffset(0)] public UInt32 UINT32;

        // SHORT16 
        [FieldOffset(0)] public Int16 SHORT16_0;
        /// <summary>
        /// Offset 2 is the upper 16 bits of INT32 only on little-endian hardware.
        /// </summary>
        [FieldOffset(2)] public Int16 SHORT16_1;

        // USHORT16 
        [FieldOffset(0)] public UInt16 USHORT16_0;
        [FieldOffset(2)] public UInt16 USHORT16_1;

        //U-BYTE  
        [FieldOffset(0)] public Byte UBYTE8_0;
        [FieldOffset(1)] public Byte UBYTE8_1;
        [FieldOffset(2)] public Byte UBYTE8_2;
        [FieldOffset(3)] public Byte UBYTE8_3;

        //S-BYTE  
        [FieldOffset(0)] public sbyte SBYTE8_0;
        [FieldOffset(1)] public sbyte SBYTE8_1;
        [FieldOffset(2)] public sbyte SBYTE8_2;
        [FieldOffset(3)] public sbyte SBYTE8_3;

    }
}
