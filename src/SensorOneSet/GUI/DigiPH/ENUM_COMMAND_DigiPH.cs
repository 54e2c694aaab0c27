/*
 * Assigns each DigiPH command a fixed integer code, mostly as GET/SET pairs one apart; letter case
 * in the hex literals does not change the values.
 */
namespace Com.DrasaRen.SensorOneSet.GUI.DigiPH
{
    public enum ENUM_COMMAND_DigiPH
    {
        GET_MEASVALUE = 0x000,
        SET_MEASVALUE = 0x001,

        GET_USERCONFIG = 0x030,
        SET_USERCONFIG = 0x031,

        GET_DEBUGENABLE_PASSWORD = 0x0A0,
        SET_DEBUGENABLE_PASSWORD = 0x0A1,

        GET_DEVICE_NAMEVERSION = 0x0B0,
        SET_DEVICE_NAMEVERSION = 0x0B1,

        GET_MODINFO = 0x0C0,
        SET_MODINFO = 0x0C1,

        GET_USART = 0x0D0,
        SET_USART = 0x0D1,

        GET_DEBUG_FLOAT = 0x0D2,

        GET_SENSORTYPE = 0x0e7,
        SET_SENSORTYPE = 0x0e8,

        GET_TEMPSENSOR = 0x0e9,
        SET_TEMPSENSOR = 0x0ea,

        GET_PHCALIBGROUP = 0x0EB,
        SET_PHCALIBGROUP = 0x0EC,

        /// <summary>
        /// Codes from 0x10E3 on need at least two bytes; the ENGCALIBPH pairs run from 0x10E3 to
        /// 0x10E8 in steps of two.
        /// </summary>
        GET_ENGCALIBPH4 = 0x10E3,
        SET_ENGCALIBPH4 = 0x10E4,

        GET_ENGCALIBPH7 = 0x10E5,
        SET_ENGCALIBPH7 = 0x10E6,

        GET_ENGCALIBPH10 = 0x10E7,
        SET_ENGCALIBPH10 = 0x10E8,

        GET_ORPCAL = 0x10E9,
        SET_ORPCAL = 0x10EA,
        SET_ORPTCOMPCOEF = 0x10EB,

        /// <summary>
        /// One GET here is followed by three SET codes, 0x10ED to 0x10EF, and the PT1K group below
        /// has one GET with two SETs, so the get-plus-one rule does not hold for these groups.
        /// </summary>
        GET_CALIBRAWAD_VOLT = 0x10EC,
        SET_CALIBRAWAD_VOLT_NEG1000MV = 0x10ED,
        SET_CALIBRAWAD_VOLT_0MV = 0x10EE,
        SET_CALIBRAWAD_VOLT_POS1000MV = 0x10EF,

        GET_CALIBRAWAD_PT1K = 0x10F0,
        SET_CALIBRAWAD_PT1K_1000OHM = 0x10F1,
        SET_CALIBRAWAD_PT1K_1200OHM = 0x10F2,

        /// <summary>
        /// The two reset codes are SET-only and end the range at 0x10F4.
        /// </summary>
        SET_RESETFACTORY = 0x10F3,
        SET_RESETSYSTEM = 0x10F4,
    }
}
