/*
 * Numbers the CD10 commands in the layout shared by the sensor sets: each write is one above its
 * read, and the device items sit at 0xA0 to 0xD0.
 */
namespace Com.DrasaRen.SensorOneSet.GUI.CD10
{
    public enum ENUM_COMMAND_CD10
    {
        GET_MEASVALUE = 0x0001 * 0,
        SET_MEASVALUE = 0x0001 * 1,
        GET_MEASVALUE_CALIB = 0x0001 * 16,
        SET_MEASVALUE_CALIB = 0x0001 * 17,
        GET_ENGCALIB = 0x0001 * 16 * 2,
        SET_ENGCALIB = 0x0001 * 16 * 2 + 1,
        GET_SOILTYPE = 0x0001 * 16 * 3,
        SET_SOILTYPE = 0x0001 * 16 * 3 + 1,
        /// <summary>
        /// 0x30 + 2 = 0x32, which places the air-quality parameter type pair directly after the
        /// soil type pair at 0x30 and 0x31.
        /// </summary>
        GET_AQPARAMTYPE = 0x0001 * 16 * 3 + 0x0001 * 2,
        SET_AQPARAMTYPE = 0x0001 * 16 * 3 + 0x0001 * 2 + 1,

        GET_DEBUGENABLE_PASSWORD = 0x00A0,
        SET_DEBUGENABLE_PASSWORD = 0x00A0 + 1,
        GET_DEVICE_NAMEVERSION = 0x00B0,
        SET_DEVICE_NAMEVERSION = 0x00B0 + 1,

        GET_MODINFO = 0x00C0,
        SET_MODINFO = 0x00C0 + 1,

        GET_USART = 0x00D0,
        SET_USART = 0x00D0 + 1,

        GET_FACTORYRAWAD = 0x00E0 + 0x0001,
        SET_FACTORYRAWAD = 0x00E0 + 0x0001 + 1,

        GET_SENSORTYPE = 0x00E0 + 0x0001 * 7,
        SET_SENSORTYPE = 0x00E0 + 0x0001 * 7 + 1,

        GET_OUTPUTTYPE = 0x00E0 + 0x0001 * 9,
        SET_OUTPUTTYPE = 0x00E0 + 0x0001 * 9 + 1,

        GET_MSUPPERRANGE = 0x00E0 + 0x0001 * 11,
        SET_MSUPPERRANGE = 0x00E0 + 0x0001 * 11 + 1,

        GET_DACCALIB = 0x00E0 + 0x0001 * 13,
        SET_DACCALIB = 0x00E0 + 0x0001 * 13 + 1,

        GET_DACMODE = 0x00E0 + 0x0001 * 15,
        /// <summary>
        /// C# allows a trailing comma after the last member, and it has no effect.
        /// </summary>
        SET_DACMODE = 0x00E0 + 0x0001 * 15 + 1,
    }
}
