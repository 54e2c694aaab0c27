namespace Com.DrasaRen.MSOneSet.GUI.CD10
{
    /// <summary>
    /// 数字式通量传感器的命令类型
    /// </summary>
    public enum ENUM_COMMAND_CD10 : int
    {
        /// <summary>
        /// 功能码: 0x00
        /// </summary>
        GET_MEASVALUE = 0x00,
        /// <summary>
        /// 功能码: 0x01
        /// </summary>
        SET_MEASVALUE = 0x01,

        /// <summary>
        /// 功能码: 0x10
        /// </summary>
        GET_MEASVALUE_CALIB = 0x10,
        /// <summary>
        /// 功能码: 0x11
        /// </summary>
        SET_MEASVALUE_CALIB = 0x11,

        /// <summary>
        /// 功能码: 0x20
        /// </summary>
        GET_ENGCALIB = 0x20,
        /// <summary>
        /// 功能码: 0x21
        /// </summary>
        SET_ENGCALIB = 0x21,

        /// <summary>
        /// 功能码: 0x30
        /// </summary> 
        GET_SOILTYPE = 0x30,
        /// <summary>
        /// 功能码: 0x31
        /// </summary> 
        SET_SOILTYPE = 0x31,

        /// <summary>
        /// 功能码: 0x32
        /// </summary>
        GET_AQPARAMTYPE = 0x32,
        /// <summary>
        /// 功能码: 0x33
        /// </summary>
        SET_AQPARAMTYPE = 0x33,

        /// <summary>
        /// 功能码: 0xA0
        /// </summary>
        GET_DEBUGENABLE_PASSWORD = 0xA0,
        /// <summary>
        /// 功能码: 0xA1
        /// </summary>
        SET_DEBUGENABLE_PASSWORD = 0xA1,

        /// <summary>
        /// 功能码: 0xB0
        /// </summary>
        GET_DEVICE_NAMEVERSION = 0xB0,
        /// <summary>
        /// 功能码: 0xB1
        /// </summary>
        SET_DEVICE_NAMEVERSION = 0xB1,

        /// <summary>
        /// 功能码: 0xC0
        /// </summary>
        GET_MODINFO = 0xC0,
        /// <summary>
        /// 功能码: 0xC1
        /// </summary>
        SET_MODINFO = 0xC1,      

        /// <summary>
        /// 功能码: 0xD0
        /// </summary>
        GET_USART = 0xD0,
        /// <summary>
        /// 功能码: 0xD1
        /// </summary>
        SET_USART = 0xD1,

        /// <summary>
        /// 功能码: 0xE1
        /// </summary>
        GET_FACTORYRAWAD = 0xE1,
        /// <summary>
        /// 功能码: 0xE2
        /// </summary>
        SET_FACTORYRAWAD = 0xE2,

        /// <summary>
        /// 功能码: 0xE7
        /// </summary>
        GET_SENSORTYPE = 0xE7,
        /// <summary>
        /// 功能码: 0xE8
        /// </summary>
        SET_SENSORTYPE = 0xE8,
        /// <summary>
        /// 功能码: 0xE9
        /// </summary>
        GET_OUTPUTTYPE = 0xE9,
        /// <summary>
        /// 功能码: 0xEA
        /// </summary>
        SET_OUTPUTTYPE = 0xEA,
        /// <summary>
        /// 功能码: 0xEB
        /// </summary>
        GET_MSUPPERRANGE = 0xEB,
        /// <summary>
        /// 功能码: 0xEC
        /// </summary>
        SET_MSUPPERRANGE = 0xEC,
        /// <summary>
        /// 功能码: 0xED
        /// </summary>
        GET_DACCALIB = 0xED,
        /// <summary>
        /// 功能码: 0xEE
        /// </summary>
        SET_DACCALIB = 0xEE,
        /// <summary>
        /// 功能码: 0xEF
        /// </summary>
        GET_DACMODE = 0xEF,
        /// <summary>
        /// 功能码: 0xF0
        /// </summary>
        SET_DACMODE = 0xF0
    }
}
