/*
 * Command numbers for this device. The radio and configuration commands start at 0x100, which is
 * above one byte, so a command does not fit in a single byte.
 */
namespace Com.DrasaRen.SensorOneSet.GUI.DAISY10
{
    public enum ENUM_COMMAND_DAISY10
    {
        GET_MEASVALUE = 0,
        SET_MEASVALUE = 1,


        GET_DEBUGENABLE_PASSWORD = 0xa0,
        SET_DEBUGENABLE_PASSWORD = 0xa1,

        GET_DEVICE_NAMEVERSION = 0xb0,
        SET_DEVICE_NAMEVERSION = 0xb1,

        GET_MODINFO = 0xc0,
        SET_MODINFO = 0xc1,

        GET_USART = 0xd0,
        SET_USART = 0xd1,


        GET_RADIOSYNCWORD = 0x100,
        SET_RADIOSYNCWORD = 0x101,

        GET_RADIOADDRESS = 0x102,
        SET_RADIOADDRESS = 0x103,

        GET_RADIOCHANNEL = 0x104,
        SET_RADIOCHANNEL = 0x105,

        GET_RADIOTXPOWER = 0x106,
        SET_RADIOTXPOWER = 0x107,

        GET_RADIOCFG = 0x108,
        SET_RADIOCFG = 0x109,

        GET_MEASPARAMCFG = 0x10A,
        SET_MEASPARAMCFG = 0x10B,

        /// <summary>
        /// This command only reads, with no SET partner, so the next pair starts on an odd GET,
        /// 0x10D.
        /// </summary>
        GET_DEVICESTATUS = 0x010C,

        GET_PARAMTYPES = 0x010D,
        SET_PARAMTYPES = 0x010E
    }
}
