/*
 * Numbers the ECTDS10 commands. The lower codes follow the shared sensor layout, with each write
 * one above its read. A second block adds 0x1000, so its codes cannot collide with the 0xE0 block.
 */
namespace Com.DrasaRen.SensorOneSet.GUI.ECTDS10
{
    public enum ENUM_COMMAND_ECTDS10
    {
        GET_MEASVALUE = 0x0001 * 0,
        SET_MEASVALUE = 0x0001 * 1,
        GET_MEASVALUE_CALIB = 0x0001 * 16,
        SET_MEASVALUE_CALIB = 0x0001 * 17,
        GET_ENGCALIB = 0x0001 * 16 * 2,
        SET_ENGCALIB = 0x0001 * 16 * 2 + 1,
        /// <summary>
        /// 0x1*3*16 is 48, the same code other sets give their soil type read.
        /// </summary>
        GET_TEMPCOMPENSATE = 0x1 * 3 * 16,
        SET_TEMPCOMPENSATE = 0x1 * 3 * 16 + 1,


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

        GET_PHRANGE = 0x00E0 + 0x0001 * 11,
        SET_PHRANGE = 0x00E0 + 0x0001 * 11 + 1,

        GET_DACCALIB = 0x00E0 + 0x0001 * 13,
        SET_DACCALIB = 0x00E0 + 0x0001 * 13 + 1,

        GET_DACMODE = 0x00E0 + 0x0001 * 15,
        SET_DACMODE = 0x00E0 + 0x0001 * 15 + 1,

        /// <summary>
        /// 0x1000 + 0xE0 + 3 = 0x10E3. Offset 9 appears again below as 0x10E9, which stays distinct
        /// from GET_OUTPUTTYPE at 0xE9.
        /// </summary>
        GET_ENGCALIBPH4 = 0x1000 + 0x00E0 + 0x0001 * 3,
        SET_ENGCALIBPH4 = 0x1000 + 0x00E0 + 0x0001 * 3 + 1,

        GET_ENGCALIBPH7 = 0x1000 + 0x00E0 + 0x0001 * 5,
        SET_ENGCALIBPH7 = 0x1000 + 0x00E0 + 0x0001 * 5 + 1,

        /// <summary>
        /// SET_PH4, SET_PH7 and SET_ECTDS10 are single write codes at 0x10E9, 0x10EA and 0x10EB,
        /// with no read partner.
        /// </summary>
        SET_PH4 = 0x1000 + 0x00E0 + 0x0001 * 9,

        SET_PH7 = 0x1000 + 0x00E0 + 0x0001 * 10,

        SET_ECTDS10 = 0x1000 + 0x00E0 + 0x0001 * 11,

        /// <summary>
        /// The AD calibration pairs use consecutive codes, 0x10F3 and 0x10F4, then 0x10F5 and
        /// 0x10F6, so each write is still one above its read.
        /// </summary>
        GET_ADCALIB_NC_OHM = 0x1000 + 0x00E0 + 0x0001 * 19,
        SET_ADCALIB_NC_OHM = 0x1000 + 0x00E0 + 0x0001 * 20,
        
        GET_ADCALIB_100_OHM = 0x1000 + 0x00E0 + 0x0001 * 21,
        SET_ADCALIB_100_OHM = 0x1000 + 0x00E0 + 0x0001 * 22
    }
}
