namespace Com.DrasaRen.SensorOneSet.GUI.PH10
{
    /// <summary>
    /// Command codes for the PH10 sensor. Every Get code here has its Set at the next value, e.g.
    /// GET_ENGCALIBPH4 0x10E3 and SET_ENGCALIBPH4 0x10E4. The pairs from 0x00E1 on start on an odd
    /// value but keep the same +1 step. SET_PH4, SET_PH7 and SET_PH10 (0x10E9 to 0x10EB) have no
    /// Get. The same number can mean a different command in another sensor's enum, so a value is
    /// only read against this type.
    /// </summary>
    public enum ENUM_COMMAND_PH10
    {
        // Get PH10 Measure Value
        GET_MEASVALUE = 0x0000,

        // Set PH10 Measure Value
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

        // Get Debug Enable and Password
        GET_DEBUGENABLE_PASSWORD = 0x00A0,

        // Set Debug Enable and Password
        SET_DEBUGENABLE_PASSWORD = 0x00A1,

        // Get PH10 Device and verison
        GET_DEVICE_NAMEVERSION = 0x00B0,

        // Set PH10 Device and verison
        SET_DEVICE_NAMEVERSION = 0x00B1,

        // Get PH10 Modbus Infomation
        GET_MODINFO = 0x00C0,

        // Set PH10 Modbus Infomation
        SET_MODINFO = 0x00C1,

        // Get PH10 USART Infomation
        GET_USART = 0x00D0,

        // Set PH10 USART Infomation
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

        // Get Range of pH 
        GET_PHRANGE = 0x00EB,

        // Set Range of pH 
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

        // Get Engineer pH 10.0 Calibration
        GET_ENGCALIBPH10 = 0x10E7,

        // Set Engineer pH 10.0 Calibration
        SET_ENGCALIBPH10 = 0x10E8,

        // Set pH 4.0
        SET_PH4 = 0x10E9,

        // Set pH 7.0
        SET_PH7 = 0x10EA,

        // Set pH 10.0
        SET_PH10 = 0x10EB,
    }
}
