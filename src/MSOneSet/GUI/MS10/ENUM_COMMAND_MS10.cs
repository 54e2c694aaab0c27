/*
 * Gives names to the integer command codes for MS10 as GET_/SET_ pairs, each SET_ one above its
 * GET_; the EC pairs use lower numbers than the same names in the MEC10 and MT10 enums, so a name
 * does not fix its number across these enums.
 */
using System;
using System.Windows.Forms;


namespace Com.DrasaRen.MSOneSet.GUI.MS10
{
    //------------------------------------------------------------------------------------------------------------------------//
    //
    // MS10 Command Enum

    public enum ENUM_COMMAND_MS10
    {
        GET_MEASVALUE = 0x00,
        SET_MEASVALUE = 0x01,

        GET_MEASVALUE_CALIB = 0x10,
        SET_MEASVALUE_CALIB = 0x11,

        GET_ENGCALIB = 0x20,
        SET_ENGCALIB = 0x21,

        GET_SOILTYPE = 0x30,
        SET_SOILTYPE = 0x31,

        GET_AQPARAMTYPE = 0x32,
        SET_AQPARAMTYPE = 0x33,

        GET_FILTERORDER = 0x40,
        SET_FILTERORDER = 0x41,

        /// <summary>
        /// No codes lie between 0x41 and 0xA0.
        /// </summary>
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

        GET_ENGCALIBAIR = 0xE3,
        SET_ENGCALIBAIR = 0xE4,

        GET_ENGCALIBWATER = 0xE5,
        SET_ENGCALIBWATER = 0xE6,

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

        // EC Part Begin

        GET_ECCALIB = 0xF1,
        /// <summary>
        /// Here the EC pairs fill 0xF1 to 0xFA straight after SET_DACMODE: ECCALIB is 0xF1/0xF2,
        /// while the MEC10 enum puts it at 0xF5/0xF6.
        /// </summary>
        SET_ECCALIB = 0xF2,

        GET_TEMPCALIB = 0xF3,
        /// <summary>
        /// TEMPCALIB is 0xF3/0xF4 here, against 0xFF/0x100 in the MS20 enum.
        /// </summary>
        SET_TEMPCALIB = 0xF4,

        GET_ECUPPERRANGE = 0xF5,
        SET_ECUPPERRANGE = 0xF6,

        GET_VWCECCOMPENSATE = 0xF7,
        SET_VWCECCOMPENSATE = 0xF8,

        GET_TEMPSENSORSEL = 0xF9,
        SET_TEMPSENSORSEL = 0xFA,

        /// <summary>
        /// 0xFB to 0x10C are unused; the EP pairs at 0x10D to 0x110 have the same numbers as in the
        /// MEC10, MS20 and MT10 enums.
        /// </summary>
        GET_EPCALIBSEG = 0x10D,
        SET_EPCALIBSEG = 0x10E,

        GET_EPCALIBSEGCOFF = 0x10F,
        /// <summary>
        /// 0x110 (272) is the largest code and does not fit in one byte.
        /// </summary>
        SET_EPCALIBSEGCOFF = 0x110
    }

}
