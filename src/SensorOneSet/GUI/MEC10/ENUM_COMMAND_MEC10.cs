/*
 * Maps MEC10 command names to integer codes, with each GET paired with a SET one higher except the
 * final GET_DACCALIB2. It matches the MT10RA and MT10RB enums, plus the AQPARAMTYPE2 pair and
 * GET_DACCALIB2.
 */
namespace Com.DrasaRen.SensorOneSet.GUI.MEC10
{
    public enum ENUM_COMMAND_MEC10
    {
        GET_MEASVALUE = 0x00,
        SET_MEASVALUE = 0x01,

        GET_MEASVALUE_CALIB = 0x10,
        SET_MEASVALUE_CALIB = 0x11,

        GET_ENGCALIB = 0x20,
        SET_ENGCALIB = 0x21,

        GET_SOILTYPE = 0x30,
        SET_SOILTYPE = 0x31,

        GET_AQPARAMTYPE = 0x32,
        SET_AQPARAMTYPE = 0x33,

        GET_AQPARAMTYPE2 = 0x34,
        SET_AQPARAMTYPE2 = 0x35,

        GET_FILTERORDER = 0x40,
        SET_FILTERORDER = 0x41,

        GET_DEBUGENABLE_PASSWORD = 0xA0,
        SET_DEBUGENABLE_PASSWORD = 0xA1,

        GET_DEVICE_NAMEVERSION = 0xB0,
        SET_DEVICE_NAMEVERSION = 0xB1,

        GET_MODINFO = 0xC0,
        SET_MODINFO = 0xC1,

        GET_USART = 0xD0,
        SET_USART = 0xD1,

        GET_FACTORYRAWAD = 0xE1,
        SET_FACTORYRAWAD = 0xE2,

        GET_ENGCALIBAIR = 0xE3,
        SET_ENGCALIBAIR = 0xE4,

        GET_ENGCALIBWATER = 0xE5,
        SET_ENGCALIBWATER = 0xE6,

        GET_SENSORTYPE = 0xE7,
        SET_SENSORTYPE = 0xE8,

        GET_OUTPUTTYPE = 0xe9,
        SET_OUTPUTTYPE = 0xea,

        GET_MSUPPERRANGE = 0xeb,
        SET_MSUPPERRANGE = 0xec,

        GET_DACCALIB = 0xed,
        SET_DACCALIB = 0xee,

        GET_DACMODE = 0xef,
        SET_DACMODE = 0xf0,

        /// <summary>
        /// ECCALIB is at 0xf5 here, while the MS10 enum uses 0xf5 for GET_ECUPPERRANGE, so a raw
        /// code means nothing without its enum type.
        /// </summary>
        GET_ECCALIB = 0xf5,
        SET_ECCALIB = 0xf6,

        GET_ECUPPERRANGE = 0xFD,
        SET_ECUPPERRANGE = 0xFE,

        /// <summary>
        /// SET_TEMPCALIB crosses to 0x100, so codes from here on no longer fit in one byte.
        /// </summary>
        GET_TEMPCALIB = 0xFF,
        SET_TEMPCALIB = 0x100,

        GET_EPCALIBSEG = 0x10D,
        SET_EPCALIBSEG = 0x10E,

        GET_EPCALIBSEGCOFF = 0x10F,
        SET_EPCALIBSEGCOFF = 0x110,

        GET_VWCECCOMPENSATE = 0x111,
        SET_VWCECCOMPENSATE = 0x112,

        GET_TEMPSENSORSEL = 0x113,
        SET_TEMPSENSORSEL = 0x114,

        /// <summary>
        /// GET_DACCALIB2 has no SET partner; 0x115 is GET_SENSORNAME in the MEC20 enum.
        /// </summary>
        GET_DACCALIB2 = 0x115,
    }
}
