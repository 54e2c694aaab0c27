/*
 * Numbers the DAISY20 commands. Every name it shares with DAISY10 has the same value, and it adds
 * a CO2 configuration pair after the parameter types.
 */
namespace Com.DrasaRen.SensorOneSet.GUI.DAISY20
{
    public enum ENUM_COMMAND_DAISY20
    {
        GET_MEASVALUE = 0x0001 * 0,
        SET_MEASVALUE = 0x0001 * 1,

        GET_DEBUGENABLE_PASSWORD = 0x00A0,
        SET_DEBUGENABLE_PASSWORD = 0x00A0 + 0x0001 * 1,

        GET_DEVICE_NAMEVERSION = 0x00A0 + 16,
        SET_DEVICE_NAMEVERSION = 0x00A0 + 16 + 0x0001 * 1,

        GET_MODINFO = 0x00A0 + 16 * 2,
        SET_MODINFO = 0x00A0 + 16 * 2 + 0x0001 * 1,

        GET_USART = 0x00A0 + 16 * 3,
        SET_USART = 0x00A0 + 16 * 3 + 0x0001 * 1,

        GET_RADIOSYNCWORD = 0x0100,
        SET_RADIOSYNCWORD = 0x0100 + 0x0001 * 1,

        GET_RADIOADDRESS = 0x0100 + 0x0001 * 2,
        SET_RADIOADDRESS = 0x0100 + 0x0001 * 2 + 0x0001 * 1,

        GET_RADIOCHANNEL = 0x0100 + 0x0001 * 4,
        SET_RADIOCHANNEL = 0x0100 + 0x0001 * 4 + 0x0001 * 1,

        GET_RADIOTXPOWER = 0x0100 + 0x0001 * 6,
        SET_RADIOTXPOWER = 0x0100 + 0x0001 * 6 + 0x0001 * 1,

        GET_RADIOCFG = 0x0100 + 0x0001 * 8,
        SET_RADIOCFG = 0x0100 + 0x0001 * 8 + 0x0001 * 1,

        GET_MEASPARAMCFG = 0x0100 + 0x0001 * 10,
        SET_MEASPARAMCFG = 0x0100 + 0x0001 * 10 + 0x0001 * 1,

        GET_DEVICESTATUS = 0x0100 + 0x0001 * 12,

        GET_PARAMTYPES = 0x0100 + 0x0001 * 13,
        SET_PARAMTYPES = 0x0100 + 0x0001 * 13 + 0x0001 * 1,

        /// <summary>
        /// 0x100 + 15 gives 0x10F for the read and 0x110 for the write, right after the parameter
        /// type write at 0x10E.
        /// </summary>
        GET_CO2CONFIG = 0x0100 + 0x0001 * 15,
        SET_CO2CONFIG = 0x0100 + 0x0001 * 15 + 0x0001 * 1
    }
}
