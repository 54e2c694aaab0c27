/*
 * Defines the numeric option codes and 16-bit address constants used to configure a soil moisture,
 * conductivity and temperature sensor, and builds static lists that pair a display label with each
 * code. The static constructor fills every list exactly once, the first time any member of the
 * class is touched, so callers always see populated lists. The language setting is read a single
 * time in that constructor: index 0 yields Chinese labels for the serial and measurement options,
 * and any other value yields English ones. Changing the setting later in the same process does not
 * rebuild the lists.
 */
using System;
using System.Collections;
using Com.DrasaRen.SensorOneSet.Common;
using Com.DrasaRen.SensorOneSet.Properties;

namespace Com.DrasaRen.SensorOneSet.GUI.MT10RA
{
    /// <summary>
    /// Every member is static, so the lists and constants are shared by every caller in the process
    /// rather than held per instance.
    /// </summary>
    public class MT10RADataModel
    {
        /// <summary>
        /// Each list holds DataItem entries pairing a label shown to the user with the code stored
        /// for it. The field initializers create the empty lists before the static constructor adds
        /// entries, so none of these fields is null when read.
        /// </summary>
        public static ArrayList commBaudrate = new ArrayList();
        public static ArrayList commProtocol = new ArrayList();
        public static ArrayList commParity = new ArrayList();
        public static ArrayList commDatabits = new ArrayList();
        public static ArrayList commStopbits = new ArrayList();

        /// <summary>
        /// Device setting lists, filled the same way as the serial lists above. The order entries
        /// are added in is the order they appear in each list.
        /// </summary>
        public static ArrayList soilType = new ArrayList();
        public static ArrayList tempUnit = new ArrayList();
        public static ArrayList ecMeasMethod = new ArrayList();
        public static ArrayList ecTempCalib = new ArrayList();
        public static ArrayList ecUnit = new ArrayList();
        public static ArrayList sensorType = new ArrayList();
        public static ArrayList outputType = new ArrayList();
        public static ArrayList msUpperRange = new ArrayList();
        public static ArrayList ecUpperRange = new ArrayList();
        public static ArrayList ecVwcEcCompensate = new ArrayList();
        public static ArrayList tempSensorSel = new ArrayList();
        /// <summary>
        /// The two lists receive the very same DataItem objects, so a change to an entry through
        /// one list is seen through the other.
        /// </summary>
        public static ArrayList aqParam0 = new ArrayList();
        public static ArrayList aqParam1 = new ArrayList();

        /// <summary>
        /// MODULEINFO_PRODUCT_NUMBER is a const, so its value is copied into referencing code when
        /// that code is compiled. The static readonly fields beside it are read at run time.
        /// </summary>
        public static readonly UInt16 MODULEINFO_PRODUCT_SERIES = 0x0331;
        public const UInt16 MODULEINFO_PRODUCT_NUMBER = 10;
        public static readonly UInt16 MODULEINFO_VERSION_HARDWARE = 0x0100;
        public static readonly UInt16 MODULEINFO_VERSION_SOFTWARE = 0x0100;

        /// <summary>
        /// These are codes, not rates: choosing 9600 stores 3. Because the list below adds them in
        /// order 0 to 5, an entry's position in commBaudrate equals its code.
        /// </summary>
        public static readonly UInt16 SERCOMM_BAUDRATE_1200 = 0;
        public static readonly UInt16 SERCOMM_BAUDRATE_2400 = 1;
        public static readonly UInt16 SERCOMM_BAUDRATE_4800 = 2;
        public static readonly UInt16 SERCOMM_BAUDRATE_9600 = 3;
        public static readonly UInt16 SERCOMM_BAUDRATE_19200 = 4;
        public static readonly UInt16 SERCOMM_BAUDRATE_38400 = 5;

        public static readonly UInt16 SERCOMM_PROTOCOL_MODRTU = 0;
        public static readonly UInt16 SERCOMM_PROTOCOL_MODASC = 1;

        public static readonly UInt16 SERCOMM_PARITY_NONE = 0;
        public static readonly UInt16 SERCOMM_PARITY_EVEN = 1;
        public static readonly UInt16 SERCOMM_PARITY_ODD = 2;

