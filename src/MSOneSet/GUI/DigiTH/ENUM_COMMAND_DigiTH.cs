/*
 * Function codes for DigiTH device commands, mostly in GET/SET pairs where SET is GET + 1, for
 * example 0xE7/0xE8 for sensor type. GET_USARTADDRESSSWITCH (0xE0) stands alone, with no SET
 * partner.
 */
namespace Com.DrasaRen.MSOneSet.GUI.DigiTH
{
    /// <summary>
    /// 功能码 定义说明
    /// </summary>
    public enum ENUM_COMMAND_DigiTH : int
    {
        GET_MEASVALUE = 0x00,
        SET_MEASVALUE = 0x01,

        GET_DEVICE_NAMEVERSION = 0xB0,
        SET_DEVICE_NAMEVERSION = 0xB1,

        GET_MODINFO = 0xC0,
        SET_MODINFO = 0xC1,

        GET_USART = 0xD0,
        SET_USART = 0xD1,

        GET_USARTADDRESSSWITCH = 0xE0,

        GET_SENSORTYPE = 0xE7,
        SET_SENSORTYPE = 0xE8,

        GET_OUTPUTTYPE = 0xE9,
        SET_OUTPUTTYPE = 0xEA,

        GET_MSUPPERRANGE = 0xEB,
        SET_MSUPPERRANGE = 0xEC,

        GET_DACCALIB = 0xED,
        SET_DACCALIB = 0xEE,

        GET_DACMODE = 0xEF,
        SET_DACMODE = 0xF0,

        GET_AQPARAMTYPE = 0xF3,
        SET_AQPARAMTYPE = 0xF4
    }
}
