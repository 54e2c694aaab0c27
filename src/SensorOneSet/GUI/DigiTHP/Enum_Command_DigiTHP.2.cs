/*
 * Numbers the DigiTHP commands: the DigiTH set plus a soil type pair at 0x30 and 0x31 and a debug
 * password pair at 0xA0 and 0xA1. Every name it shares with DigiTH has the same value.
 */
namespace Com.DrasaRen.SensorOneSet.GUI.DigiTHP
{
    public enum ENUM_COMMAND_DigiTHP
    {
        GET_MEASVALUE = 0x0001 * 0,
        SET_MEASVALUE = 0x0001 * 1,

        GET_SOILTYPE = 0x0001 * 16 * 3,
        SET_SOILTYPE = 0x0001 * 16 * 3 + 1,

        GET_DEBUGENABLE_PASSWORD = 0x00A0,
        SET_DEBUGENABLE_PASSWORD = 0x00A0 + 1,

        GET_DEVICE_NAMEVERSION = 0x00B0,
        SET_DEVICE_NAMEVERSION = 0x00B0 + 1,

        GET_MODINFO = 0x00C0,
        SET_MODINFO = 0x00C0 + 1,

        GET_USART = 0x00D0,
        SET_USART = 0x00D0 + 1,

        /// <summary>
        /// A read-only code; the next pair starts at 0xE7.
        /// </summary>
        GET_USARTADDRESSSWITCH = 0x00E0,

        GET_SENSORTYPE = 0x00E0 + 0x0001 * 7,
        SET_SENSORTYPE = 0x00E0 + 0x0001 * 7 + 1,

        GET_OUTPUTTYPE = 0x00E0 + 0x0001 * 9,
        SET_OUTPUTTYPE = 0x00E0 + 0x0001 * 9 + 1,

        GET_MSUPPERRANGE = 0x00E0 + 0x0001 * 11,
        SET_MSUPPERRANGE = 0x00E0 + 0x0001 * 11 + 1,

        GET_DACCALIB = 0x00E0 + 0x0001 * 13,
        SET_DACCALIB = 0x00E0 + 0x0001 * 13 + 1,

        GET_DACMODE = 0x00E0 + 0x0001 * 15,
        SET_DACMODE = 0x00E0 + 0x0001 * 15 + 1,


        /// <summary>
        /// 0xE0 + 19 = 0xF3, the same value DigiTH uses for this name.
        /// </summary>
        GET_AQPARAMTYPE = 0x00E0 + 0x0001 * 19,
        SET_AQPARAMTYPE = 0x00E0 + 0x0001 * 19 + 1
    }
}