        /// <summary>
        /// Only the 8-bit code is added to commDatabits, so that list's single entry sits at index
        /// 0 but carries code 1. A caller must take the code from the entry, not from its position.
        /// </summary>
        public static readonly UInt16 SERCOMM_DATABITS_7 = 0;
        public static readonly UInt16 SERCOMM_DATABITS_8 = 1;
        public static readonly UInt16 SERCOMM_STOPBITS_1 = 0;
        public static readonly UInt16 SERCOMM_STOPBITS_2 = 1;

        /// <summary>
        /// Two parallel soil-type sets share codes 0 to 3. Only this set has the user-defined code
        /// 4, and the soilType list is built from this set.
        /// </summary>
        public static int SOILTYPE_MINERAL = 0;
        public static int SOILTYPE_SAND = 1;
        public static int SOILTYPE_CLAY = 2;
        public static int SOILTYPE_ORGANIC = 3;
        public static int SOILTYPE_UDF0 = 4;

        public static int CONST_SENSORTYPE_MS = 0;
        public static int CONST_SENSORTYPE_MS_T = 1;
        public static int CONST_SENSORTYPE_EC = 2;
        public static int CONST_SENSORTYPE_EC_T = 3;
        public static int CONST_SENSORTYPE_MSECT = 4;

        /// <summary>
        /// Enable is code 0 and disable is code 1, the reverse of the OFF=0, ON=1 pattern used for
        /// compensation below.
        /// </summary>
        public static int CONST_ECTEMPCALIB_ENABLE = 0;
        public static int CONST_ECTEMPCALIB_DISABLE = 1;

        public static int CONST_OUTPUTTYPE_U = 0;
        public static int CONST_OUTPUTTYPE_U_RS485 = 1;
        public static int CONST_OUTPUTTYPE_I = 2;
        public static int CONST_OUTPUTTYPE_I_RS485 = 3;
        public static int CONST_OUTPUTTYPE_RS485 = 4;

        /// <summary>
        /// Moisture range codes start at 1, so in msUpperRange the "50%" entry at index 0 carries
        /// code 1 and "100%" at index 1 carries code 2.
        /// </summary>
        public static int CONST_MOISUPPERRANGE_50 = 1;
        public static int CONST_MOISUPPERRANGE_100 = 2;

        public static int CONST_ECUPPERRANGE_5000 = 0;
        public static int CONST_ECUPPERRANGE_10000 = 1;
        public static int CONST_ECUPPERRANGE_20000 = 2;

        public static int CONST_VWCECCOMPENSATE_OFF = 0;
        public static int CONST_VWCECCOMPENSATE_ON = 1;

        public static int CONST_TEMPSENSORSEL_OUTTER = 0;
        public static int CONST_TEMPSENSORSEL_INNER = 1;

        public static int CONST_SOILTYPE_MINERAL = 0;
        public static int CONST_SOILTYPE_SAND = 1;
        public static int CONST_SOILTYPE_CLAY = 2;
        public static int CONST_SOILTYPE_ORGANIC = 3;

        public static int CONST_TEMPUNIT_C = 0;
        public static int CONST_TEMPUNIT_F = 1;

        public static int CONST_ECMEASMETHOD_CONTINIOUS = 0;
        public static int CONST_ECMEASMETHOD_REQUEST = 1;

        /// <summary>
        /// Each coefficient has a minimum, default and maximum, and every default lies inside its
        /// range: 0 ≤ 20 ≤ 100 for the temperature coefficient and 20 ≤ 50 ≤ 100 for the salt and
        /// TDS coefficients.
        /// </summary>
        public static int CONST_ECTEMPCOFF_MIN = 0;
        public static int CONST_ECTEMPCOFF_DEFAULT = 20;
        public static int CONST_ECTEMPCOFF_MAX = 100;

        public static int CONST_SALTCOFF_MIN = 20;
        public static int CONST_SALTCOFF_DEFAULT = 50;
        public static int CONST_SALTCOFF_MAX = 100;
        public static int CONST_TDSCOFF_MIN = 20;
        public static int CONST_TDSCOFF_DEFAULT = 50;
        public static int CONST_TDSCOFF_MAX = 100;

        public static int CONST_AQPARAMTYPE_TEMP = 0;
        public static int CONST_AQPARAMTYPE_VWC = 1;
        public static int CONST_AQPARAMTYPE_ECCALIBED = 2;

        /// <summary>
        /// The value pair that goes with the two addresses MBR_D_DEBUGENABLE_PASSWORD1 and
        /// MBR_D_DEBUGENABLE_PASSWORD2 defined below.
        /// </summary>
        public static UInt16 DEBUGENABLE_PASSWORD1 = 1949;
        public static UInt16 DEBUGENABLE_PASSWORD2 = 1953;

