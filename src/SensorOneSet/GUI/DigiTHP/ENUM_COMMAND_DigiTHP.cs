/*
 * Maps DigiTHP command names to integer codes; it holds the same members and values as the DigiTH
 * enum, plus the SOILTYPE and DEBUGENABLE_PASSWORD pairs.
 */
namespace Com.DrasaRen.SensorOneSet.GUI.DigiTHP
{
    public enum ENUM_COMMAND_DigiTHP
    {
        GET_MEASVALUE = 0x000,
        SET_MEASVALUE = 0x001,

        GET_SOILTYPE = 0x030,
        SET_SOILTYPE = 0x031,

        GET_DEBUGENABLE_PASSWORD = 0x0A0,
        SET_DEBUGENABLE_PASSWORD = 0x0A1,

        GET_DEVICE_NAMEVERSION = 0x0B0,
        SET_DEVICE_NAMEVERSION = 0x0B1,

        GET_MODINFO = 0x0C0,
        SET_MODINFO = 0x0C1,

        GET_USART = 0x0D0,
        SET_USART = 0x0D1,

        /// <summary>
        /// GET_USARTADDRESSSWITCH has no SET partner, so the get-plus-one rule for pairs does not
        /// apply to it.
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

        GET_AQPARAMTYPE = 0x0f3,
        SET_AQPARAMTYPE = 0x0f4,
    }
}
