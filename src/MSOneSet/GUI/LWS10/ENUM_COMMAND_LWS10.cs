/*
 * Gives names to the integer command codes for LWS10 as GET_/SET_ pairs, each SET_ exactly one
 * above its GET_, running from 0x00 to 0xF0 with gaps between groups.
 */
using System;
using System.Windows.Forms;


namespace Com.DrasaRen.MSOneSet.GUI.LWS10
{
    //------------------------------------------------------------------------------------------------------------------------//
    //
    // LWS10 Command Enum

    public enum ENUM_COMMAND_LWS10
    {
        GET_MEASVALUE = 0x00,
        SET_MEASVALUE = 0x01,

        GET_MEASVALUE_CALIB = 0x10,
        SET_MEASVALUE_CALIB = 0x11,

        GET_ENGCALIB = 0x20,
        SET_ENGCALIB = 0x21,

        GET_SOILTYPE = 0x30,
        SET_SOILTYPE = 0x31,

        GET_DEBUGENABLE_PASSWORD = 0xA0,
        SET_DEBUGENABLE_PASSWORD = 0xA1,

        GET_DEVICE_NAMEVERSION = 0xB0,
        SET_DEVICE_NAMEVERSION = 0xB1,

        GET_MODINFO = 0xC0,
        SET_MODINFO = 0xC1,

        GET_USART = 0xD0,
        SET_USART = 0xD1,

        /// <summary>
        /// Without 0xE0, the codes 0xE1 to 0xF0 form eight unbroken pairs, and in each of them GET_
        /// is odd and SET_ is even, the reverse of the pairs above.
        /// </summary>
        GET_FACTORYRAWAD = 0xE1,
        SET_FACTORYRAWAD = 0xE2,

        GET_ENGCALIBAIR = 0xE3,
        SET_ENGCALIBAIR = 0xE4,

        GET_ENGCALIBWATER = 0xE5,
        SET_ENGCALIBWATER = 0xE6,

        /// <summary>
        /// 0xE7 to 0xF0 carry the same names and numbers as in the DigiTHP enum.
        /// </summary>
        GET_SENSORTYPE = 0xE7,
        SET_SENSORTYPE = 0xE8,

        GET_OUTPUTTYPE = 0xE9,
        SET_OUTPUTTYPE = 0xEA,

        GET_MSUPPERRANGE = 0xEB,
        SET_MSUPPERRANGE = 0xEC,

        GET_DACCALIB = 0xED,
        SET_DACCALIB = 0xEE,

        GET_DACMODE = 0xEF,
        /// <summary>
        /// 0xF0 (240) is the largest code here.
        /// </summary>
        SET_DACMODE = 0xF0
    }

}
