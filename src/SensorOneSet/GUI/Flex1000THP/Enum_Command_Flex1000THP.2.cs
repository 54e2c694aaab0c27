/*
 * Numbers the Flex1000THP commands. Every name has the same value as in the Flex1000TH set, so a
 * code carries the same number for either model.
 */
namespace Com.DrasaRen.SensorOneSet.GUI.Flex1000THP
{
    public enum ENUM_COMMAND_Flex1000THP
    {
        GET_MEASVALUE = 0x0001 * 0,
        SET_MEASVALUE = 0x0001 * 1,
        GET_DEVICE_NAMEVERSION = 0x00B0,
        SET_DEVICE_NAMEVERSION = 0x00B0 + 1,

        GET_MODINFO = 0x00C0,
        SET_MODINFO = 0x00C0 + 1,

        GET_USART = 0x00D0,
        SET_USART = 0x00D0 + 1,

        GET_USARTADDRESSSWITCH = 0x00E0,

        GET_CALIB1P = 0x0100,
        SET_CALIB1P = 0x0101,

        GET_CALIB2P_TEMP1 = 0x0102,
        SET_CALIB2P_TEMP1 = 0x0103,

        GET_CALIB2P_HUMI1 = 0x0106,
        SET_CALIB2P_HUMI1 = 0x0107
    }
}
