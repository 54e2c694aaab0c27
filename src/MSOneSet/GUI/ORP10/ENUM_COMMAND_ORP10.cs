/*
 * Gives names to the integer command codes for ORP10, each set explicitly; the members after the
 * PH & ORP marker are written as 16 * 256 + n, which puts 16 in the second byte above a low byte
 * n, so they are told apart from the one-byte codes only by that upper byte.
 */
using System;
using System.Windows.Forms;


namespace Com.DrasaRen.MSOneSet.GUI.ORP10
{
    //------------------------------------------------------------------------------------------------------------------------//
    //
    // ORP10 Command Enum

    public enum ENUM_COMMAND_ORP10
    {

        GET_MEASVALUE = 0x00,
        SET_MEASVALUE = 0x01,

        GET_MEASVALUE_CALIB = 0x10,
        SET_MEASVALUE_CALIB = 0x11,

        GET_ENGCALIB = 0x20,
        SET_ENGCALIB = 0x21,

        /// <summary>
        /// TEMPCOMPENSATE holds 0x30/0x31, the numbers that SOILTYPE has in the moisture enums.
        /// </summary>
        GET_TEMPCOMPENSATE = 0x30,
        SET_TEMPCOMPENSATE = 0x31,

        GET_DEBUGENABLE_PASSWORD = 0xA0,
        SET_DEBUGENABLE_PASSWORD = 0xA1,

        GET_DEVICE_NAMEVERSION = 0xB0,
        SET_DEVICE_NAMEVERSION = 0xB1,

        GET_MODINFO = 0xC0,
        SET_MODINFO = 0xC1,

        GET_USART = 0xD0,
        SET_USART = 0xD1,

        GET_FACTORYRAWAD = 0xE1,
        SET_FACTORYRAWAD = 0xE2,

        GET_SENSORTYPE = 0xE7,
        SET_SENSORTYPE = 0xE8,

        GET_OUTPUTTYPE = 0xE9,
        SET_OUTPUTTYPE = 0xEA,

        /// <summary>
        /// PHRANGE is 0xEB/0xEC, the numbers that MSUPPERRANGE has in the other enums.
        /// </summary>
        GET_PHRANGE = 0xEB,
        SET_PHRANGE = 0xEC,

        GET_DACCALIB = 0xED,
        SET_DACCALIB = 0xEE,

        GET_DACMODE = 0xEF,
        SET_DACMODE = 0xF0,
        
        // PH & ORP part begin

        GET_ENGCALIBPH4 = 16 * 256 + 227,
        /// <summary>
        /// GET_ENGCALIBPH4 is 16 * 256 + 227 = 4323 (0x10E3); its low byte 0xE3 alone matches no
        /// member of this enum.
        /// </summary>
        SET_ENGCALIBPH4 = 16 * 256 + 228,

        GET_ENGCALIBPH7 = 16 * 256 + 229,
        SET_ENGCALIBPH7 = 16 * 256 + 230,

        GET_ENGCALIBORP10 = 16 * 256 + 231,
        SET_ENGCALIBORP10 = 16 * 256 + 232,

        /// <summary>
        /// SET_PH4, SET_PH7 and SET_ORP10 have no GET_ partner and take 233, 234 and 235 above 16 *
        /// 256.
        /// </summary>
        SET_PH4 = 16 * 256 + 233,
        SET_PH7 = 16 * 256 + 234,
        /// <summary>
        /// SET_ORP10 is 4331 (0x10EB), and its low byte 0xEB equals GET_PHRANGE, so only the full
        /// value separates them.
        /// </summary>
        SET_ORP10 = 16 * 256 + 235

    }

}
