namespace Com.DrasaRen.SensorOneSet.GUI.DigiGasCDF
{
    /// <summary>
    /// Values run consecutively from 0 to 29, so inserting an entry shifts every later value. They
    /// are not the hex numbers in the trailing comments; for example, GET_MODINFO is 10, not 0xC0.
    /// </summary>
    public enum ENUM_COMMAND_DigiGasCDF
    {
        GET_MSV = 0x0000,           //protocol: 0x00
        GET_MSV_CALIBED = 0x0001,   //protocol: 0x01

        GET_MEASVALUE_CALIB = 2,    //Ubyte>ubyte(0:20.9%,1:auto,2:force)//0:onece 1:startauto  0:off
        SET_MEASVALUE_CALIB = 3,

        GET_SENSORUSERCONFIG = 4, //0x0030
        SET_SENSORUSERCONFIG = 5, //0x0031

        GET_DEBUGENABLE_PASSWORD = 6, //0x00A0
        SET_DEBUGENABLE_PASSWORD = 7, //0x00A1

        GET_DEVICE_NAMEVERSION = 8, //0x00B0
        SET_DEVICE_NAMEVERSION = 9, //0x00B1

        GET_MODINFO = 10, //0x00C0
        SET_MODINFO = 11, //0x00C1

        GET_USART = 12, //0x00D0
        SET_USART = 13, //0x00D1

        GET_SENSORFACTORYCONFIG = 14, //0x00E7
        SET_SENSORFACTORYCONFIG = 15, //0x00E8

        /// <summary>
        /// Read-only, so from the next entry GET codes are odd and SET codes even.
        /// </summary>
        GET_SENSORFACTORYCONFIG_GASOFSETINTERNAL = 16, //0x00E9   Float->IEEE754: Range (-49.000 to +49.000) GasOffsetInternal>Internal User Offset  0.00%

        GET_USERTAG = 17, //0x0121    U16_t>user setting >min and max//Motherboard 01  UserTag:STREAM_WATER_1
        SET_USERTAG = 18, //0x0122

        GET_AUTOCALIB = 19, //0x0123  Ubyte-> >(SetAutoCalibration)
        SET_AUTOCALIB = 20, //0x0124

        GET_FORCECALIB = 21, //0x0125 Ubyte             
        SET_FORCECALIB = 22, //0x0126

        GET_GASTYPE = 23, //0x0127 >Ubyte(10:CO2;11:CO2inN2)
        SET_GASTYPE = 24, //0x0128

        GET_FILTERTYPE = 25, //0x0129     //0:noramal;1:low;2:high;3:adaptive//4:noramal
        SET_FILTERTYPE = 26, //0x012A

        GET_ASYNCOP_SELFTEST = 27, //0x012B  Ubyte(1:isStart)
        SET_ASYNCOP_SELFTEST = 28, //0x012C

        /// <summary>
        /// Read-only; no SET code follows.
        /// </summary>
        GET_ASYNCOP_RESULT = 29, //0x012D   Ubyte(0:bUnknowError;1:bInCompleted;2:bInSucceed)
    }
}
