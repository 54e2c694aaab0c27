/*
 * Numbers the DigiLL commands densely from 0x00 to 0x1E with no gaps, mostly as GET/SET pairs that
 * differ by one.
 */
namespace Com.DrasaRen.SensorOneSet.GUI.DigiLL
{
    public enum ENUM_COMMAND_DigiLL
    {
        GET_MSV_INT = 0x00,
        GET_MSV_FLOAT = 0x01,

        GET_USERCONFIG = 0x02,
        SET_USERCONFIG = 0x03,

        GET_SENSORCONFIG = 0x04,
        SET_SENSORCONFIG = 0x05,

        GET_DEBUGENABLE_PASSWORD = 0x06,
        SET_DEBUGENABLE_PASSWORD = 0x07,

        GET_DEVICE_NAMEVERSION = 0x08,
        SET_DEVICE_NAMEVERSION = 0x09,

        GET_MODINFO = 0x0A,
        SET_MODINFO = 0x0B,

        GET_USART = 0x0C,
        SET_USART = 0x0D,

        GET_USERTAG = 0x0E,
        SET_USERTAG = 0x0F,

        SET_SYSTEMRESET = 0x10,
        SET_FACTORYRESET = 0x11,

        /// <summary>
        /// GET_DEBUG_FLOAT takes a single code, so the pairs after it start on odd values (0x13,
        /// 0x15 and so on) instead of even ones.
        /// </summary>
        GET_DEBUG_FLOAT = 0x12,
        GET_SENSORCALIBCONFIG = 0x13,
        SET_SENSORCALIBCONFIG = 0x14,

        GET_SENSORCALIB = 0x15,
        SET_SENSORCALIB = 0x16,

        GET_SENSORTYPE = 0x17,
        SET_SENSORTYPE = 0x18,

        GET_TEMPSENSOR = 0x19,
        SET_TEMPSENSOR = 0x1A,

        GET_ZAC = 0x1B,
        SET_ZAC = 0x1C,

        SET_ZTRIM = 0x1D,
        /// <summary>
        /// A member added after this one without an initializer would get 0x1F and continue the
        /// run.
        /// </summary>
        SET_ZTRIMRESET = 0x1E
    }
}
