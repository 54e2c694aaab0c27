using System;

namespace Com.DrasaRen.SensorOneSet.GUI.ALS10
{
    /// <summary>
    /// Codes come in GET/SET pairs where SET is GET plus one. Up to 0xD1 the pairs start 16 apart.
    /// </summary>
    public enum ENUM_COMMAND_ALS10
    {
        GET_MEASVALUE = 0, //0x0000
        SET_MEASVALUE = 1, //0x0001

        GET_MEASVALUE_CALIB = 16, //0x0010
        SET_MEASVALUE_CALIB = 17, //0x0011

        GET_ENGCALIB = 32, //0x0020
        SET_ENGCALIB = 33, //0x0021
 

        GET_SOILTYPE = 48, //0x0030
        SET_SOILTYPE = 49, //0x0031

        GET_FILTERORDER = 64, //0x0040
        SET_FILTERORDER = 65, //0x0041
 
        GET_DEBUGENABLE_PASSWORD = 0xa0, //0x00A0
        SET_DEBUGENABLE_PASSWORD = 0xa1, //0x00A1

        GET_DEVICE_NAMEVERSION = 0xb0, //0x00B0
        SET_DEVICE_NAMEVERSION = 0xb1, //0x00B1

        GET_MODINFO = 0xc0, //0x00C0
        SET_MODINFO = 0xc1, //0x00C1

        GET_USART = 0xd0, //0x00D0
        SET_USART = 0xd1, //0x00D1
 
        /// <summary>
        /// Read-only, with no SET partner; the pairing carries on from 0xE1.
        /// </summary>
        GET_USARTADDRESSSWITCH = 0xe0, //0x00E0

        GET_FACTORYRAWAD = 0xe1, //0x00E1
        SET_FACTORYRAWAD = 0xe2, //0x00E2

        /// <summary>
        /// From here codes are written in decimal: 231 is 0xE7, which leaves a gap after 0xE2.
        /// </summary>
        GET_SENSORTYPE = 231, //Sensor Type=light range
        SET_SENSORTYPE = 232,

        GET_OUTPUTTYPE = 233,//Analog output type
        SET_OUTPUTTYPE = 234,

        GET_MSUPPERRANGE = 235,//Upper limit of measurement=90000 lx
        SET_MSUPPERRANGE = 236,

        GET_DACCALIB = 237,//Analog Output Calibration
        SET_DACCALIB = 238,

        GET_DACMODE = 239,//Analog Output test

        SET_DACMODE = 240,


        GET_LUXAMP = 241,//Sensor multiplication factor =x1
        SET_LUXAMP = 242,
 

        GET_ENGCALIB_ACTUALVALUELO = 243,//Low actual value
        SET_ENGCALIB_ACTUALVALUELO = 244,

        GET_ENGCALIB_EXPECTEDVALUELO = 245,//Low expected  value
        SET_ENGCALIB_EXPECTEDVALUELO = 246,

        GET_ENGCALIB_ACTUALVALUEHI = 247,//High actual value
        SET_ENGCALIB_ACTUALVALUEHI = 248,

        GET_ENGCALIB_EXPECTEDVALUEHI = 249,//High expected value
        SET_ENGCALIB_EXPECTEDVALUEHI = 250,

    }
}
