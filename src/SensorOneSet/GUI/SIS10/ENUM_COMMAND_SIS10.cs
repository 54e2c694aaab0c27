namespace Com.DrasaRen.SensorOneSet.GUI.SIS10
{
    /// <summary>
    /// Command codes for the SIS10 sensor. Each Set is its Get + 1, e.g. GET_TEMPCALIB 0x00FF and
    /// SET_TEMPCALIB 0x0100. The codes are sparse: after 0x00EC they jump to 0x00F5, 0x00FD, 0x00FF
    /// and 0x010D. From 0x010D up, the same numbers mean other commands in ENUM_COMMAND_SlabSense.
    /// 0x010D is the epsilon segment here but the VWC UDF divide epsilon there. 0x0115 is the EC
    /// coefficient or NPK here but the epsilon UDF divide raw AD there. Casting a value between the
    /// two enums by number therefore changes its meaning.
    /// </summary>
    public enum ENUM_COMMAND_SIS10
    {
        // Get SlabSense Measure Value
        GET_MEASVALUE = 0x0000,

        // Set SlabSense Measure Value
        SET_MEASVALUE = 0x0001,

        // Get Measure Value with Calibrate
        GET_MEASVALUE_CALIB = 0x0010,

        // Set Measure Value with Calibrate
        SET_MEASVALUE_CALIB = 0x0011,

        // Get Engineer Calibration
        GET_ENGCALIB = 0x0020,

        // Set Engineer Calibration
        SET_ENGCALIB = 0x0021,

        // Get Soil Electrical Property Index
        GET_SOILTYPE = 0x0030,

        // Set Soil Electrical Property Index
        SET_SOILTYPE = 0x0031,

        // Get Debug Enable and Password
        GET_DEBUGENABLE_PASSWORD = 0x00A0,

        // Set Debug Enable and Password
        SET_DEBUGENABLE_PASSWORD = 0x00A1,

        // Get SlabSense Device and verison
        GET_DEVICE_NAMEVERSION = 0x00B0,

        // Set SlabSense Device and verison
        SET_DEVICE_NAMEVERSION = 0x00B1,

        // Get SlabSense Modbus Infomation
        GET_MODINFO = 0x00C0,

        // Set SlabSense Modbus Infomation
        SET_MODINFO = 0x00C1,

        // Get SlabSense USART Infomation
        GET_USART = 0x00D0,

        // Set SlabSense USART Infomation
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

        // Get EC Calibration
        GET_ECCALIB = 0x00F5,

        // Set EC Calibration
        SET_ECCALIB = 0x00F6,

        // Get EC UpRange
        GET_ECUPPERRANGE = 0x00FD,

        // Set EC UpRange
        SET_ECUPPERRANGE = 0x00FE,

        // Get Temperature Calibration
        GET_TEMPCALIB = 0x00FF,

        // Set Temperature Calibration
        SET_TEMPCALIB = 0x0100,

        // Get Epsilon Calibration Segment
        GET_EPCALIBSEG = 0x010D,

        // Set Epsilon Calibration Segment
        SET_EPCALIBSEG = 0x010E,

        // Get Epsilon Calibration Segment Coefficient
        GET_EPCALIBSEGCOFF = 0x010F,

        // Set Epsilon Calibration Segment Coefficient
        SET_EPCALIBSEGCOFF = 0x0110,

        // Get VWC Epsilon Compensate
        GET_VWCECCOMPENSATE = 0x0111,

        // Set VWC Epsilon Compensate
        SET_VWCECCOMPENSATE = 0x0112,

        // Get Temperature Sensor Select
        GET_TEMPSENSORSEL = 0x0113,

        // Set Temperature Sensor Select
        SET_TEMPSENSORSEL = 0x0114,

        // Get EC coefficient or NPK
        GET_COFF_NPK = 0x0115,

        // Set EC coefficient or NPK
        SET_COFF_NPK = 0x0116,
    }
}
