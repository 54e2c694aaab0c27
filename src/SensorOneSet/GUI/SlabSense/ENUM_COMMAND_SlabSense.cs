namespace Com.DrasaRen.SensorOneSet.GUI.SlabSense
{
    /// <summary>
    /// Command codes for the SlabSense sensor. Each Set is its Get + 1, e.g. GET_EPSILONOFFSET
    /// 0x0121 and SET_EPSILONOFFSET 0x0122. Up to 0x0114 the values match ENUM_COMMAND_SIS10 code
    /// for code, with two exceptions: 0x0040 and 0x0041 (filter order) exist only here, and 0x010D
    /// to 0x0110 carry different names. From 0x0115 on the meanings part: here 0x0115 reads the
    /// epsilon UDF divide raw AD, while in SIS10 it reads the EC coefficient or NPK.
    /// ENUM_COMMAND_WPS21 shares most of these codes but not 0x0030, which there is the user
    /// config. A new command should take a value not yet used in this enum, because a second name
    /// on a value makes Enum.ToString return only one of them.
    /// </summary>
    public enum ENUM_COMMAND_SlabSense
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

        // Get VWC Filter Order
        GET_FILTERORDER = 0x0040,

        // Set VWC Filter Order
        SET_FILTERORDER = 0x0041,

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

        // Get VWC UDF Calibration Divide Epsilon
        GET_VWCUDFCALIBDIVEPSILON = 0x010D,

        // Set VWC UDF Calibration Divide Epsilon
        SET_VWCUDFCALIBDIVEPSILON = 0x010E,

        // Get VWC UDF Calibration Coefficient
        GET_VWCUDFCALIBCOFF = 0x010F,

        // Set VWC UDF Calibration Coefficient
        SET_VWCUDFCALIBCOFF = 0x0110,

        // Get VWC Epsilon Compensate
        GET_VWCECCOMPENSATE = 0x0111,

        // Set VWC Epsilon Compensate
        SET_VWCECCOMPENSATE = 0x0112,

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

        // Get EC VWC Compensate Divide EC
        GET_ECVWCCOMPDIVEC = 0x0119,

        // Set EC VWC Compensate Divide EC
        SET_ECVWCCOMPDIVEC = 0x011A,

        // Get EC VWC Compensate Coeffcient
        GET_ECVWCCOMPCOFF = 0x011B,


        // Set EC VWC Compensate Coeffcient
        SET_ECVWCCOMPCOFF = 0x011C,

        // Get UserTag
        GET_USERTAG = 0x011D,


        // Set UserTag
        SET_USERTAG = 0x011E,

        // Get EP UDF Calibration Method
        GET_EPUDFCALIBMETHOD = 0x011F,


        // Set EP UDF Calibration Method
        SET_EPUDFCALIBMETHOD = 0x0120,

        // Get Epsilon Offset
        GET_EPSILONOFFSET = 0x0121,


        // Set Epsilon Offset
        SET_EPSILONOFFSET = 0x0122,

    }
}
