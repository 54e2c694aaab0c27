/*
 * Numbers the DigiTEMP commands: measurement, a temperature unit pair at 0x30, device items from
 * 0xA0 to 0xD0, and sensor settings after 0xE0. Each write is one above its read.
 */
namespace Com.DrasaRen.SensorOneSet.GUI.DigiTEMP
{
    public enum ENUM_COMMAND_DigiTEMP
    {
        GET_MEASVALUE = 0x0001 * 0,
        SET_MEASVALUE = 0x0001 * 1,

        GET_USERCONFIG_TEMPUNIT = 0x0001 * 16 * 3,
        SET_USERCONFIG_TEMPUNIT = 0x0001 * 16 * 3 + 1,

        GET_DEBUGENABLE_PASSWORD = 0x00A0,
        SET_DEBUGENABLE_PASSWORD = 0x00A0 + 1,

        GET_DEVICE_NAMEVERSION = 0x00B0,
        SET_DEVICE_NAMEVERSION = 0x00B0 + 1,

        GET_MODINFO = 0x00C0,
        SET_MODINFO = 0x00C0 + 1,

        GET_USART = 0x00D0,
        SET_USART = 0x00D0 + 1,

        GET_FACTORYRAWAD = 0x00E0 + 0x0001,
        SET_FACTORYRAWAD = 0x00E0 + 0x0001 + 1,

        GET_SENSORTYPE = 0x00E0 + 0x0001 * 7,
        SET_SENSORTYPE = 0x00E0 + 0x0001 * 7 + 1,

        /// <summary>
        /// The temperature sensor and user tag pairs take 0xE9 and 0xEB, the codes that some other
        /// sets use for output type and upper range.
        /// </summary>
        GET_TEMPSENSOR = 0x00E0 + 0x0001 * 9,
        SET_TEMPSENSOR = 0x00E0 + 0x0001 * 9 + 1,

        GET_USERTAG = 0x00E0 + 0x0001 * 11,
        SET_USERTAG = 0x00E0 + 0x0001 * 11 + 1
    }
}
