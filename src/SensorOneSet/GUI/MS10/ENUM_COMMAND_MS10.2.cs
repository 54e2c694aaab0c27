/*
 * Numbers the GET_/SET_ members of ENUM_COMMAND_MS10, each SET_ being its GET_ plus one. Up to
 * SET_DACMODE at 0x00f0 the values match ENUM_COMMAND_MEC20, but the later members are packed
 * differently.
 */
namespace Com.DrasaRen.SensorOneSet.GUI.MS10
{
    public enum ENUM_COMMAND_MS10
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

        GET_DACCALIB = 0x00ed,
        SET_DACCALIB = 0x00ee,
        GET_DACMODE = 0x00ef,
        SET_DACMODE = 0x00f0,

        /// <summary>
        /// From here the ECCALIB through TEMPSENSORSEL pairs run consecutively from 0x00f1 to
        /// 0x00fa. ENUM_COMMAND_MEC20 puts GET_TEMPCALIB at 0x00ff and GET_VWCECCOMPENSATE at
        /// 0x0111, so equal names do not imply equal numbers across the sensor enums.
        /// </summary>
        GET_ECCALIB = 0x00f1,
        SET_ECCALIB = 0x00f2,
        GET_TEMPCALIB = 0x00f3,
        SET_TEMPCALIB = 0x00f4,

        GET_ECUPPERRANGE = 0x00f5,
        SET_ECUPPERRANGE = 0x00f6,

        GET_VWCECCOMPENSATE = 0x00f7,
        SET_VWCECCOMPENSATE = 0x00f8,
        GET_TEMPSENSORSEL = 0x00f9,
        SET_TEMPSENSORSEL = 0x00fa,

        /// <summary>
        /// The EPCALIBSEG pairs keep the 0x010d to 0x0110 values used by the other enums, which
        /// leaves 0x00fb to 0x010c unassigned here.
        /// </summary>
        GET_EPCALIBSEG = 0x010d,
        SET_EPCALIBSEG = 0x010e,
        GET_EPCALIBSEGCOFF = 0x010f,
        SET_EPCALIBSEGCOFF = 0x0110,
    }
}