        /// <summary>
        /// Two low/high windows of raw AD counts. The air window, 2300 to 2500, lies wholly above
        /// the water window, 1300 to 1500, so the two do not overlap.
        /// </summary>
        public static UInt16 FACTORY_AD_AIR_LOW = 2300;
        public static UInt16 FACTORY_AD_AIR_HIGH = 2500;
        public static UInt16 FACTORY_AD_WATER_LOW = 1300;
        public static UInt16 FACTORY_AD_WATER_HIGH = 1500;

        /// <summary>
        /// Three mode codes meant for the single address MBR_DACMODE.
        /// </summary>
        public static UInt16 CONST_DACMODE_NORMAL = 0x0000;
        public static UInt16 CONST_DACMODE_MIN = 0x0001;
        public static UInt16 CONST_DACMODE_MAX = 0x0002;

        /// <summary>
        /// The EC, salt and TDS unit sets each use codes 0 to 2. Only ecUnit gets a label list in
        /// the constructor.
        /// </summary>
        public static int ECUNIT_US_CM = 0;
        public static int ECUNIT_DS_M = 1;
        public static int ECUNIT_MS_CM = 2;

        public static int SALTUNIT_MG_L = 0;
        public static int SALTUNIT_PPM = 1;
        public static int SALTUNIT_PPT = 2;

        public static int TDSUNIT_MG_L = 0;
        public static int TDSUNIT_PPM = 1;
        public static int TDSUNIT_PPT = 2;

        public static UInt16 CHANNEL_TOTALNUM_SNRINPUT = 0x0009;

        //监测模块和传感器
        public static UInt16 MBR_MEASVALUE_CHN0 = 0x0000;
        public static UInt16 MBR_MEASVALUE_CHN1 = 0x0001;
        public static UInt16 MBR_MEASVALUE_CHN2 = 0x0002;
        public static UInt16 MBR_MEASVALUE_CHN3 = 0x0003;
        public static UInt16 MBR_MEASVALUE_CHN4 = 0x0004;
        public static UInt16 MBR_MEASVALUE_CHN5 = 0x0005;

        //监测模块和传感器
        public static UInt16 REG_SNRUSRCFG_NUM = 6;
        public static UInt16 REG_SNRUSRCFG_SOILTYPE = 0x0020;
        public static UInt16 REG_SNRUSRCFG_TEMPUNIT = 0x0021;
        public static UInt16 REG_SNRUSRCFG_ECTEMPCOFF = 0x0022;
        public static UInt16 REG_SNRUSRCFG_SALTCOFF = 0x0023;
        public static UInt16 REG_SNRUSRCFG_TDSCOFF = 0x0024;
        public static UInt16 REG_SNRUSRCFG_ECMEASMETHOD = 0x0025;

        /// <summary>
        /// The count 2 matches the two consecutive addresses 0x002A and 0x002B that follow.
        /// </summary>
        public static UInt16 REG_AQPARAMTYPE_NUM = 2;
        public static UInt16 REG_SNRUSRCFG_AQ0PARAMTYPE = 0x002A;
        public static UInt16 REG_SNRUSRCFG_AQ1PARAMTYPE = 0x002B;

        //用户自定义矿物质土水分转换系数
        public static UInt16 MBR_VWCUDF_SEG_NUM = 5;
        public static UInt16 MBR_VWCUDF_SEG0 = 0x0060;
        public static UInt16 MBR_VWCUDF_SEG1 = 0x0061;
        public static UInt16 MBR_VWCUDF_SEG2 = 0x0062;
        public static UInt16 MBR_VWCUDF_SEG3 = 0x0063;
        public static UInt16 MBR_VWCUDF_SEG4 = 0x0064;

