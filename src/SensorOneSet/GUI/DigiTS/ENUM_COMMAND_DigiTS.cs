/*
 * Maps DigiTS command names to integer codes, mostly as GET/SET pairs one apart up to 0x0f4,
 * followed by single SET codes after GET_SEARCHSENSOR.
 */
namespace Com.DrasaRen.SensorOneSet.GUI.DigiTS
{
    public enum ENUM_COMMAND_DigiTS
    {
        GET_MEASVALUE = 0x000,
        GET_MEASVALUE_FLOAT = 0x001,

        GET_USERCONFIG_TEMPUNIT = 0x030,
        SET_USERCONFIG_TEMPUNIT = 0x031,

        GET_DEBUGENABLE_PASSWORD = 0x0A0,
        SET_DEBUGENABLE_PASSWORD = 0x0A1,

        GET_DEVICE_NAMEVERSION = 0x0B0,
        SET_DEVICE_NAMEVERSION = 0x0B1,

        GET_MODINFO = 0x0C0,
        SET_MODINFO = 0x0C1,

        GET_USART = 0x0D0,
        SET_USART = 0x0D1,

        /// <summary>
        /// GET_DEBUG_FLOAT stands alone, and 0x0e2 through 0x0e6 are unused.
        /// </summary>
        GET_DEBUG_FLOAT = 0x0e1,

        GET_SENSORTYPE = 0x0e7,
        SET_SENSORTYPE = 0x0e8,

        GET_TEMPSENSOR = 0x0e9,
        SET_TEMPSENSOR = 0x0ea,

        GET_USERTAG = 0x0eb,
        SET_USERTAG = 0x0ec,

        GET_TEMPSERIALNUMBER = 0x0ed,
        SET_TEMPSERIALNUMBER = 0x0ee,

        GET_TEMPLOCATIONNUMBER = 0x0ef,
        SET_TEMPLOCATIONNUMBER = 0x0f0,

        GET_TEMPDEPTHVALUE = 0x0f1,
        SET_TEMPDEPTHVALUE = 0x0f2,

        GET_DEFADDR = 0x0f3,
        SET_DEFADDR = 0x0f4,

        /// <summary>
        /// From GET_SEARCHSENSOR on, the codes run one apart from 0x0f5 to 0x0f9, and the four
        /// members after it are SET-only.
        /// </summary>
        GET_SEARCHSENSOR = 0x0f5,
        SET_REGCLEAR = 0x0f6,
        SET_RESETFACTORY = 0x0f7,
        SET_RESETSYSTEM = 0x0f8,

        /// <summary>
        /// A member added after this one with no initializer would take 0x0fa.
        /// </summary>
        SET_RESTOREDEFAULTSLAVEADDRESS = 0x0f9
    }
}
