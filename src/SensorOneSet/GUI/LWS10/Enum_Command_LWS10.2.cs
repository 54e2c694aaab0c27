/*
 * Numbers the LWS10 commands in the layout shared by the sensor sets: measurement and calibration
 * on 16-code blocks, device items from 0xA0 to 0xD0, and settings packed after 0xE0. Each write is
 * one above its read.
 */
namespace Com.DrasaRen.SensorOneSet.GUI.LWS10
{
    public enum ENUM_COMMAND_LWS10
    {
        GET_MEASVALUE = 0x0001 * 0,
        SET_MEASVALUE = 0x0001 * 1,

        GET_MEASVALUE_CALIB = 0x0001 * 16,
        SET_MEASVALUE_CALIB = 0x0001 * 17,

        GET_ENGCALIB = 0x0001 * 16 * 2,
        SET_ENGCALIB = 0x0001 * 16 * 2 + 1,

        GET_SOILTYPE = 0x0001 * 16 * 3,
        SET_SOILTYPE = 0x0001 * 16 * 3 + 1,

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

        /// <summary>
        /// The air and water calibration pairs fill 0xE3/0xE4 and 0xE5/0xE6, between the factory AD
        /// pair at 0xE1/0xE2 and the sensor type read at 0xE7.
        /// </summary>
        GET_ENGCALIBAIR = 0x00E0 + 0x0001 * 3,
        SET_ENGCALIBAIR = 0x00E0 + 0x0001 * 3 + 1,

        GET_ENGCALIBWATER = 0x00E0 + 0x0001 * 5,
        SET_ENGCALIBWATER = 0x00E0 + 0x0001 * 5 + 1,

        GET_SENSORTYPE = 0x00E0 + 0x0001 * 7,
        SET_SENSORTYPE = 0x00E0 + 0x0001 * 7 + 1,

        GET_OUTPUTTYPE = 0x00E0 + 0x0001 * 9,
        SET_OUTPUTTYPE = 0x00E0 + 0x0001 * 9 + 1,

        GET_MSUPPERRANGE = 0x00E0 + 0x0001 * 11,
        SET_MSUPPERRANGE = 0x00E0 + 0x0001 * 11 + 1,

        GET_DACCALIB = 0x00E0 + 0x0001 * 13,
        SET_DACCALIB = 0x00E0 + 0x0001 * 13 + 1,

        /// <summary>
        /// The DAC mode write, at 0xF0, is the highest code in this set.
        /// </summary>
        GET_DACMODE = 0x00E0 + 0x0001 * 15,
        SET_DACMODE = 0x00E0 + 0x0001 * 15 + 1
    }
}
