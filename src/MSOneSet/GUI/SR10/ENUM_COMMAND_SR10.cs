/*
 * Gives names to the integer command codes for SR10, all as GET_/SET_ pairs with SET_ one above
 * GET_, running from 0x00 to 0xF0; every value is explicit, so member order does not matter.
 */
using System;
using System.Windows.Forms;


namespace Com.DrasaRen.MSOneSet.GUI.SR10
{
    //------------------------------------------------------------------------------------------------------------------------//
    //
    // SR10 Command Enum
    public enum ENUM_COMMAND_SR10
    {

        GET_MEASVALUE = 0x00,
        SET_MEASVALUE = 0x01,

        GET_MEASVALUE_CALIB = 0x10,
        SET_MEASVALUE_CALIB = 0x11,

        GET_ENGCALIB = 0x20,
        SET_ENGCALIB = 0x21,

        /// <summary>
        /// There are no codes between 0x21 and 0xA0, since this enum has neither SOILTYPE nor
        /// FILTERORDER.
        /// </summary>
        GET_DEBUGENABLE_PASSWORD = 0xA0,
        SET_DEBUGENABLE_PASSWORD = 0xA1,

        GET_DEVICE_NAMEVERSION = 0xB0,
        SET_DEVICE_NAMEVERSION = 0xB1,

        GET_MODINFO = 0xC0,
        SET_MODINFO = 0xC1,

        GET_USART = 0xD0,
        SET_USART = 0xD1,

        /// <summary>
        /// 0xE0 is not defined, so from 0xE1 on, GET_ codes are odd and SET_ codes even.
        /// </summary>
        GET_FACTORYRAWAD = 0xE1,
        SET_FACTORYRAWAD = 0xE2,

        GET_ENGCALIBAIR = 0xE3,
        SET_ENGCALIBAIR = 0xE4,

        GET_ENGCALIBWATER = 0xE5,
        SET_ENGCALIBWATER = 0xE6,

        GET_SENSORTYPE = 0xE7,
        SET_SENSORTYPE = 0xE8,

        GET_OUTPUTTYPE = 0xE9,
        SET_OUTPUTTYPE = 0xEA,

        /// <summary>
        /// MSUPPERRANGE is 0xEB/0xEC, as in the moisture enums.
        /// </summary>
        GET_MSUPPERRANGE = 0xEB,
        SET_MSUPPERRANGE = 0xEC,

        GET_DACCALIB = 0xED,
        SET_DACCALIB = 0xEE,

        GET_DACMODE = 0xEF,
        /// <summary>
        /// 0xF0 (240) is the largest code, so every value here fits in one byte.
        /// </summary>
        SET_DACMODE = 0xF0

    }   
    
}
