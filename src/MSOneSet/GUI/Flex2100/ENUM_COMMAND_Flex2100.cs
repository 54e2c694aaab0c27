/*
 * Gives names to the integer command codes for Flex2100, each set explicitly, so member order
 * never changes a value; apart from GET_USARTADDRESSSWITCH, each GET_ has a SET_ one above it, and
 * every code lies from 0x00 to 0xFA, so all fit in one byte.
 */
using System;
using System.Windows.Forms;

namespace Com.DrasaRen.MSOneSet.GUI.Flex2100
{
    //------------------------------------------------------------------------------------------------------------------------//
    //
    // Flex2100 Command Enum

    public enum ENUM_COMMAND_Flex2100
    {
        GET_MEASVALUE = 0x00,
        SET_MEASVALUE = 0x01,

        GET_MEASVALUE_CALIB = 0x10,
        SET_MEASVALUE_CALIB = 0x11,

        GET_ENGCALIB = 0x20,
        SET_ENGCALIB = 0x21,

        GET_SOILTYPE = 0x30,
        SET_SOILTYPE = 0x31,

        GET_FILTERORDER = 0x40,
        SET_FILTERORDER = 0x41,

        GET_DEBUGENABLE_PASSWORD = 0xA0,
        SET_DEBUGENABLE_PASSWORD = 0xA1,

        GET_DEVICE_NAMEVERSION = 0xB0,
        SET_DEVICE_NAMEVERSION = 0xB1,

        GET_MODINFO = 0xC0,
        SET_MODINFO = 0xC1,

        GET_USART = 0xD0,
        SET_USART = 0xD1,

        /// <summary>
        /// GET_USARTADDRESSSWITCH stands alone; the next pair starts at 0xE1, so from there GET_
        /// codes are odd and SET_ codes even.
        /// </summary>
        GET_USARTADDRESSSWITCH = 0xE0,

        GET_FACTORYRAWAD = 0xE1,
        SET_FACTORYRAWAD = 0xE2,

        GET_SENSORTYPE = 0xE7,
        SET_SENSORTYPE = 0xE8,

        GET_OUTPUTTYPE = 0xE9,
        SET_OUTPUTTYPE = 0xEA,

        GET_MSUPPERRANGE = 0xEB,
        SET_MSUPPERRANGE = 0xEC,

        GET_DACCALIB = 0xED,
        SET_DACCALIB = 0xEE,

        GET_DACMODE = 0xEF,
        SET_DACMODE = 0xF0,

        // Light Part Begin

        GET_LUXAMP = 0xF1,
        /// <summary>
        /// 0xF1 and 0xF2 mean the EC calibration pair in the MS10 enum, so the same number stands
        /// for different commands in different enums.
        /// </summary>
        SET_LUXAMP = 0xF2,

        /// <summary>
        /// The four ENGCALIB_ pairs fill 0xF3 to 0xFA with no gap; for example,
        /// GET_ENGCALIB_ACTUALVALUEHI is 0xF7 and its SET_ is 0xF8.
        /// </summary>
        GET_ENGCALIB_ACTUALVALUELO = 0xF3,
        SET_ENGCALIB_ACTUALVALUELO = 0xF4,
        GET_ENGCALIB_EXPECTEDVALUELO = 0xF5,
        SET_ENGCALIB_EXPECTEDVALUELO = 0xF6,
        GET_ENGCALIB_ACTUALVALUEHI = 0xF7,
        SET_ENGCALIB_ACTUALVALUEHI = 0xF8,
        GET_ENGCALIB_EXPECTEDVALUEHI = 0xF9,
        /// <summary>
        /// 0xFA (250) is the largest code in this enum.
        /// </summary>
        SET_ENGCALIB_EXPECTEDVALUEHI = 0xFA
    }

}
