/*
 * Maps DigiLTN command names to integer codes that match the DigiGasVOC numbering wherever the two
 * share a name, plus two extra SET codes at the end.
 */
namespace Com.DrasaRen.SensorOneSet.GUI.DigiLTN
{
    public enum ENUM_COMMAND_DigiLTN
    {
        GET_MSV = 0x00,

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

        GET_USERTAG = 0x11D,
        SET_USERTAG = 0x11E,

        GET_DEVICESTATUS = 0x11F,
        /// <summary>
        /// These two SET codes follow GET_DEVICESTATUS directly and have no matching GET.
        /// </summary>
        SET_CLEARDATALATESTBYCOMMAND = 0x120,

        SET_RESETFACTORY = 0x121,
    }
}
