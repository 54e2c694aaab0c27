/*
 * Maps Flex1000THP command names to integer codes that match the Flex1000TH enum member for
 * member.
 */
namespace Com.DrasaRen.SensorOneSet.GUI.Flex1000THP
{
    public enum ENUM_COMMAND_Flex1000THP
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
        /// GET_USARTADDRESSSWITCH is GET-only; the CALIB codes after it exceed 0xFF and need more
        /// than one byte.
        /// </summary>
        GET_USARTADDRESSSWITCH = 0x0E0,

        GET_CALIB1P = 0x100,
        SET_CALIB1P = 0x101,

        GET_CALIB2P_TEMP1 = 0x102,
        SET_CALIB2P_TEMP1 = 0x103,

        GET_CALIB2P_HUMI1 = 0x106,
        SET_CALIB2P_HUMI1 = 0x107,
    }
}
