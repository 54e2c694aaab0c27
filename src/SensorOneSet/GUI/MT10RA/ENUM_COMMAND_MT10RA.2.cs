/*
 * Numbers the members of ENUM_COMMAND_MT10RA by giving only each GET_ an explicit value and
 * letting its SET_ take the next integer. This yields the same name/value pairs as
 * ENUM_COMMAND_MEC20.
 */
namespace Com.DrasaRen.SensorOneSet.GUI.MT10RA
{
    public enum ENUM_COMMAND_MT10RA
    {
        GET_MEASVALUE = 0x0000,
        /// <summary>
        /// A member without an initializer is the previous member plus one, so SET_MEASVALUE is
        /// 0x0001. Inserting a member between a GET_ and its SET_ would shift that SET_ value.
        /// </summary>
        SET_MEASVALUE,

        GET_MEASVALUE_CALIB = 0x0010,
        SET_MEASVALUE_CALIB,

        GET_ENGCALIB = 0x0020,
        SET_ENGCALIB,

        GET_SOILTYPE = 0x0030,
        SET_SOILTYPE,

        GET_AQPARAMTYPE = 0x0032,
        SET_AQPARAMTYPE,

        GET_FILTERORDER = 0x0040,
        SET_FILTERORDER,
        
        GET_DEBUGENABLE_PASSWORD = 0x00a0,
        SET_DEBUGENABLE_PASSWORD,
        GET_DEVICE_NAMEVERSION = 0x00b0,
        SET_DEVICE_NAMEVERSION,

        GET_MODINFO = 0x00c0,
        SET_MODINFO,
        GET_USART = 0x00d0,
        SET_USART,
        GET_FACTORYRAWAD = 0x00e1,
        SET_FACTORYRAWAD,

        GET_ENGCALIBAIR = 0x00e3,
        SET_ENGCALIBAIR,
        GET_ENGCALIBWATER = 0x00e5,
        SET_ENGCALIBWATER,

        GET_SENSORTYPE = 0x00e7,
        SET_SENSORTYPE,
        GET_OUTPUTTYPE = 0x00e9,
        SET_OUTPUTTYPE,
        GET_MSUPPERRANGE = 0x00eb,
        SET_MSUPPERRANGE,

        GET_DACCALIB = 0x00ed,
        SET_DACCALIB,
        GET_DACMODE = 0x00ef,
        SET_DACMODE,

        GET_ECCALIB = 0x00f5,
        SET_ECCALIB,
        GET_ECUPPERRANGE = 0x00fd,
        SET_ECUPPERRANGE,
        /// <summary>
        /// For example, GET_TEMPCALIB is 0x00ff, so the implicit SET_TEMPCALIB becomes 0x0100.
        /// </summary>
        GET_TEMPCALIB = 0x00ff,
        SET_TEMPCALIB,

        GET_EPCALIBSEG = 0x010d,
        SET_EPCALIBSEG,
        GET_EPCALIBSEGCOFF = 0x010f,
        SET_EPCALIBSEGCOFF,

        GET_VWCECCOMPENSATE = 0x0111,
        SET_VWCECCOMPENSATE,
        GET_TEMPSENSORSEL = 0x0113,
        SET_TEMPSENSORSEL,
    }
}
