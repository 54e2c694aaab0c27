/*
 * Command numbers for this device, laid out like DAISY10 through 0x10E, with one more pair for CO2
 * configuration.
 */
namespace Com.DrasaRen.SensorOneSet.GUI.DAISY20
{
    public enum ENUM_COMMAND_DAISY20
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
        /// This command only reads, which shifts the following pairs so that GET falls on odd
        /// numbers.
        /// </summary>
        GET_DEVICESTATUS = 0x010C,

        GET_PARAMTYPES = 0x010D,
        SET_PARAMTYPES = 0x010E,

        /// <summary>
        /// The pair 0x10F and 0x110 continues the odd GET, even SET layout left after
        /// GET_DEVICESTATUS.
        /// </summary>
        GET_CO2CONFIG = 0x010F,
        SET_CO2CONFIG = 0x0110
    }
}
