/*
 * Numbers the second-generation DigiTHP commands. It follows the DigiTEMP layout rather than
 * DigiTHP's, and every name it shares with DigiTEMP has the same value.
 */
namespace Com.DrasaRen.SensorOneSet.GUI.DigiTHPGen2
{
    public enum ENUM_COMMAND_DigiTHPGen2
    {
        GET_MEASVALUE = 0x0001 * 0,
        /// <summary>
        /// Takes code 2, while other sets put SET_MEASVALUE at 1; this set has no measurement write
        /// code.
        /// </summary>
        GET_MEASVALUE_FLOAT = 0x0001 * 2,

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

        GET_SENSORTYPE = 0x00E0 + 0x0001 * 7,
        SET_SENSORTYPE = 0x00E0 + 0x0001 * 7 + 1,

        GET_TEMPSENSOR = 0x00E0 + 0x0001 * 9,
        SET_TEMPSENSOR = 0x00E0 + 0x0001 * 9 + 1,

        GET_USERTAG = 0x00E0 + 0x0001 * 11,
        SET_USERTAG = 0x00E0 + 0x0001 * 11 + 1
    }
}
