/*
 * Numbers ENUM_COMMAND_PHORP10 with GET_/SET_ pairs one apart and a block from 0x10e3 to 0x10eb
 * like ENUM_COMMAND_PH10. A final block from 0x1100 groups its getters and setters rather than
 * interleaving them.
 */
namespace Com.DrasaRen.SensorOneSet.GUI.PHORP10
{
    public enum ENUM_COMMAND_PHORP10
    {
        GET_MEASVALUE = 0x0000,
        SET_MEASVALUE = 0x0001,

        GET_MEASVALUE_CALIB = 0x0010,
        SET_MEASVALUE_CALIB = 0x0011,

        GET_ENGCALIB = 0x0020,
        SET_ENGCALIB = 0x0021,

        GET_TEMPCOMPENSATE = 0x0030,
        SET_TEMPCOMPENSATE = 0x0031,

        /// <summary>
        /// ANALOGOUTPUTSEL takes 0x0032/0x0033, which ENUM_COMMAND_MEC20 uses for AQPARAMTYPE.
        /// </summary>
        GET_ANALOGOUTPUTSEL = 0x0032,
        SET_ANALOGOUTPUTSEL = 0x0033,
         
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

        GET_SENSORTYPE = 0x00e7,
        SET_SENSORTYPE = 0x00e8,
        GET_OUTPUTTYPE = 0x00e9,
        SET_OUTPUTTYPE = 0x00ea,
        GET_PHRANGE = 0x00eb,
        SET_PHRANGE = 0x00ec,

        GET_DACCALIB = 0x00ed,
        SET_DACCALIB = 0x00ee,
        GET_DACMODE = 0x00ef,
        SET_DACMODE = 0x00f0,

        GET_ENGCALIBPH4 = 0x10e3,
        SET_ENGCALIBPH4 = 0x10e4,
        GET_ENGCALIBPH7 = 0x10e5,
        SET_ENGCALIBPH7 = 0x10e6,
        GET_ENGCALIBPHORP10 = 0x10e7,
        SET_ENGCALIBPHORP10 = 0x10e8,

        SET_PH4 = 0x10e9,
        SET_PH7 = 0x10ea,
        SET_PHORP10 = 0x10eb,

        /// <summary>
        /// Only this first member has a value; the rest count up by one. The three GET_ members are
        /// therefore 0x1100 to 0x1102 and the three SET_ members 0x1103 to 0x1105, so each SET_ is
        /// its GET_ plus three, for example GET_CALIBRAW0MV 0x1101 and SET_CALIBRAW0MV 0x1104.
        /// </summary>
        GET_CALIBRAWNEG1000MV = 0x1100,
        GET_CALIBRAW0MV,
        GET_CALIBRAWPOS1000MV,
        SET_CALIBRAWNEG1000MV,
        SET_CALIBRAW0MV,
        SET_CALIBRAWPOS1000MV
    }
}
