/*
 * Numbers each command used for the ALS10. A write code is one above its read code. The lower
 * groups start on multiples of 16: measurement at 0, calibration at 16 and 32, and settings at 48
 * and 64, followed by device items at 0xA0, 0xB0, 0xC0 and 0xD0. From 0xE0 upward the codes are
 * packed more tightly: a read-only code sits at 0xE0 and the pairs begin at 0xE1, 0xE7 and then
 * every two codes.
 */
namespace Com.DrasaRen.SensorOneSet.GUI.ALS10
{
    public enum ENUM_COMMAND_ALS10
    {
        /// <summary>
        /// The multiplications only spell out block positions: 0x0001*16 is 16 and 0x0001*16*2 is
        /// 32.
        /// </summary>
        GET_MEASVALUE = 0x0001*0,
        SET_MEASVALUE = 0x0001*1,
        GET_MEASVALUE_CALIB = 0x0001*16,
        SET_MEASVALUE_CALIB = 0x0001*17,

        GET_ENGCALIB = 0x0001 * 16 * 2,
        SET_ENGCALIB = 0x0001 * 16 * 2 + 1,

        GET_SOILTYPE = 0x0001 * 16 * 3,
        SET_SOILTYPE = 0x0001 * 16 * 3 + 1,

        GET_FILTERORDER = 0x0001 * 16 * 4,
        SET_FILTERORDER = 0x0001 * 16 * 4 + 1,

        GET_DEBUGENABLE_PASSWORD = 0x00A0,
        SET_DEBUGENABLE_PASSWORD = 0x00A0 + 1,

        GET_DEVICE_NAMEVERSION = 0x00B0,
        SET_DEVICE_NAMEVERSION = 0x00B0 + 1,

        GET_MODINFO = 0x00C0,
        SET_MODINFO = 0x00C0 + 1,

        GET_USART = 0x00D0,
        SET_USART = 0x00D0 + 1,

        /// <summary>
        /// This read code has no write partner; GET_FACTORYRAWAD follows it at 0xE1.
        /// </summary>
        GET_USARTADDRESSSWITCH = 0x00E0,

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
        SET_DACMODE = 0x00E0 + 0x0001 * 15 + 1,

        /// <summary>
        /// 0xE0 + 17 gives 0xF1 for GET_LUXAMP. The calibration points continue in steps of two, up
        /// to 0xE0 + 25 = 0xF9 for GET_ENGCALIB_EXPECTEDVALUEHI and 0xFA for its write.
        /// </summary>
        GET_LUXAMP = 0x00E0 + 0x0001 * 17,
        SET_LUXAMP = 0x00E0 + 0x0001 * 17 + 1,

        GET_ENGCALIB_ACTUALVALUELO = 0x00E0 + 0x0001 * 19,
        SET_ENGCALIB_ACTUALVALUELO = 0x00E0 + 0x0001 * 19 + 1,

        GET_ENGCALIB_EXPECTEDVALUELO = 0x00E0 + 0x0001 * 21,
        SET_ENGCALIB_EXPECTEDVALUELO = 0x00E0 + 0x0001 * 21 + 1,

        GET_ENGCALIB_ACTUALVALUEHI = 0x00E0 + 0x0001 * 23,
        SET_ENGCALIB_ACTUALVALUEHI = 0x00E0 + 0x0001 * 23 + 1,

        GET_ENGCALIB_EXPECTEDVALUEHI = 0x00E0 + 0x0001 * 25,
        SET_ENGCALIB_EXPECTEDVALUEHI = 0x00E0 + 0x0001 * 25 + 1

    }
}
