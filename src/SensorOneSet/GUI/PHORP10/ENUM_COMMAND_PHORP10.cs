namespace Com.DrasaRen.SensorOneSet.GUI.PHORP10
{
    /// <summary>
    /// Command codes for the PHORP10 sensor. Up to 0x10E8 each Set sits one above its Get. The raw
    /// mV calibration codes are grouped instead: the three Gets take 0x1100 to 0x1102 and the Sets
    /// 0x1103 to 0x1105, so SET_CALIBRAW0MV is GET_CALIBRAW0MV + 3, not + 1. SET_PH4, SET_PH7,
    /// SET_PHORP10, the two resets and SET_ORPTCOMPCOEF are Set only. Values match
    /// ENUM_COMMAND_PH10 up to 0x0031. The codes 0x0032 to 0x0035 are used here only, and from
    /// 0x00A0 to 0x10EB the numbers line up with PH10 again. Each value must stay unique, or
    /// Enum.ToString returns only one of the names that share it.
    /// </summary>
    public enum ENUM_COMMAND_PHORP10
    {
        // Get PHORP10 Measure Value
        GET_MEASVALUE = 0x0000,

        // Set PHORP10 Measure Value
        SET_MEASVALUE = 0x0001,

        // Get Measure Value with Calibrate
        GET_MEASVALUE_CALIB = 0x0010,

        // Set Measure Value with Calibrate
        SET_MEASVALUE_CALIB = 0x0011,

        // Get Engineer Calibration
        GET_ENGCALIB = 0x0020,

        // Set Engineer Calibration
        SET_ENGCALIB = 0x0021,

        // Get Temperature Compensate 
        GET_TEMPCOMPENSATE = 0x0030,

        // Set Temperature Compensate 
        SET_TEMPCOMPENSATE = 0x0031,

        // Get Analog Output Selection
        GET_ANALOGOUTPUTSEL = 0x0032,

        // Set Analog Output Selection
        SET_ANALOGOUTPUTSEL = 0x0033,

        // Get Float Byte Order
        GET_FLOATBYTEORDER = 0x0034,

        // Set Float Byte Order
        SET_FLOATBYTEORDER = 0x0035,

        // Get Debug Enable and Password
        GET_DEBUGENABLE_PASSWORD = 0x00A0,

        // Set Debug Enable and Password
        SET_DEBUGENABLE_PASSWORD = 0x00A1,

        // Get PHORP10 Device and verison
        GET_DEVICE_NAMEVERSION = 0x00B0,

        // Set PHORP10 Device and verison
        SET_DEVICE_NAMEVERSION = 0x00B1,

        // Get PHORP10 Modbus Infomation
        GET_MODINFO = 0x00C0,

        // Set PHORP10 Modbus Infomation
        SET_MODINFO = 0x00C1,

        // Get PHORP10 USART Infomation
        GET_USART = 0x00D0,

        // Set PHORP10 USART Infomation
        SET_USART = 0x00D1,

        // Get Factory Raw Data
        GET_FACTORYRAWAD = 0x00E1,

        // Set Factory Raw Data
        SET_FACTORYRAWAD = 0x00E2,

        // Get Sensor Type
        GET_SENSORTYPE = 0x00E7,

       // Set Sensor Type
        SET_SENSORTYPE = 0x00E8,
         
        // Get Measure Output Type
        GET_OUTPUTTYPE = 0x00E9,
            
        // Set Measure Output Type
        SET_OUTPUTTYPE = 0x00EA,

        // Get Range of pH or ORP
        GET_PHRANGE = 0x00EB,

        // Set Range of pH or ORP
        SET_PHRANGE = 0x00EC,
         
        // Get DAC Calibration
        GET_DACCALIB = 0x00ED,

        // Set DAC Calibration
        SET_DACCALIB = 0x00EE,

        // Get DAC Output Mode
        GET_DACMODE = 0x00EF,

        // Set DAC Output Mode
        SET_DACMODE = 0x00F0,

        // Get Engineer pH 4.0 Calibration
        GET_ENGCALIBPH4 = 0x10E3,

        // Set Engineer pH 4.0 Calibration
        SET_ENGCALIBPH4 = 0x10E4,

        // Get Engineer pH 7.0 Calibration
        GET_ENGCALIBPH7 = 0x10E5,

        // Set Engineer pH 7.0 Calibration
        SET_ENGCALIBPH7 = 0x10E6,

        // Get Engineer ORP10 Calibration
        GET_ENGCALIBPHORP10 = 0x10E7,

        // Set Engineer ORP10 Calibration
        SET_ENGCALIBPHORP10 = 0x10E8,

        // Set pH 4.0
        SET_PH4 = 0x10E9,

        // Set pH 7.0
        SET_PH7 = 0x10EA,

        // Set PHORP 10
        SET_PHORP10 = 0x10EB,

        // Get Raw Data Negative 1000.0 mV
        GET_CALIBRAWNEG1000MV = 0x1100,

        // Get Raw Data  0 mV
        GET_CALIBRAW0MV = 0x1101,

        // Get Raw Data Positive 1000.0 mV
        GET_CALIBRAWPOS1000MV = 0x1102,

        // Set Raw Data Negative 1000.0 mV
        SET_CALIBRAWNEG1000MV = 0x1103,

        // Set Raw Data  0 mV
        SET_CALIBRAW0MV = 0x1104,

        // Set Raw Data Positive 1000.0 mV
        SET_CALIBRAWPOS1000MV = 0x1105,

        // Set Reset Factory
        SET_RESETFACTORY = 0x1106,

        // Set Reset System
        SET_RESETSYSTEM = 0x1107,

        // Get ORPCAL
        GET_ORPCAL = 0x1108,

        // Set ORPCAL
        SET_ORPCAL = 0x1109,

        // Set ORP tcomp coef
        SET_ORPTCOMPCOEF = 0x110A,
    }
    
}
