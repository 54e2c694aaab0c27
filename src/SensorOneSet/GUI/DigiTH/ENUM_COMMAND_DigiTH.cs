/*
 * Maps DigiTH command names to integer codes, mostly as GET/SET pairs one apart.
 */
namespace Com.DrasaRen.SensorOneSet.GUI.DigiTH
{
    public enum ENUM_COMMAND_DigiTH
    {
        GET_MEASVALUE = 0x000,
        SET_MEASVALUE = 0x001,

        GET_DEVICE_NAMEVERSION = 0x0B0,
        SET_DEVICE_NAMEVERSION = 0x0B1,

        GET_MODINFO = 0x0C0,
        SET_MODINFO = 0x0C1,

        GET_USART = 0x0D0,
        SET_USART = 0x0D1,

        /// <summary>
        /// GET_USARTADDRESSSWITCH is GET-only, so no member of this enum takes 0x0E1.
        /// </summary>
        GET_USARTADDRESSSWITCH = 0x0E0,

        GET_SENSORTYPE = 0x0e7,
        SET_SENSORTYPE = 0x0e8,

        GET_OUTPUTTYPE = 0x0e9,
        SET_OUTPUTTYPE = 0x0ea,

        GET_MSUPPERRANGE = 0x0eb,
        SET_MSUPPERRANGE = 0x0ec,

        GET_DACCALIB = 0x0ed,
        SET_DACCALIB = 0x0ee,

        GET_DACMODE = 0x0ef,
        SET_DACMODE = 0x0f0,

        /// <summary>
        /// 0x0f1 and 0x0f2 are skipped, so this pair starts at 0x0f3.
        /// </summary>
        GET_AQPARAMTYPE = 0x0f3,
        SET_AQPARAMTYPE = 0x0f4,
    }
}
