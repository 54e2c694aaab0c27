/*
 * Numbers the DAISY10 commands. The device items are computed as 0xA0 plus multiples of 16, which
 * gives 0xA0, 0xB0, 0xC0 and 0xD0. Radio and measurement settings form their own block starting at
 * 0x100, with each write one above its read.
 */
namespace Com.DrasaRen.SensorOneSet.GUI.DAISY10
{
    public enum ENUM_COMMAND_DAISY10
    {
            GET_MEASVALUE = 0x0001 * 0,
            SET_MEASVALUE = 0x0001 * 1,

            GET_DEBUGENABLE_PASSWORD = 0x00A0,
            SET_DEBUGENABLE_PASSWORD = 0x00A0 + 0x0001*1,

            /// <summary>
            /// 0xA0 + 16 = 0xB0, 0xA0 + 32 = 0xC0 and 0xA0 + 48 = 0xD0.
            /// </summary>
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
            SET_RADIOCHANNEL =  0x0100 +  0x0001 * 4 + 0x0001 * 1,

            GET_RADIOTXPOWER = 0x0100 + 0x0001 * 6,
            SET_RADIOTXPOWER = 0x0100 + 0x0001 * 6 + 0x0001 * 1,

            GET_RADIOCFG = 0x0100 + 0x0001 * 8,
            SET_RADIOCFG = 0x0100 + 0x0001 * 8 + 0x0001 * 1,
            
            GET_MEASPARAMCFG = 0x0100 + 0x0001 * 10,
            SET_MEASPARAMCFG = 0x0100 + 0x0001 * 10 + 0x0001 * 1,

            /// <summary>
            /// The device status read has no write code, so the parameter type pair starts at 0x10D
            /// instead of 0x10E.
            /// </summary>
            GET_DEVICESTATUS = 0x0100 + 0x0001 * 12,

            GET_PARAMTYPES = 0x0100 + 0x0001 * 13,
            SET_PARAMTYPES = 0x0100 + 0x0001 * 13 + 0x0001 * 1
        }
}
