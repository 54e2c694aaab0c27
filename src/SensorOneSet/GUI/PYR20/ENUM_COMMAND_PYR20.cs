namespace Com.DrasaRen.SensorOneSet.GUI.PYR20
{
    /// <summary>
    /// Command codes for the PYR20 sensor. Each Set is its Get + 1. There is no 0x0030 pair here.
    /// 0x00EB and 0x00EC mean the upper range, where ENUM_COMMAND_PH10 uses them for the pH range,
    /// so a code must be mapped with the enum of that device's type.
    /// </summary>
    public enum ENUM_COMMAND_PYR20
    {
        // Get PYR20 Measure Value
        GET_MEASVALUE = 0x0000,

        // Set PYR20 Measure Value
        SET_MEASVALUE = 0x0001,

        // Get Measure Value with Calibrate
        GET_MEASVALUE_CALIB = 0x0010,

        // Set Measure Value with Calibrate
        SET_MEASVALUE_CALIB = 0x0011,

        // Get Engineer Calibration
        GET_ENGCALIB = 0x0020,

        // Set Engineer Calibration
        SET_ENGCALIB = 0x0021,

        // Get Debug Enable and Password
        GET_DEBUGENABLE_PASSWORD = 0x00A0,

        // Set Debug Enable and Password
        SET_DEBUGENABLE_PASSWORD = 0x00A1,

        // Get PYR20 Device and verison
        GET_DEVICE_NAMEVERSION = 0x00B0,

        // Set PYR20 Device and verison
        SET_DEVICE_NAMEVERSION = 0x00B1,

        // Get PYR20 Modbus Infomation
        GET_MODINFO = 0x00C0,

        // Set PYR20 Modbus Infomation
        SET_MODINFO = 0x00C1,

        // Get PYR20 USART Infomation
        GET_USART = 0x00D0,

        // Set PYR20 USART Infomation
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

        // Get MSUpRange
        GET_MSUPPERRANGE = 0x00EB,

        // Set MSUpRange
        SET_MSUPPERRANGE = 0x00EC,
         
        // Get DAC Calibration
        GET_DACCALIB = 0x00ED,

        // Set DAC Calibration
        SET_DACCALIB = 0x00EE,

        // Get DAC Output Mode
        GET_DACMODE = 0x00EF,

        // Set DAC Output Mode
        SET_DACMODE = 0x00F0,
    }
    
}
