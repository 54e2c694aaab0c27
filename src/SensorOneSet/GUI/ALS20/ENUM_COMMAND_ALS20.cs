/*
 * Command numbers for this device as plain integers. Up to 0xD1 each GET is even and its SET is
 * the next odd number. From 0xE1 on, GET is odd and SET even.
 */
namespace Com.DrasaRen.SensorOneSet.GUI.ALS20
{
    public enum ENUM_COMMAND_ALS20
    {
        GET_MEASVALUE = 0,
        SET_MEASVALUE = 1,

        GET_MEASVALUE_CALIB = 16,
        SET_MEASVALUE_CALIB = 17,

        GET_ENGCALIB = 32,
        SET_ENGCALIB = 33,


        GET_SOILTYPE = 48,
        SET_SOILTYPE = 49,

        GET_FILTERORDER = 64,
        SET_FILTERORDER = 65,

        GET_DEBUGENABLE_PASSWORD = 0xa0,
        SET_DEBUGENABLE_PASSWORD = 0xa1,

        GET_DEVICE_NAMEVERSION = 0xb0,
        SET_DEVICE_NAMEVERSION = 0xb1,

        GET_MODINFO = 0xc0,
        SET_MODINFO = 0xc1,

        GET_USART = 0xd0,
        SET_USART = 0xd1,

        /// <summary>
        /// This is where the parity of the pairs flips: 225 reads and 226 writes.
        /// </summary>
        GET_FACTORYRAWAD = 0xe1,
        SET_FACTORYRAWAD = 0xe2,


        GET_SENSORTYPE = 231,
        SET_SENSORTYPE = 232,

        GET_OUTPUTTYPE = 233,
        SET_OUTPUTTYPE = 234,

        GET_MSUPPERRANGE = 235,
        SET_MSUPPERRANGE = 236,

        GET_DACCALIB = 237,
        SET_DACCALIB = 238,

        /// <summary>
        /// Reads the analog output test mode, which SET_DACMODE writes as the next number.
        /// </summary>
        GET_DACMODE = 239,
 
        SET_DACMODE = 240,
    }
}