        /// <summary>
        /// The coefficient addresses step by 2, so 16 coefficients span 0x0070 through 0x008F,
        /// which is 32 addresses and matches this count.
        /// </summary>
        public static UInt16 MBR_VWCUDF_COFF_NUM = 32;
        public static UInt16 MBR_VWCUDF_COFF00 = 0x0070;
        public static UInt16 MBR_VWCUDF_COFF01 = 0x0072;
        public static UInt16 MBR_VWCUDF_COFF02 = 0x0074;
        public static UInt16 MBR_VWCUDF_COFF03 = 0x0076;
        public static UInt16 MBR_VWCUDF_COFF10 = 0x0078;
        public static UInt16 MBR_VWCUDF_COFF11 = 0x007A;
        public static UInt16 MBR_VWCUDF_COFF12 = 0x007C;
        public static UInt16 MBR_VWCUDF_COFF13 = 0x007E;
        public static UInt16 MBR_VWCUDF_COFF20 = 0x0080;
        public static UInt16 MBR_VWCUDF_COFF21 = 0x0082;
        public static UInt16 MBR_VWCUDF_COFF22 = 0x0084;
        public static UInt16 MBR_VWCUDF_COFF23 = 0x0086;
        public static UInt16 MBR_VWCUDF_COFF30 = 0x0088;
        public static UInt16 MBR_VWCUDF_COFF31 = 0x008A;
        public static UInt16 MBR_VWCUDF_COFF32 = 0x008C;
        public static UInt16 MBR_VWCUDF_COFF33 = 0x008E;

        /// <summary>
        /// Same address as REG_SNRUSRCFG_SOILTYPE under a second name.
        /// </summary>
        public static UInt16 MBR_SOILTYPE = 0x0020;

        /// <summary>
        /// Sits at 0x0030, outside the six-address block at 0x0020 to 0x0025, so it is not covered
        /// by REG_SNRUSRCFG_NUM.
        /// </summary>
        public static UInt16 REG_SNRUSRCFG_ECTEMPCALIB = 0x0030;

        //RS485接口
        public static UInt16 MBR_USART_NUM = 8;
        public static UInt16 MBR_USART_ADDRESS = 0x0200;
        public static UInt16 MBR_USART_BAUDRATE = 0x0201;
        public static UInt16 MBR_USART_PROTOCOL = 0x0202;
        public static UInt16 MBR_USART_PARITY = 0x0203;
        public static UInt16 MBR_USART_DATABITS = 0x0204;
        public static UInt16 MBR_USART_STOPBITS = 0x0205;
        public static UInt16 MBR_USART_RESPONSEDELAY = 0x0206;
        public static UInt16 MBR_USART_ACTIVEOUTPUTINTERVAL = 0x0207;

        //远传模块名称版本号
        public static UInt16 MBR_DEVICE_NAMEVERSION_NUM = 4;
        public static UInt16 MBR_DEVICE_MODULENAME1 = 0x0210;
        public static UInt16 MBR_DEVICE_MODULENAME2 = 0x0211;
        public static UInt16 MBR_DEVICE_VERSION1 = 0x0212;
        public static UInt16 MBR_DEVICE_VERSION2 = 0x0213;

        //远传模块监测值配置
        public static UInt16 MBR_ADDTCFG_NUM = 1;

        /// <summary>
        /// Stands alone at 0xEF00, far from the other address blocks.
        /// </summary>
        public static UInt16 MBR_USART_SWITCHADDRESS = 0xEF00;

        /// <summary>
        /// The count 4 matches YYYY, MMDD, HHMM and PRODUCTID at 0xF000 to 0xF003.
        /// </summary>
        public static UInt16 MBR_D_MODINFO_NUM = 4;
        public static UInt16 MBR_D_MODINFO_YYYY = 0xF000;
        public static UInt16 MBR_D_MODINFO_MMDD = 0xF001;
        public static UInt16 MBR_D_MODINFO_HHMM = 0xF002;
        public static UInt16 MBR_D_MODINFO_PRODUCTID = 0xF003;

        public static UInt16 MBR_D_MEASUREMODE = 0xF010;
        public static UInt16 MBR_D_RESTART = 0xF011;
        public static UInt16 MBR_D_SYSTEMOFFSET = 0xF012;

        /// <summary>
        /// The count 2 matches 0xF005 and 0xF006, which sit between the module info block and
        /// 0xF010.
        /// </summary>
        public static UInt16 MBR_D_DEBUGENABLE_PASSWORD_NUM = 2;
        public static UInt16 MBR_D_DEBUGENABLE_PASSWORD1 = 0xF005;
        public static UInt16 MBR_D_DEBUGENABLE_PASSWORD2 = 0xF006;

