/*
 * Command numbers for this device. Reads and writes come as adjacent pairs, with an even GET below
 * 0xE0 and an odd GET from 0xE1 upward.
 */
namespace Com.DrasaRen.SensorOneSet.GUI.CD10
{
    public enum ENUM_COMMAND_CD10
    {
        GET_MEASVALUE = 0, //0x0000
        SET_MEASVALUE = 1, //0x0001

        GET_MEASVALUE_CALIB = 16,
        SET_MEASVALUE_CALIB = 17,

        GET_ENGCALIB = 32,
        SET_ENGCALIB = 33,


        GET_SOILTYPE = 48,
        SET_SOILTYPE = 49,


        /// <summary>
        /// This pair follows the soil type pair directly, taking the next two free numbers, 50 and
        /// 51.
        /// </summary>
        GET_AQPARAMTYPE = 50,
        SET_AQPARAMTYPE = 51,


        GET_DEBUGENABLE_PASSWORD = 0xa0,
        SET_DEBUGENABLE_PASSWORD = 0xa1,

        GET_DEVICE_NAMEVERSION = 0xb0,
        SET_DEVICE_NAMEVERSION = 0xb1,

        GET_MODINFO = 0xc0, //0x00C0
        SET_MODINFO = 0xc1, //0x00C1

        GET_USART = 0xd0,
        SET_USART = 0xd1,

        /// <summary>
        /// From here on GET is odd and SET even, for example 225 and 226, then 231 and 232.
        /// </summary>
        GET_FACTORYRAWAD = 0xe1,
        SET_FACTORYRAWAD = 0xe2,

        GET_SENSORTYPE = 231,
        SET_SENSORTYPE = 232,

        GET_OUTPUTTYPE = 233,
        SET_OUTPUTTYPE = 234,

        GET_MSUPPERRANGE = 235,
        SET_MSUPPERRANGE = 236,

        GET_DACCALIB = 237,
        SET_DACCALIB = 238,

        GET_DACMODE = 239,
        SET_DACMODE = 240,
    }
}
