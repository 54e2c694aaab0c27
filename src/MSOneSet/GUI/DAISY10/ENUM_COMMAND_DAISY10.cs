namespace Com.DrasaRen.MSOneSet.GUI.DAISY10
{
    /// <summary>
    /// 功能码定义
    /// </summary>
    public enum ENUM_COMMAND_DAISY10 : int
    {
        /// <summary>
        /// 功能码： 0x00
        /// </summary>
        GET_MEASVALUE = 0x00,
        /// <summary>
        /// 功能码： 0x01
        /// </summary>
        SET_MEASVALUE = 0x01,

        /// <summary>
        /// 功能码： 0xA0
        /// </summary>
        GET_DEBUGENABLE_PASSWORD = 0xA0,
        /// <summary>
        /// 功能码： 0xA1
        /// </summary>
        SET_DEBUGENABLE_PASSWORD = 0xA1,

        /// <summary>
        /// 功能码： 0xB0
        /// </summary>
        GET_DEVICE_NAMEVERSION = 0xB0,
        /// <summary>
        /// 功能码： 0xB1
        /// </summary>
        SET_DEVICE_NAMEVERSION = 0xB1,

        /// <summary>
        /// 功能码： 0xC0
        /// </summary>
        GET_MODINFO = 0xC0,
        /// <summary>
        /// 功能码： 0xC1
        /// </summary>
        SET_MODINFO = 0xC1,


        /// <summary>
        /// 功能码： 0xD0
        /// </summary>
        GET_USART = 0xD0,
        /// <summary>
        /// 功能码： 0xD1
        /// </summary>
        SET_USART = 0xD1,


        /// <summary>
        /// 功能码： 0x100
        /// </summary>
        GET_RADIOSYNCWORD = 0x100,
        /// <summary>
        /// 功能码： 0x101
        /// </summary>
        SET_RADIOSYNCWORD = 0x101,
        /// <summary>
        /// 功能码： 0x102
        /// </summary>
        GET_RADIOADDRESS = 0x102,
        /// <summary>
        /// 功能码： 0x103
        /// </summary>
        SET_RADIOADDRESS = 0x103,
        /// <summary>
        /// 功能码： 0x104
        /// </summary>
        GET_RADIOCHANNEL = 0x104,
        /// <summary>
        /// 功能码： 0x105
        /// </summary>
        SET_RADIOCHANNEL = 0x105,
        /// <summary>
        /// 功能码： 0x106
        /// </summary>
        GET_RADIOTXPOWER = 0x106,
        /// <summary>
        /// 功能码： 0x107
        /// </summary>
        SET_RADIOTXPOWER = 0x107,
        /// <summary>
        /// 功能码： 0x108
        /// </summary>
        GET_RADIOCFG = 0x108,
        /// <summary>
        /// 功能码： 0x109
        /// </summary>
        SET_RADIOCFG = 0x109,

        /// <summary>
        /// 功能码： 0x10A
        /// </summary>
        GET_MEASPARAMCFG = 0x10A,
        /// <summary>
        /// 功能码： 0x10B
        /// </summary>
        SET_MEASPARAMCFG = 0x10B,
        /// <summary>
        /// 功能码： 0x10C
        /// </summary>
        GET_DEVICESTATUS = 0x10C,
        /// <summary>
        /// 功能码： 0x10D
        /// </summary>
        GET_PARAMTYPES = 0x10D,
        /// <summary>
        /// 功能码： 0x10E
        /// </summary>
        SET_PARAMTYPES = 0x10E
    }
}