        //传感器定义
        public static UInt16 MBR_SENSORDEF_NUM = 5;
        public static UInt16 MBR_SENSORDEF_SENSORTYPE = 0xF010;
        public static UInt16 MBR_SENSORDEF_OUTPUTTYPE = 0xF011;
        public static UInt16 MBR_SENSORDEF_MSUPPERRANGE = 0xF012;
        public static UInt16 MBR_SENSORDEF_ECUPPERRANGE = 0xF013;
        public static UInt16 MBR_SENSORDEF_VWCECCOMPENSATE = 0xF014;
        public static UInt16 MBR_SENSORDEF_TEMPSENSORSEL = 0xF015;


        //厂家保留的信号AD采样值
        public static UInt16 MBR_FACTORYMEAS_NUM = 2;
        public static UInt16 MBR_FACTORYMEAS_MSFACTORYRAWAD = 0xF020;
        public static UInt16 MBR_FACTORYMEAS_ECFACTORYRAWAD = 0xF021;


        //设备的工程校准
        public static UInt16 MBR_ENGCALIB_NUM = 2;
        public static UInt16 MBR_ENGCALIB_AIR = 0xF100;
        public static UInt16 MBR_ENGCALIB_WATER = 0xF101;

        public static UInt16 REG_ECCALIB_ECNUM = 2;
        public static UInt16 REG_ECCALIB_EC0 = 0xF110;
        public static UInt16 REG_ECCALIB_EC20000 = 0xF111;

        public static UInt16 REG_ENGCALIB_TEMPNUM = 1;
        public static UInt16 REG_ENGCALIB_TEMP = 0xF120;

        public static UInt16 MBR_DACMODE_NUM = 1;
        public static UInt16 MBR_DACMODE = 0xF02F;

        /// <summary>
        /// The count 8 matches the DAC calibration addresses 0xF030 to 0xF037, just after the mode
        /// address 0xF02F.
        /// </summary>
        public static UInt16 MBR_DACCALIBIDX_NUM = 8;
        public static UInt16 MBR_DACCALIBIDX_VLOT = 0xF030;
        public static UInt16 MBR_DACCALIBIDX_VHIT = 0xF031;
        public static UInt16 MBR_DACCALIBIDX_VLOM = 0xF032;
        public static UInt16 MBR_DACCALIBIDX_VHIM = 0xF033;
        public static UInt16 MBR_DACCALIBIDX_ILOT = 0xF034;
        public static UInt16 MBR_DACCALIBIDX_IHIT = 0xF035;
        public static UInt16 MBR_DACCALIBIDX_ILOM = 0xF036;
        public static UInt16 MBR_DACCALIBIDX_IHIM = 0xF037;

