/*
 * Maps ECTDS10 command names to integer codes, mostly as GET/SET pairs one apart, in a low block
 * up to 0xf0 and a high block from 0x10E3.
 */
namespace Com.DrasaRen.SensorOneSet.GUI.ECTDS10
{
    public enum ENUM_COMMAND_ECTDS10
    {
        GET_MEASVALUE = 0x00,
        SET_MEASVALUE = 0x01,

        GET_MEASVALUE_CALIB = 0x10,
        SET_MEASVALUE_CALIB = 0x11,

        GET_ENGCALIB = 0x20,
        SET_ENGCALIB = 0x21,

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

        GET_OUTPUTTYPE = 0xe9,
        SET_OUTPUTTYPE = 0xea,

        GET_PHRANGE = 0xeb,
        SET_PHRANGE = 0xec,

        GET_DACCALIB = 0xed,
        SET_DACCALIB = 0xee,

        GET_DACMODE = 0xef,
        SET_DACMODE = 0xf0,

        GET_ENGCALIBPH4 = 0x10E3,
        SET_ENGCALIBPH4 = 0x10E4,

        GET_ENGCALIBPH7 = 0x10E5,
        SET_ENGCALIBPH7 = 0x10E6,

        /// <summary>
        /// Three SET-only codes follow the ENGCALIBPH pairs at 0x10E9 to 0x10EB, and 0x10E7 and
        /// 0x10E8 are left unused here.
        /// </summary>
        SET_PH4 = 0x10E9,
        SET_PH7 = 0x10EA,
        SET_ECTDS10 = 0x10EB,

        /// <summary>
        /// The ADCALIB pairs start at 0x10F3, leaving 0x10EC to 0x10F2 unused; each GET again has
        /// its SET one higher.
        /// </summary>
        GET_ADCALIB_NC_OHM = 0x10F3,
        SET_ADCALIB_NC_OHM = 0x10F4,
        GET_ADCALIB_100_OHM = 0x10F5,
        SET_ADCALIB_100_OHM = 0x10F6,
    }
}
