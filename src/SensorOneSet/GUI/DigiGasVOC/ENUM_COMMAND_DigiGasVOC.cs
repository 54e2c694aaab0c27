/*
 * Maps each DigiGasVOC command name to a fixed integer code; paired GET and SET codes differ by
 * one.
 */
namespace Com.DrasaRen.SensorOneSet.GUI.DigiGasVOC
{
    public enum ENUM_COMMAND_DigiGasVOC
    {
        GET_MSV = 0x00,
        GET_MSV_CALIBED = 0x01,

        GET_MEASVALUE_CALIB = 0x10,
        SET_MEASVALUE_CALIB = 0x11,

        GET_SENSORUSERCONFIG = 0x30,
        SET_SENSORUSERCONFIG = 0x31,

        GET_DEBUGENABLE_PASSWORD = 0xA0,
        SET_DEBUGENABLE_PASSWORD = 0xA1,

        GET_DEVICE_NAMEVERSION = 0xB0,
        SET_DEVICE_NAMEVERSION = 0xB1,

        GET_MODINFO = 0xC0,
        SET_MODINFO = 0xC1,

        GET_USART = 0xD0,
        SET_USART = 0xD1,

        GET_SENSORFACTORYCONFIG = 0xE7,
        SET_SENSORFACTORYCONFIG = 0xE8,

        /// <summary>
        /// Codes from here exceed 0xFF, so a cast to byte would keep only the low bits and turn
        /// 0x11D into 0x1D.
        /// </summary>
        GET_USERTAG = 0x11D,
        SET_USERTAG = 0x11E,

        GET_DEVICESTATUS = 0x11F,
    }
}
