/*
 * Gives names to the integer command codes for DigiTHP, each value written out explicitly, so
 * reordering or inserting members changes no code; in each pair the SET_ value is its GET_ value
 * plus one.
 */
using System;
using System.Windows.Forms;


namespace Com.DrasaRen.MSOneSet.GUI.DigiTHP
{
    //------------------------------------------------------------------------------------------------------------------------//
    //
    // DigiTHP Command Enum
    public enum ENUM_COMMAND_DigiTHP
    {
        GET_MEASVALUE = 0x00,
        SET_MEASVALUE = 0x01,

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
        /// 0xE0 has no SET_ partner, and 0xE1 to 0xE6 are not defined here.
        /// </summary>
        GET_USARTADDRESSSWITCH = 0xE0,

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

        /// <summary>
        /// 0xF3 is GET_AQPARAMTYPE here but GET_ENGCALIB_ACTUALVALUELO in the Flex2100 enum, so a
        /// number read with one of these enums can't be read with another.
        /// </summary>
        GET_AQPARAMTYPE = 0xF3,
        SET_AQPARAMTYPE = 0xF4
    }


}
