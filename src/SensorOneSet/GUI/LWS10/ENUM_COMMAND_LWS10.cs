/*
 * Maps LWS10 command names to integer codes from 0x00 to 0xf0, with each GET paired with a SET one
 * higher.
 */
namespace Com.DrasaRen.SensorOneSet.GUI.LWS10
{
    public enum ENUM_COMMAND_LWS10
    {
        GET_MEASVALUE = 0x00,
        SET_MEASVALUE = 0x01,

        GET_MEASVALUE_CALIB = 0x10,
        SET_MEASVALUE_CALIB = 0x11,

        GET_ENGCALIB = 0x20,
        SET_ENGCALIB = 0x21,

        GET_USERCONFIG = 0x30,
        SET_USERCONFIG = 0x31,

        GET_DEBUGENABLE_PASSWORD = 0xA0,
        SET_DEBUGENABLE_PASSWORD = 0xA1,

        GET_DEVICE_NAMEVERSION = 0xB0,
        SET_DEVICE_NAMEVERSION = 0xB1,

        GET_MODINFO = 0xC0,
        SET_MODINFO = 0xC1,

        GET_USART = 0xD0,
        SET_USART = 0xD1,

        /// <summary>
        /// From 0xE1 to 0xf0 the pairs are packed with no gaps, so a new pair cannot be placed in
        /// this span without renumbering.
        /// </summary>
        GET_FACTORYRAWAD = 0xE1,
        SET_FACTORYRAWAD = 0xE2,

        GET_ENGCALIBAIR = 0xE3,
        SET_ENGCALIBAIR = 0xE4,

        GET_ENGCALIBWATER = 0xE5,
        SET_ENGCALIBWATER = 0xE6,

        GET_SENSORTYPE = 0xE7,
        SET_SENSORTYPE = 0xE8,

        GET_OUTPUTTYPE = 0xe9,
        SET_OUTPUTTYPE = 0xea,

        GET_MSUPPERRANGE = 0xeb,
        SET_MSUPPERRANGE = 0xec,

        GET_DACCALIB = 0xed,
        SET_DACCALIB = 0xee,

        /// <summary>
        /// A member added after SET_DACMODE with no initializer would take 0xf1.
        /// </summary>
        GET_DACMODE = 0xef,
        SET_DACMODE = 0xf0,
    }
}
