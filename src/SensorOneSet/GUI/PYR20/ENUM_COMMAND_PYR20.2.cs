/*
 * Numbers ENUM_COMMAND_PYR20 with GET_/SET_ pairs one apart. It uses the same values as
 * ENUM_COMMAND_MEC20 for the members it shares and stops at SET_DACMODE, 0x00f0.
 */
namespace Com.DrasaRen.SensorOneSet.GUI.PYR20
{
    public enum ENUM_COMMAND_PYR20
    {
        GET_MEASVALUE = 0x0000,
        SET_MEASVALUE = 0x0001,

        GET_MEASVALUE_CALIB = 0x0010,
        SET_MEASVALUE_CALIB = 0x0011,

        GET_ENGCALIB = 0x0020,
        SET_ENGCALIB = 0x0021,

        /// <summary>
        /// No members fall between 0x0021 and 0x00a0 in this enum.
        /// </summary>
        GET_DEBUGENABLE_PASSWORD = 0x00a0,
        SET_DEBUGENABLE_PASSWORD = 0x00a1,
        GET_DEVICE_NAMEVERSION = 0x00b0,
        SET_DEVICE_NAMEVERSION = 0x00b1,

        GET_MODINFO = 0x00c0,
        SET_MODINFO = 0x00c1,
        GET_USART = 0x00d0,
        SET_USART = 0x00d1,
        GET_FACTORYRAWAD = 0x00e1,
        SET_FACTORYRAWAD = 0x00e2,

        GET_SENSORTYPE = 0x00e7,
        SET_SENSORTYPE = 0x00e8,
        GET_OUTPUTTYPE = 0x00e9,
        SET_OUTPUTTYPE = 0x00ea,
        /// <summary>
        /// MSUPPERRANGE keeps 0x00eb/0x00ec even though ENUM_COMMAND_PH10 uses those numbers for
        /// PHRANGE.
        /// </summary>
        GET_MSUPPERRANGE = 0x00eb,
        SET_MSUPPERRANGE = 0x00ec,

        GET_DACCALIB = 0x00ed,
        SET_DACCALIB = 0x00ee,
        GET_DACMODE = 0x00ef,
        SET_DACMODE = 0x00f0
    }
}
