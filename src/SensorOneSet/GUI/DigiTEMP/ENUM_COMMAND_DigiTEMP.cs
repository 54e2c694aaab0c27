/*
 * Maps DigiTEMP command names to fixed integer codes, with each GET paired with a SET one higher.
 */
namespace Com.DrasaRen.SensorOneSet.GUI.DigiTEMP
{
    public enum ENUM_COMMAND_DigiTEMP
    {
        GET_MEASVALUE = 0x000,
        SET_MEASVALUE = 0x001,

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
        /// Lower-case hex such as 0x0e1 is the same value as 0xE1; the codes from 0x0e3 to 0x0e6
        /// are left unused.
        /// </summary>
        GET_FACTORYRAWAD = 0x0e1,
        SET_FACTORYRAWAD = 0x0e2,

        GET_SENSORTYPE = 0x0e7,
        SET_SENSORTYPE = 0x0e8,

        GET_TEMPSENSOR = 0x0e9,
        SET_TEMPSENSOR = 0x0ea,

        GET_USERTAG = 0x0eb,
        SET_USERTAG = 0x0ec,
    }
}