        /// <summary>
        /// Runs once, before the first use of any static member. It adds entries in a fixed order,
        /// and every list's order follows from it.
        /// </summary>
        static MT10RADataModel()
        {
            // A new DataItem is created for each entry, so the lists never share an object except
            // aqParam0 and aqParam1 at the end.
            DataItem M = new DataItem();
            M.name = "1200bps";
            M.value = SERCOMM_BAUDRATE_1200;
            commBaudrate.Add(M);

            M = new DataItem();
            M.name = "2400bps";
            M.value = SERCOMM_BAUDRATE_2400;
            commBaudrate.Add(M);

            M = new DataItem();
            M.name = "4800bps";
            M.value = SERCOMM_BAUDRATE_4800;
            commBaudrate.Add(M);

            M = new DataItem();
            M.name = "9600bps";
            M.value = SERCOMM_BAUDRATE_9600;
            commBaudrate.Add(M);

            M = new DataItem();
            M.name = "19200bps";
            M.value = SERCOMM_BAUDRATE_19200;
            commBaudrate.Add(M);

            M = new DataItem();
            M.name = "38400bps";
            M.value = SERCOMM_BAUDRATE_38400;
            commBaudrate.Add(M);

            M = new DataItem();
            M.name = "Modbus-RTU";
            M.value = SERCOMM_PROTOCOL_MODRTU;
            commProtocol.Add(M);

            M = new DataItem();
            M.name = "Modbus-ASCII";
            M.value = SERCOMM_PROTOCOL_MODASC;
            commProtocol.Add(M);

            // Read only here. Index 0 picks the Chinese branch and any other index picks English,
            // in both branches that follow.
            int langIdx = Settings.Default.LANGUAGE_IDX;
            if (langIdx == 0)
            {
                M = new DataItem();
                M.name = "无校验";
                M.value = SERCOMM_PARITY_NONE;
                commParity.Add(M);

                M = new DataItem();
                M.name = "偶校验";
                M.value = SERCOMM_PARITY_EVEN;
                commParity.Add(M);

                M = new DataItem();
                M.name = "奇校验";
                M.value = SERCOMM_PARITY_ODD;
                commParity.Add(M);
            }
            else
            {
                M = new DataItem();
                M.name = "NONE";
                M.value = SERCOMM_PARITY_NONE;
                commParity.Add(M);

                M = new DataItem();
                M.name = "EVEN";
                M.value = SERCOMM_PARITY_EVEN;
                commParity.Add(M);

                M = new DataItem();
                M.name = "ODD";
                M.value = SERCOMM_PARITY_ODD;
                commParity.Add(M);
            }

            // Both branches add the same codes in the same order: one databits entry, stopbits 1
            // then 2, soil types 0 to 4, °C then °F, then continuous before on-request. Only the
            // labels differ, so code lookups behave the same in either language.
            if (langIdx == 0)
            {
                M = new DataItem();
                M.name = "8位";
                M.value = SERCOMM_DATABITS_8;
                commDatabits.Add(M);

                M = new DataItem();
                M.name = "1位";
                M.value = SERCOMM_STOPBITS_1;
                commStopbits.Add(M);


                M = new DataItem();
                M.name = "2位";
                M.value = SERCOMM_STOPBITS_2;
                commStopbits.Add(M);


                M = new DataItem();
                M.name = "矿物质土(MINERAL)";
                M.value = SOILTYPE_MINERAL;
                soilType.Add(M);

                M = new DataItem();
                M.name = "沙土(SAND)";
                M.value = SOILTYPE_SAND;
                soilType.Add(M);

                M = new DataItem();
                M.name = "粘土(CLAY)";
                M.value = SOILTYPE_CLAY;
                soilType.Add(M);

                M = new DataItem();
                M.name = "有机质土(ORGANIC)";
                M.value = SOILTYPE_ORGANIC;
                soilType.Add(M);

                M = new DataItem();
                M.name = "用户自定义(UDF)";
                M.value = SOILTYPE_UDF0;
                soilType.Add(M);

                M = new DataItem();
                M.name = "摄氏度(℃)";
                M.value = CONST_TEMPUNIT_C;
                tempUnit.Add(M);

                M = new DataItem();
                M.name = "华氏度(℉)";
                M.value = CONST_TEMPUNIT_F;
                tempUnit.Add(M);

                M = new DataItem();
                M.name = "连续测量";
                M.value = CONST_ECMEASMETHOD_CONTINIOUS;
                ecMeasMethod.Add(M);

                M = new DataItem();
                M.name = "请求数据时测量";
                M.value = CONST_ECMEASMETHOD_REQUEST;
                ecMeasMethod.Add(M);
            }
            else
            {
                M = new DataItem();
                M.name = "8 Bit";
                M.value = SERCOMM_DATABITS_8;
                commDatabits.Add(M);

                M = new DataItem();
                M.name = "1 Bit";
                M.value = SERCOMM_STOPBITS_1;
                commStopbits.Add(M);

                M = new DataItem();
                M.name = "2 Bit";
                M.value = SERCOMM_STOPBITS_2;
                commStopbits.Add(M);



                M = new DataItem();
                M.name = "MINERAL";
                M.value = SOILTYPE_MINERAL;
                soilType.Add(M);

                M = new DataItem();
                M.name = "SAND";
                M.value = SOILTYPE_SAND;
                soilType.Add(M);

                M = new DataItem();
                M.name = "CLAY";
                M.value = SOILTYPE_CLAY;
                soilType.Add(M);

                M = new DataItem();
                M.name = "ORGANIC";
                M.value = SOILTYPE_ORGANIC;
                soilType.Add(M);

                M = new DataItem();
                M.name = "User Define Soil";
                M.value = SOILTYPE_UDF0;
                soilType.Add(M);

                M = new DataItem();
                M.name = "℃";
                M.value = CONST_TEMPUNIT_C;
                tempUnit.Add(M);

                M = new DataItem();
                M.name = "℉";
                M.value = CONST_TEMPUNIT_F;
                tempUnit.Add(M);

                M = new DataItem();
                M.name = "Measure Continious";
                M.value = CONST_ECMEASMETHOD_CONTINIOUS;
                ecMeasMethod.Add(M);

                M = new DataItem();
                M.name = "Measure By Data Request";
                M.value = CONST_ECMEASMETHOD_REQUEST;
                ecMeasMethod.Add(M);
            }

            // From here on the entries are added the same way whatever the language index, and
            // these labels are Chinese only. sensorType receives a single entry, code 4.
            M = new DataItem();
            M.name = "水分/电导率/温度";
            M.value = CONST_SENSORTYPE_MSECT;
            sensorType.Add(M);
            M = new DataItem();
            M.name = "电压";
            M.value = CONST_OUTPUTTYPE_U;
            outputType.Add(M);

            M = new DataItem();
            M.name = "电压+RS485";
            M.value = CONST_OUTPUTTYPE_U_RS485;
            outputType.Add(M);

            M = new DataItem();
            M.name = "电流";
            M.value = CONST_OUTPUTTYPE_I;
            outputType.Add(M);

            M = new DataItem();
            M.name = "电流+RS485";
            M.value = CONST_OUTPUTTYPE_I_RS485;
            outputType.Add(M);

            M = new DataItem();
            M.name = "RS485";
            M.value = CONST_OUTPUTTYPE_RS485;
            outputType.Add(M);

            // Range codes 0 to 2 stand for 5000, 10000 and 20000 us/cm, each in the same position
            // as its code.
            M = new DataItem();
            M.name = "5000us/cm";
            M.value = CONST_ECUPPERRANGE_5000;
            ecUpperRange.Add(M);

            M = new DataItem();
            M.name = "10000us/cm";
            M.value = CONST_ECUPPERRANGE_10000;
            ecUpperRange.Add(M);

            M = new DataItem();
            M.name = "20000us/cm";
            M.value = CONST_ECUPPERRANGE_20000;
            ecUpperRange.Add(M);

            // Off is added before on, so an entry's position matches its code.
            M = new DataItem();
            M.name = "关闭水分电导率补偿";
            M.value = CONST_VWCECCOMPENSATE_OFF;
            ecVwcEcCompensate.Add(M);

            M = new DataItem();
            M.name = "打开水分电导率补偿";
            M.value = CONST_VWCECCOMPENSATE_ON;
            ecVwcEcCompensate.Add(M);

            // Code 0, labelled external plus internal temperature, comes first; code 1, internal
            // only, comes second.
            M = new DataItem();
            M.name = "外部+内部温度";
            M.value = CONST_TEMPSENSORSEL_OUTTER;
            tempSensorSel.Add(M);

            M = new DataItem();
            M.name = "内部温度";
            M.value = CONST_TEMPSENSORSEL_INNER;
            tempSensorSel.Add(M);


            // Enable (code 0) is added first, so position matches code here too.
            M = new DataItem();
            M.name = "开启温补";
            M.value = CONST_ECTEMPCALIB_ENABLE;
            ecTempCalib.Add(M);

            M = new DataItem();
            M.name = "关闭温补";
            M.value = CONST_ECTEMPCALIB_DISABLE;
            ecTempCalib.Add(M);


            // The labels follow ECUNIT codes 0 to 2 in order.
            M = new DataItem();
            M.name = "us/cm";
            M.value = ECUNIT_US_CM;
            ecUnit.Add(M);

            M = new DataItem();
            M.name = "ds/m";
            M.value = ECUNIT_DS_M;
            ecUnit.Add(M);

            M = new DataItem();
            M.name = "ms/cm";
            M.value = ECUNIT_MS_CM;
            ecUnit.Add(M);

            M = new DataItem();
            M.name = "50%";
            M.value = CONST_MOISUPPERRANGE_50;
            msUpperRange.Add(M);

            M = new DataItem();
            M.name = "100%";
            M.value = CONST_MOISUPPERRANGE_100;
            msUpperRange.Add(M);

            // The same temperature, moisture and conductivity entries, codes 0 to 2, go into both
            // lists in the same order, so either list can be indexed by code.
            M = new DataItem();
            M.name = "温度";
            M.value = CONST_AQPARAMTYPE_TEMP;
            aqParam0.Add(M);
            aqParam1.Add(M);

            M = new DataItem();
            M.name = "水分";
            M.value = CONST_AQPARAMTYPE_VWC;
            aqParam0.Add(M);
            aqParam1.Add(M);

            M = new DataItem();
            M.name = "电导";
            M.value = CONST_AQPARAMTYPE_ECCALIBED;
            aqParam0.Add(M);
            aqParam1.Add(M);

        }
    }
}
