/*
 * Numbers ENUM_COMMAND_SlabSense with GET_/SET_ pairs one apart. Up to SET_TEMPCALIB at 0x0100 it
 * matches ENUM_COMMAND_SIS10 plus a FILTERORDER pair, and above that it extends to 0x0120 with its
 * own members.
 */
namespace Com.DrasaRen.SensorOneSet.GUI.SlabSense
{
    public enum ENUM_COMMAND_SlabSense
    {
        GET_MEASVALUE = 0x0000,
        SET_MEASVALUE = 0x0001,

        GET_MEASVALUE_CALIB = 0x0010,
        SET_MEASVALUE_CALIB = 0x0011,

        GET_ENGCALIB = 0x0020,
        SET_ENGCALIB = 0x0021,

        GET_SOILTYPE = 0x0030,
        SET_SOILTYPE = 0x0031,

        GET_FILTERORDER = 0x0040,
        SET_FILTERORDER = 0x0041,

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

        GET_ENGCALIBAIR = 0x00e3,
        SET_ENGCALIBAIR = 0x00e4,
        GET_ENGCALIBWATER = 0x00e5,
        SET_ENGCALIBWATER = 0x00e6,

        GET_SENSORTYPE = 0x00e7,
        SET_SENSORTYPE = 0x00e8,
        GET_OUTPUTTYPE = 0x00e9,
        SET_OUTPUTTYPE = 0x00ea,
        GET_MSUPPERRANGE = 0x00eb,
        SET_MSUPPERRANGE = 0x00ec,

        GET_ECCALIB = 0x00f5,
        SET_ECCALIB = 0x00f6,

        GET_ECUPPERRANGE = 0x00fd,
        SET_ECUPPERRANGE = 0x00fe,
        GET_TEMPCALIB = 0x00ff,
        SET_TEMPCALIB = 0x0100,

        /// <summary>
        /// 0x010d to 0x0110 carry VWCUDFCALIB names here, while the other enums give the same
        /// numbers to the EPCALIBSEG pairs.
        /// </summary>
        GET_VWCUDFCALIBDIVEPSILON = 0x010d,
        SET_VWCUDFCALIBDIVEPSILON = 0x010e,
        GET_VWCUDFCALIBCOFF = 0x010f,
        SET_VWCUDFCALIBCOFF = 0x0110,

        GET_VWCECCOMPENSATE = 0x0111,
        SET_VWCECCOMPENSATE = 0x0112,
        GET_TEMPSENSORSEL = 0x0113,
        SET_TEMPSENSORSEL = 0x0114,

        /// <summary>
        /// From 0x0115 to 0x0120 the values continue in pairs one apart, six pairs in total, ending
        /// with SET_EPUDFCALIBMETHOD.
        /// </summary>
        GET_EPUDFCALIBDIVRAWAD = 0x0115,
        SET_EPUDFCALIBDIVRAWAD = 0x0116,
        GET_EPUDFCALIBCOFF = 0x0117,
        SET_EPUDFCALIBCOFF = 0x0118,

        /// <summary>
        /// The ECVWCCOMP pairs follow the EPUDFCALIB pairs directly at 0x0119 to 0x011c, so no
        /// value is skipped in this range.
        /// </summary>
        GET_ECVWCCOMPDIVEC = 0x0119,
        SET_ECVWCCOMPDIVEC = 0x011a,
        GET_ECVWCCOMPCOFF = 0x011b,
        SET_ECVWCCOMPCOFF = 0x011c,

        GET_USERTAG = 0x011d,
        SET_USERTAG = 0x011e,

        GET_EPUDFCALIBMETHOD = 0x011f,
        SET_EPUDFCALIBMETHOD = 0x0120
    }
}
