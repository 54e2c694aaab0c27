/*
 * Maps DigiTHPGen2 command names to integer codes, all in GET/SET pairs one apart except the two
 * GET_MEASVALUE members.
 */
namespace Com.DrasaRen.SensorOneSet.GUI.DigiTHPGen2
{
    public enum ENUM_COMMAND_DigiTHPGen2
    {
        GET_MEASVALUE = 0x000,
        /// <summary>
        /// GET_MEASVALUE_FLOAT is 0x002 here but 0x001 in the DigiTS enum, so a member name alone
        /// does not fix its code across enums.
        /// </summary>
        GET_MEASVALUE_FLOAT = 0x002,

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

        GET_SENSORTYPE = 0x0e7,
        SET_SENSORTYPE = 0x0e8,

        GET_TEMPSENSOR = 0x0e9,
        SET_TEMPSENSOR = 0x0ea,

        GET_USERTAG = 0x0eb,
        SET_USERTAG = 0x0ec,
    }
}
