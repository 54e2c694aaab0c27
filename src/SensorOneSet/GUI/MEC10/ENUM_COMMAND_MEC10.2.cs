/*
 * Gives each GET_ or SET_ member of ENUM_COMMAND_MEC10 a fixed number, grouped by leading hex
 * digits. Each SET_ value is its GET_ partner plus one, for example GET_ENGCALIB 0x0020 and
 * SET_ENGCALIB 0x0021. Converting a member to an integer yields exactly these numbers, so
 * renumbering a member changes what every such conversion produces.
 */
namespace Com.DrasaRen.SensorOneSet.GUI.MEC10
{
    public enum ENUM_COMMAND_MEC10
    {
        GET_MEASVALUE = 0x0000,
        SET_MEASVALUE = 0x0001,

        GET_MEASVALUE_CALIB = 0x0010,
        SET_MEASVALUE_CALIB = 0x0011,

        GET_ENGCALIB = 0x0020,
        SET_ENGCALIB = 0x0021,

        GET_SOILTYPE = 0x0030,
        SET_SOILTYPE = 0x0031,

        GET_AQPARAMTYPE = 0x0032,
        SET_AQPARAMTYPE = 0x0033,
        /// <summary>
        /// The second AQPARAMTYPE pair takes the next two values after 0x0032/0x0033 rather than
        /// opening a new hex group.
        /// </summary>
        GET_AQPARAMTYPE2 = 0x0034,
        SET_AQPARAMTYPE2 = 0x0035,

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
        /// <summary>
        /// The FACTORYRAWAD pair starts at 0x00e1, not 0x00e0, so 0x00e0 is left unassigned in this
        /// enum.
        /// </summary>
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

        GET_DACCALIB = 0x00ed,
        SET_DACCALIB = 0x00ee,
        GET_DACMODE = 0x00ef,
        SET_DACMODE = 0x00f0,

        GET_ECCALIB = 0x00f5,
        SET_ECCALIB = 0x00f6,
        GET_ECUPPERRANGE = 0x00fd,
        SET_ECUPPERRANGE = 0x00fe,
        GET_TEMPCALIB = 0x00ff,
        SET_TEMPCALIB = 0x0100,

        GET_EPCALIBSEG = 0x010d,
        SET_EPCALIBSEG = 0x010e,
        GET_EPCALIBSEGCOFF = 0x010f,
        SET_EPCALIBSEGCOFF = 0x0110,

        GET_VWCECCOMPENSATE = 0x0111,
        SET_VWCECCOMPENSATE = 0x0112,
        GET_TEMPSENSORSEL = 0x0113,
        SET_TEMPSENSORSEL = 0x0114,

        /// <summary>
        /// GET_DACCALIB2 is the only member here with no SET_ partner. ENUM_COMMAND_SIS10 gives
        /// 0x0115 to GET_COFF_NPK.
        /// </summary>
        GET_DACCALIB2 = 0x0115
    }
}
