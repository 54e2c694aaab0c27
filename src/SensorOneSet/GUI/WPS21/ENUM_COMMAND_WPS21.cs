namespace Com.DrasaRen.SensorOneSet.GUI.WPS21
{
    /// <summary>
    /// Command codes for the WPS21 sensor. Members are not declared in value order: the VWC epsilon
    /// compensate pair 0x0111 and 0x0112 comes after 0x0118. The values are explicit, so this order
    /// does not change them, but Enum.GetValues returns them sorted by value, not as written. Each
    /// Set is its Get + 1. Compared with ENUM_COMMAND_SlabSense, there are no 0x0040, 0x00F5,
    /// 0x00FF, 0x0119 to 0x011C or 0x0121 codes. 0x0030 is the user config rather than the soil
    /// index, so the two enums cannot stand in for each other.
    /// </summary>
    public enum ENUM_COMMAND_WPS21 
    {
        // Get WPS21 Measure Value
        GET_MEASVALUE = 0x0000,

        // Set WPS21 Measure Value
        SET_MEASVALUE = 0x0001,

        // Get Measure Value with Calibrate
        GET_MEASVALUE_CALIB = 0x0010,

        // Set Measure Value with Calibrate
        SET_MEASVALUE_CALIB = 0x0011,

        // Get Engineer Calibration
        GET_ENGCALIB = 0x0020,

        // Set Engineer Calibration
        SET_ENGCALIB = 0x0021,

        // Get User Config
        GET_USERCONFIG = 0x0030,

        // Set User Config
        SET_USERCONFIG = 0x0031,

        // Get Debug Enable and Password
        GET_DEBUGENABLE_PASSWORD = 0x00A0,

        // Set Debug Enable and Password
        SET_DEBUGENABLE_PASSWORD = 0x00A1,

        // Get WPS21 Device and verison
        GET_DEVICE_NAMEVERSION = 0x00B0,

        // Set WPS21 Device and verison
        SET_DEVICE_NAMEVERSION = 0x00B1,

        // Get WPS21 Modbus Infomation
        GET_MODINFO = 0x00C0,

        // Set WPS21 Modbus Infomation
        SET_MODINFO = 0x00C1,

        // Get WPS21 USART Infomation
        GET_USART = 0x00D0,

        // Set WPS21 USART Infomation
        SET_USART = 0x00D1,

        // Get Factory Raw Data
        GET_FACTORYRAWAD = 0x00E1,

        // Set Factory Raw Data
        SET_FACTORYRAWAD = 0x00E2,

        // Get Engineer Calibration Air
        GET_ENGCALIBAIR = 0x00E3,

       // Set Engineer Calibration Air
        SET_ENGCALIBAIR = 0x00E4,

        // Get Engineer Calibration Water
        GET_ENGCALIBWATER = 0x00E5,

        // Set Engineer Calibration Water
        SET_ENGCALIBWATER = 0x00E6,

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

        // Get EC UpRange
        GET_ECUPPERRANGE = 0x00FD,

        // Set EC UpRange
        SET_ECUPPERRANGE = 0x00FE,

        // Get VWC UDF Calibration Divide Epsilon
        GET_VWCUDFCALIBDIVEPSILON = 0x010D,

        // Set VWC UDF Calibration Divide Epsilon
        SET_VWCUDFCALIBDIVEPSILON = 0x010E,

        // Get VWC UDF Calibration Coefficient
        GET_VWCUDFCALIBCOFF = 0x010F,

        // Set VWC UDF Calibration Coefficient
        SET_VWCUDFCALIBCOFF = 0x0110,

        // Get Temperature Sensor Select
        GET_TEMPSENSORSEL = 0x0113,

        // Set Temperature Sensor Select
        SET_TEMPSENSORSEL = 0x0114,

        // Get Epsilon UDF Calibration Divide Raw AD
        GET_EPUDFCALIBDIVRAWAD = 0x0115,

        // Set Epsilon UDF Calibration Divide Raw AD
        SET_EPUDFCALIBDIVRAWAD = 0x0116,

        // Get Epsilon UDF Calibration Coeffcient
        GET_EPUDFCALIBCOFF = 0x0117,

        // Set Epsilon UDF Calibration Coeffcient
        SET_EPUDFCALIBCOFF = 0x0118,

        // Get VWC Epsilon Compensate
        GET_VWCECCOMPENSATE = 0x0111,

        // Set VWC Epsilon Compensate
        SET_VWCECCOMPENSATE = 0x0112,

        // Get UserTag
        GET_USERTAG = 0x011D,

        // Set UserTag
        SET_USERTAG = 0x011E,

        // Get EP UDF Calibration Method
        GET_EPUDFCALIBMETHOD = 0x011F,

        // Set EP UDF Calibration Method
        SET_EPUDFCALIBMETHOD = 0x0120,
    }
}
