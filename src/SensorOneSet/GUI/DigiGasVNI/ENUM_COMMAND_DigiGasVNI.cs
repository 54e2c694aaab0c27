/*
 * Command numbers for this device. They share DigiGasCD's values through the user tag pair 285 and
 * 286.
 */
namespace Com.DrasaRen.SensorOneSet.GUI.DigiGasVNI
{
    public enum ENUM_COMMAND_DigiGasVNI
    {
        GET_MSV = 0x0000,
        GET_MSV_CALIBED = 0x0001,


        GET_MEASVALUE_CALIB = 16,
        SET_MEASVALUE_CALIB = 17,

        GET_SENSORUSERCONFIG = 48, //0x0030
        SET_SENSORUSERCONFIG = 49, //0x0031


        GET_DEBUGENABLE_PASSWORD = 0xa0, //0x00A0
        SET_DEBUGENABLE_PASSWORD = 0xa1, //0x00A1

        GET_DEVICE_NAMEVERSION = 0xb0, //0x00B0
        SET_DEVICE_NAMEVERSION = 0xb1, //0x00B1

        GET_MODINFO = 0xc0, //0x00C0
        SET_MODINFO = 0xc1, //0x00C1

        GET_USART = 0xd0, //0x00D0
        SET_USART = 0xd1, //0x00D1

        GET_SENSORFACTORYCONFIG = 231,
        SET_SENSORFACTORYCONFIG = 232,

        GET_USERTAG = 285,
        SET_USERTAG = 286,

        /// <summary>
        /// The numbers 287 and 288 are the same as DigiGasCD's auto-calibration pair, so a command
        /// number alone does not identify an operation without knowing the device.
        /// </summary>
        GET_ASYNCOP_SELFTEST = 287,
        SET_ASYNCOP_SELFTEST = 288

    }
}
