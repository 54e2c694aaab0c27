/*
 * Supplies the MEC20 screens with static lookup data: Modbus register and discrete addresses,
 * numeric codes for each selectable setting, and ArrayLists of DataItem name/value pairs for
 * dropdowns. The static constructor fills every list once, when the class is first used, and picks
 * label text from the LANGUAGE_IDX setting. Each list item takes its value from the matching code
 * field, so labels and device codes are defined in one place. Every member is static, so all
 * callers share the same lists and field values for the life of the process.
 */
using System;
using System.Collections;
using Com.DrasaRen.SensorOneSet.Common;

namespace Com.DrasaRen.SensorOneSet.GUI.MEC20
{
    /// <summary>
    /// Every member is static, so the class works as a shared lookup table and needs no instance.
    /// </summary>
    public class MEC20DataModel
    {
        //Dropdown items
        public static ArrayList commBaudrate = new ArrayList();
        /// <summary>
        /// These lists start empty when their initializers run, and the static constructor body
        /// runs after those initializers, so every list exists before it is filled.
        /// </summary>
        public static ArrayList commProtocol = new ArrayList();
        public static ArrayList commParity = new ArrayList();
        /// <summary>
        /// Ends up holding only the 8-bit entry, whose value is SERCOMM_DATABITS_8 (1) while it
        /// sits at index 0, so a selected index cannot be used as the code here.
        /// </summary>
        public static ArrayList commDatabits = new ArrayList();
        public static ArrayList commStopbits = new ArrayList();
        public static ArrayList soilType = new ArrayList();
        public static ArrayList tempUnit = new ArrayList();
        public static ArrayList ecMeasMethod = new ArrayList();
        public static ArrayList ecTempCalib = new ArrayList();
        public static ArrayList ecUnit = new ArrayList();
        /// <summary>
        /// Receives a single entry with value CONST_SENSORTYPE_MSECT (4) at index 0, so index and
        /// code differ.
        /// </summary>
        public static ArrayList sensorType = new ArrayList();
        public static ArrayList outputType = new ArrayList();
        /// <summary>
        /// Its two entries carry codes 1 and 2 at indices 0 and 1, so callers must read
        /// DataItem.value rather than the selected index.
        /// </summary>
        public static ArrayList msUpperRange = new ArrayList();
        public static ArrayList ecUpperRange = new ArrayList();
        public static ArrayList ecVwcEcCompensate = new ArrayList();
        public static ArrayList tempSensorSel = new ArrayList();
        /// <summary>
        /// aqParam0 and aqParam1 are filled with the same three name/value pairs in the same order.
        /// </summary>
        public static ArrayList aqParam0 = new ArrayList();
        public static ArrayList aqParam1 = new ArrayList();

        //Modbus Register & Discrete Addresses.

        public static readonly UInt16 MODULEINFO_PRODUCT_SERIES = 800;
        /// <summary>
        /// Unlike the static readonly neighbours, this is a compile-time constant, so its value is
        /// built into any code that reads it when that code is compiled.
        /// </summary>
        public const UInt16 MODULEINFO_PRODUCT_NUMBER = 20;//20
        public static readonly UInt16 MODULEINFO_VERSION_HARDWARE = 0x0100;//Ver 1.00
        public static readonly UInt16 MODULEINFO_VERSION_SOFTWARE = 0x0100;//Ver 1.00

        /// <summary>
        /// The SERCOMM codes number each option from 0 in the order the constructor adds them, e.g.
        /// 9600bps is code 3 and the fourth baud-rate entry, so for these lists index and code
        /// match.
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

        public static readonly UInt16 SERCOMM_DATABITS_7 = 0;
        public static readonly UInt16 SERCOMM_DATABITS_8 = 1;

        public static readonly UInt16 SERCOMM_STOPBITS_1 = 0;
        public static readonly UInt16 SERCOMM_STOPBITS_2 = 1;

        /// <summary>
        /// From here on most codes are mutable public statics, so an assignment anywhere in the
        /// program changes them for every reader.
        /// </summary>
        public static int SOILTYPE_MINERAL = 0;
        public static int SOILTYPE_SAND = 1;
        public static int SOILTYPE_CLAY = 2;
        public static int SOILTYPE_ORGANIC = 3;
        /// <summary>
        /// The user-defined soil code 4 is added as the fifth soilType entry, after the four
        /// built-in soils.
        /// </summary>
        public static int SOILTYPE_UDF0 = 4;

        /// <summary>
        /// Of these sensor-type codes, only CONST_SENSORTYPE_MSECT is placed in a list by this
        /// class.
        /// </summary>
        public static int CONST_SENSORTYPE_MS = 0;
        public static int CONST_SENSORTYPE_MS_T = 1;
        public static int CONST_SENSORTYPE_EC = 2;
        public static int CONST_SENSORTYPE_EC_T = 3;
        public static int CONST_SENSORTYPE_MSECT = 4;

        /// <summary>
        /// Enable is 0 and disable is 1, the reverse of a usual on/off flag, so a code of 0 here
        /// means the feature is on.
        /// </summary>
        public static int CONST_ECTEMPCALIB_ENABLE = 0;
        public static int CONST_ECTEMPCALIB_DISABLE = 1;

        public static int CONST_OUTPUTTYPE_U = 0;
        public static int CONST_OUTPUTTYPE_U_RS485 = 1;
        public static int CONST_OUTPUTTYPE_I = 2;
        public static int CONST_OUTPUTTYPE_I_RS485 = 3;
        public static int CONST_OUTPUTTYPE_RS485 = 4;

        /// <summary>
        /// These range codes start at 1, not 0, unlike the other option sets.
        /// </summary>
        public static int CONST_MOISUPPERRANGE_50 = 1;
        public static int CONST_MOISUPPERRANGE_100 = 2;

        /// <summary>
        /// The 2000 range has code 3 although it is the smallest value, so it is the last
        /// ecUpperRange entry.
        /// </summary>
        public static int CONST_ECUPPERRANGE_5000 = 0;
        public static int CONST_ECUPPERRANGE_10000 = 1;
        public static int CONST_ECUPPERRANGE_20000 = 2;
        public static int CONST_ECUPPERRANGE_2000 = 3;

        public static int CONST_VWCECCOMPENSATE_OFF = 0;
        public static int CONST_VWCECCOMPENSATE_ON = 1;

        public static int CONST_TEMPSENSORSEL_OUTTER = 0;
        public static int CONST_TEMPSENSORSEL_INNER = 1;

        /// <summary>
        /// These repeat SOILTYPE_MINERAL through SOILTYPE_ORGANIC with the same values 0–3 but have
        /// no user-defined entry; the soilType list is built from the SOILTYPE_ names.
        /// </summary>
        public static int CONST_SOILTYPE_MINERAL = 0;
        public static int CONST_SOILTYPE_SAND = 1;
        public static int CONST_SOILTYPE_CLAY = 2;
        public static int CONST_SOILTYPE_ORGANIC = 3;

        public static int CONST_TEMPUNIT_C = 0;
        public static int CONST_TEMPUNIT_F = 1;

        public static int CONST_ECMEASMETHOD_CONTINIOUS = 0;
        public static int CONST_ECMEASMETHOD_REQUEST = 1;

        /// <summary>
        /// Each coefficient has a minimum, default and maximum; with these numbers the default of
        /// 20 lies inside 0..100. Nothing in this class enforces the range.
        /// </summary>
        public static int CONST_ECTEMPCOFF_MIN = 0;
        public static int CONST_ECTEMPCOFF_DEFAULT = 20;
        public static int CONST_ECTEMPCOFF_MAX = 100;

        /// <summary>
        /// The salt coefficient range starts at 20, so its default of 50 lies inside 20..100.
        /// </summary>
        public static int CONST_SALTCOFF_MIN = 20;
        public static int CONST_SALTCOFF_DEFAULT = 50;
        public static int CONST_SALTCOFF_MAX = 100;

        public static int CONST_TDSCOFF_MIN = 20;
        public static int CONST_TDSCOFF_DEFAULT = 50;
        public static int CONST_TDSCOFF_MAX = 100;

        /// <summary>
        /// These three codes are listed in aqParam0 and aqParam1 in code order, so index and code
        /// match in those lists.
        /// </summary>
        public static int CONST_AQPARAMTYPE_TEMP = 0;
        public static int CONST_AQPARAMTYPE_VWC = 1;
        public static int CONST_AQPARAMTYPE_ECCALIBED = 2;

        public static UInt16 DEBUGENABLE_PASSWORD1 = 1949;//Factory
        public static UInt16 DEBUGENABLE_PASSWORD2 = 1953;//Debug

        /// <summary>
        /// The air band (2300–2500) and the water band (1300–1500) do not overlap; the water band
        /// lies wholly below the air band.
        /// </summary>
        public static UInt16 FACTORY_AD_AIR_LOW = 2300;//0%
        public static UInt16 FACTORY_AD_AIR_HIGH = 2500;//100%
        public static UInt16 FACTORY_AD_WATER_LOW = 1300;//0%
        public static UInt16 FACTORY_AD_WATER_HIGH = 1500;//100%

        public static UInt16 CONST_DACMODE_NORMAL = 0;
        public static UInt16 CONST_DACMODE_MIN = 1;
        public static UInt16 CONST_DACMODE_MAX = 2;

        /// <summary>
        /// The ecUnit list is built from these three codes in order.
        /// </summary>
        public static int ECUNIT_US_CM = 0;
        public static int ECUNIT_DS_M = 1;
        public static int ECUNIT_MS_CM = 2;

        /// <summary>
        /// No list in this class is built from the SALTUNIT or TDSUNIT codes.
        /// </summary>
        public static int SALTUNIT_MG_L = 0;
        public static int SALTUNIT_PPM = 1;
        public static int SALTUNIT_PPT = 2;

        public static int TDSUNIT_MG_L = 0;
        public static int TDSUNIT_PPM = 1;
        public static int TDSUNIT_PPT = 2;

        public static UInt16 CHANNEL_TOTALNUM_SNRINPUT = 9;

        //Measure value mapped registers
        public static UInt16 MBR_MEASVALUE_CHN0 = 0;
        /// <summary>
        /// One measurement register per channel, at consecutive addresses 0 to 5.
        /// </summary>
        public static UInt16 MBR_MEASVALUE_CHN1 = 1;
        public static UInt16 MBR_MEASVALUE_CHN2 = 2;
        public static UInt16 MBR_MEASVALUE_CHN3 = 3;
        public static UInt16 MBR_MEASVALUE_CHN4 = 4;
        public static UInt16 MBR_MEASVALUE_CHN5 = 5;

        /// <summary>
        /// The count 6 matches the consecutive addresses 32 through 37 listed below it.
        /// </summary>
        public static UInt16 REG_SNRUSRCFG_NUM = 6;
        public static UInt16 REG_SNRUSRCFG_SOILTYPE = 32;
        public static UInt16 REG_SNRUSRCFG_TEMPUNIT = 33;
        public static UInt16 REG_SNRUSRCFG_ECTEMPCOFF = 34;
        public static UInt16 REG_SNRUSRCFG_SALTCOFF = 35;
        public static UInt16 REG_SNRUSRCFG_TDSCOFF = 36;
        public static UInt16 REG_SNRUSRCFG_ECMEASMETHOD = 37;

        /// <summary>
        /// The count 2 covers the two consecutive addresses 42 and 43.
        /// </summary>
        public static UInt16 REG_AQPARAMTYPE_NUM = 2;
        public static UInt16 REG_SNRUSRCFG_AQ0PARAMTYPE = 42;
        public static UInt16 REG_SNRUSRCFG_AQ1PARAMTYPE = 43;

        /// <summary>
        /// The count 5 covers the five consecutive segment addresses 96 through 100.
        /// </summary>
        public static UInt16 MBR_VWCUDF_SEG_NUM = 5;
        public static UInt16 MBR_VWCUDF_SEG0 = 96;
        public static UInt16 MBR_VWCUDF_SEG1 = 97;
        public static UInt16 MBR_VWCUDF_SEG2 = 98;
        public static UInt16 MBR_VWCUDF_SEG3 = 99;
        public static UInt16 MBR_VWCUDF_SEG4 = 100;

        /// <summary>
        /// The count is 32 registers because each of the 16 coefficients listed takes two
        /// consecutive addresses. Starting at 112, the block ends at register 143, and the last
        /// coefficient begins at 142.
        /// </summary>
        public static UInt16 MBR_VWCUDF_COFF_NUM = 32;
        /// <summary>
        /// Coefficient rc is at 112 + 8·r + 2·c, e.g. COFF21 = 112 + 16 + 2 = 130, matching the
        /// value below.
        /// </summary>
        public static UInt16 MBR_VWCUDF_COFF00 = 112;
        public static UInt16 MBR_VWCUDF_COFF01 = 114;
        public static UInt16 MBR_VWCUDF_COFF02 = 116;
        public static UInt16 MBR_VWCUDF_COFF03 = 118;

        public static UInt16 MBR_VWCUDF_COFF10 = 120;
        public static UInt16 MBR_VWCUDF_COFF11 = 122;
        public static UInt16 MBR_VWCUDF_COFF12 = 124;
        public static UInt16 MBR_VWCUDF_COFF13 = 126;

        public static UInt16 MBR_VWCUDF_COFF20 = 128;
        public static UInt16 MBR_VWCUDF_COFF21 = 130;
        public static UInt16 MBR_VWCUDF_COFF22 = 132;
        public static UInt16 MBR_VWCUDF_COFF23 = 134;

        public static UInt16 MBR_VWCUDF_COFF30 = 136;
        public static UInt16 MBR_VWCUDF_COFF31 = 138;
        public static UInt16 MBR_VWCUDF_COFF32 = 140;
        public static UInt16 MBR_VWCUDF_COFF33 = 142;

        /// <summary>
        /// Same address as REG_SNRUSRCFG_SOILTYPE, so both names refer to register 32.
        /// </summary>
        public static UInt16 MBR_SOILTYPE = 32;

        /// <summary>
        /// This register (48) lies outside the 32–37 block counted by REG_SNRUSRCFG_NUM.
        /// </summary>
        public static UInt16 REG_SNRUSRCFG_ECTEMPCALIB = 48;
        /// <summary>
        /// The count 8 covers the consecutive addresses 512 through 519 that follow.
        /// </summary>
        public static UInt16 MBR_USART_NUM = 8;
        public static UInt16 MBR_USART_ADDRESS = 512;
        public static UInt16 MBR_USART_BAUDRATE = 513;
        public static UInt16 MBR_USART_PROTOCOL = 514;
        public static UInt16 MBR_USART_PARITY = 515;
        public static UInt16 MBR_USART_DATABITS = 516;
        public static UInt16 MBR_USART_STOPBITS = 517;
        public static UInt16 MBR_USART_RESPONSEDELAY = 518;
        public static UInt16 MBR_USART_ACTIVEOUTPUTINTERVAL = 519;

        /// <summary>
        /// The count 4 covers the consecutive addresses 528 through 531.
        /// </summary>
        public static UInt16 MBR_DEVICE_NAMEVERSION_NUM = 4;
        public static UInt16 MBR_DEVICE_MODULENAME1 = 528;
        public static UInt16 MBR_DEVICE_MODULENAME2 = 529;
        public static UInt16 MBR_DEVICE_VERSION1 = 530;
        public static UInt16 MBR_DEVICE_VERSION2 = 531;

        public static UInt16 MBR_ADDTCFG_NUM = 1;
        /// <summary>
        /// A single register, counted by MBR_ADDTCFG_NUM, set apart from the 512–519 serial block.
        /// </summary>
        public static UInt16 MBR_USART_SWITCHADDRESS = 0xEF00;


        //Discrete Register Mapped Address
        public static UInt16 MBR_D_MODINFO_NUM = 4;
        /// <summary>
        /// The count MBR_D_MODINFO_NUM (4) covers the consecutive addresses 0xF000 through 0xF003.
        /// </summary>
        public static UInt16 MBR_D_MODINFO_YYYY = 0xF000;
        public static UInt16 MBR_D_MODINFO_MMDD = 0xF001;
        public static UInt16 MBR_D_MODINFO_HHMM = 0xF002;
        public static UInt16 MBR_D_MODINFO_PRODUCTID = 0xF003;

        public static UInt16 MBR_D_MEASUREMODE = 0xF010;
        public static UInt16 MBR_D_RESTART = 0xF011;
        public static UInt16 MBR_D_SYSTEMOFFSET = 0xF012;

        public static UInt16 MBR_D_DEBUGENABLE_PASSWORD_NUM = 2;
        /// <summary>
        /// The two password registers are consecutive, matching MBR_D_DEBUGENABLE_PASSWORD_NUM.
        /// </summary>
        public static UInt16 MBR_D_DEBUGENABLE_PASSWORD1 = 0xF005;
        public static UInt16 MBR_D_DEBUGENABLE_PASSWORD2 = 0xF006;

        public static UInt16 MBR_SENSORDEF_NUM = 5;
        public static UInt16 MBR_SENSORDEF_SENSORTYPE = 0xF010;
        public static UInt16 MBR_SENSORDEF_OUTPUTTYPE = 0xF011;
        public static UInt16 MBR_SENSORDEF_MSUPPERRANGE = 0xF012;
        public static UInt16 MBR_SENSORDEF_ECUPPERRANGE = 0xF013;
        public static UInt16 MBR_SENSORDEF_VWCECCOMPENSATE = 0xF014;
        public static UInt16 MBR_SENSORDEF_TEMPSENSORSEL = 0xF015;

        public static UInt16 MBR_FACTORYMEAS_NUM = 2;
        /// <summary>
        /// Two consecutive addresses, matching MBR_FACTORYMEAS_NUM.
        /// </summary>
        public static UInt16 MBR_FACTORYMEAS_MSFACTORYRAWAD = 0xF020;
        public static UInt16 MBR_FACTORYMEAS_ECFACTORYRAWAD = 0xF021;

        public static UInt16 MBR_ENGCALIB_NUM = 2;
        /// <summary>
        /// Two consecutive addresses, matching MBR_ENGCALIB_NUM.
        /// </summary>
        public static UInt16 MBR_ENGCALIB_AIR = 0xF100;
        public static UInt16 MBR_ENGCALIB_WATER = 0xF101;

        public static UInt16 REG_ECCALIB_ECNUM = 2;
        /// <summary>
        /// Two consecutive addresses, matching REG_ECCALIB_ECNUM.
        /// </summary>
        public static UInt16 REG_ECCALIB_EC0 = 0xF110;
        public static UInt16 REG_ECCALIB_EC20000 = 0xF111;

        public static UInt16 REG_ENGCALIB_TEMPNUM = 1;
        public static UInt16 REG_ENGCALIB_TEMP = 0xF120;

        public static UInt16 MBR_DACMODE_NUM = 1;
        /// <summary>
        /// Sits one address below the DAC calibration block that starts at 0xF030.
        /// </summary>
        public static UInt16 MBR_DACMODE = 0xF02F;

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
        /// The runtime runs this at most once per application domain, before the first access to
        /// any member, so every list is filled before a caller can read it.
        /// </summary>
        static MEC20DataModel()
        {
            DataItem dataItem;

            // Baud-rate entries are added in code order 0 to 5, so each entry's index equals its
            // value.
            dataItem = new DataItem();
            dataItem.name = "1200bps";
            dataItem.value = SERCOMM_BAUDRATE_1200;
            commBaudrate.Add(dataItem);
            dataItem = new DataItem();
            dataItem.name = "2400bps";
            dataItem.value = SERCOMM_BAUDRATE_2400;
            commBaudrate.Add(dataItem);
            dataItem = new DataItem();
            dataItem.name = "4800bps";
            dataItem.value = SERCOMM_BAUDRATE_4800;
            commBaudrate.Add(dataItem);
            dataItem = new DataItem();
            dataItem.name = "9600bps";
            dataItem.value = SERCOMM_BAUDRATE_9600;
            commBaudrate.Add(dataItem);
            dataItem = new DataItem();
            dataItem.name = "19200bps";
            dataItem.value = SERCOMM_BAUDRATE_19200;
            commBaudrate.Add(dataItem);
            dataItem = new DataItem();
            dataItem.name = "38400bps";
            dataItem.value = SERCOMM_BAUDRATE_38400;
            commBaudrate.Add(dataItem);

            dataItem = new DataItem();
            dataItem.name = "Modbus-RTU";
            dataItem.value = SERCOMM_PROTOCOL_MODRTU;
            commProtocol.Add(dataItem);
            dataItem = new DataItem();
            dataItem.name = "Modbus-ASCII";
            dataItem.value = SERCOMM_PROTOCOL_MODASC;
            commProtocol.Add(dataItem);

            // The language index is read only here. The labels chosen stay for the life of the
            // process, because this constructor does not run again.
            int langidx = Properties.Settings.Default.LANGUAGE_IDX;
            // Only index 0 selects the first label set; any other value, including one with no
            // defined meaning, gets the English labels in the else branch.
            if (langidx == 0) {
                dataItem = new DataItem();
                dataItem.name = "无校验";
                dataItem.value = SERCOMM_PARITY_NONE;
                commParity.Add(dataItem);
                dataItem = new DataItem();
                dataItem.name = "偶校验";
                dataItem.value = SERCOMM_PARITY_EVEN;
                commParity.Add(dataItem);
                dataItem = new DataItem();
                dataItem.name = "奇校验";
                dataItem.value = SERCOMM_PARITY_ODD;
                commParity.Add(dataItem);
            } else {
                dataItem = new DataItem();
                dataItem.name = "NONE";
                dataItem.value = SERCOMM_PARITY_NONE;
                commParity.Add(dataItem);
                dataItem = new DataItem();
                dataItem.name = "EVEN";
                dataItem.value = SERCOMM_PARITY_EVEN;
                commParity.Add(dataItem);
                dataItem = new DataItem();
                dataItem.name = "ODD";
                dataItem.value = SERCOMM_PARITY_ODD;
                commParity.Add(dataItem);
            }

            // This branch fills the data-bit, stop-bit, soil, temperature-unit and
            // measurement-method lists together, so all of them follow the same language choice.
            if (langidx == 0) {
                dataItem = new DataItem();
                // Only the 8-bit option is offered; SERCOMM_DATABITS_7 is defined but never added
                // to a list.
                dataItem.name = "8位";
                dataItem.value = SERCOMM_DATABITS_8;
                commDatabits.Add(dataItem);
                dataItem = new DataItem();
                // Stop-bit entries are added in code order 0 and 1, so index and value match in
                // commStopbits.
                dataItem.name = "1位";
                dataItem.value = SERCOMM_STOPBITS_1;
                commStopbits.Add(dataItem);
                dataItem = new DataItem();
                dataItem.name = "2位";
                dataItem.value = SERCOMM_STOPBITS_2;
                commStopbits.Add(dataItem);

                // Soil entries are added in code order 0 to 4, with the user-defined soil last.
                dataItem = new DataItem();
                dataItem.name = "矿物质土(MINERAL)";
                dataItem.value = SOILTYPE_MINERAL;
                soilType.Add(dataItem);
                dataItem = new DataItem();
                dataItem.name = "沙土(SAND)";
                dataItem.value = SOILTYPE_SAND;
                soilType.Add(dataItem);
                dataItem = new DataItem();
                dataItem.name = "粘土(CLAY)";
                dataItem.value = SOILTYPE_CLAY;
                soilType.Add(dataItem);
                dataItem = new DataItem();
                dataItem.name = "有机质土(ORGANIC)";
                dataItem.value = SOILTYPE_ORGANIC;
                soilType.Add(dataItem);
                dataItem = new DataItem();
                dataItem.name = "用户自定义(UDF)";
                dataItem.value = SOILTYPE_UDF0;
                soilType.Add(dataItem);

                dataItem = new DataItem();
                dataItem.name = "摄氏度(℃)";
                dataItem.value = CONST_TEMPUNIT_C;
                tempUnit.Add(dataItem);
                dataItem = new DataItem();
                dataItem.name = "华氏度(℉)";
                dataItem.value = CONST_TEMPUNIT_F;
                tempUnit.Add(dataItem);

                dataItem = new DataItem();
                dataItem.name = "连续测量";
                dataItem.value = CONST_ECMEASMETHOD_CONTINIOUS;
                ecMeasMethod.Add(dataItem);
                dataItem = new DataItem();
                dataItem.name = "请求数据时测量";
                dataItem.value = CONST_ECMEASMETHOD_REQUEST;
                ecMeasMethod.Add(dataItem);
            } else {
                // This branch adds the same values in the same order as the first one, so only the
                // names change with the language and every index-to-value mapping stays the same.
                dataItem = new DataItem();
                dataItem.name = "8 Bit";
                dataItem.value = SERCOMM_DATABITS_8;
                commDatabits.Add(dataItem);
                dataItem = new DataItem();
                dataItem.name = "1 Bit";
                dataItem.value = SERCOMM_STOPBITS_1;
                commStopbits.Add(dataItem);
                dataItem = new DataItem();
                dataItem.name = "2 Bit";
                dataItem.value = SERCOMM_STOPBITS_2;
                commStopbits.Add(dataItem);

                dataItem = new DataItem();
                dataItem.name = "MINERAL";
                dataItem.value = SOILTYPE_MINERAL;
                soilType.Add(dataItem);
                dataItem = new DataItem();
                dataItem.name = "SAND";
                dataItem.value = SOILTYPE_SAND;
                soilType.Add(dataItem);
                dataItem = new DataItem();
                dataItem.name = "CLAY";
                dataItem.value = SOILTYPE_CLAY;
                soilType.Add(dataItem);
                dataItem = new DataItem();
                dataItem.name = "ORGANIC";
                dataItem.value = SOILTYPE_ORGANIC;
                soilType.Add(dataItem);
                dataItem = new DataItem();
                dataItem.name = "User Define Soil";
                dataItem.value = SOILTYPE_UDF0;
                soilType.Add(dataItem);

                dataItem = new DataItem();
                dataItem.name = "℃";
                dataItem.value = CONST_TEMPUNIT_C;
                tempUnit.Add(dataItem);
                dataItem = new DataItem();
                dataItem.name = "℉";
                dataItem.value = CONST_TEMPUNIT_F;
                tempUnit.Add(dataItem);

                dataItem = new DataItem();
                dataItem.name = "Measure Continious";
                dataItem.value = CONST_ECMEASMETHOD_CONTINIOUS;
                ecMeasMethod.Add(dataItem);
                dataItem = new DataItem();
                dataItem.name = "Measure By Data Request";
                dataItem.value = CONST_ECMEASMETHOD_REQUEST;
                ecMeasMethod.Add(dataItem);
            }

            // From here to the end the labels do not depend on langidx, so both language settings
            // get identical entries.
            dataItem = new DataItem();
            dataItem.name = "水分/电导率/温度";
            dataItem.value = CONST_SENSORTYPE_MSECT;
            sensorType.Add(dataItem);

            // Output types are added in code order 0 to 4, so index and value match.
            dataItem = new DataItem();
            dataItem.name = "电压";
            dataItem.value = CONST_OUTPUTTYPE_U;
            outputType.Add(dataItem);
            dataItem = new DataItem();
            dataItem.name = "电压+RS485";
            dataItem.value = CONST_OUTPUTTYPE_U_RS485;
            outputType.Add(dataItem);
            dataItem = new DataItem();
            dataItem.name = "电流";
            dataItem.value = CONST_OUTPUTTYPE_I;
            outputType.Add(dataItem);
            dataItem = new DataItem();
            dataItem.name = "电流+RS485";
            dataItem.value = CONST_OUTPUTTYPE_I_RS485;
            outputType.Add(dataItem);
            dataItem = new DataItem();
            dataItem.name = "RS485";
            dataItem.value = CONST_OUTPUTTYPE_RS485;
            outputType.Add(dataItem);


            // Entries follow code order, so the 2000us/cm option comes last even though it is the
            // smallest range.
            dataItem = new DataItem();
            dataItem.name = "5000us/cm";
            dataItem.value = CONST_ECUPPERRANGE_5000;
            ecUpperRange.Add(dataItem);
            dataItem = new DataItem();
            dataItem.name = "10000us/cm";
            dataItem.value = CONST_ECUPPERRANGE_10000;
            ecUpperRange.Add(dataItem);
            dataItem = new DataItem();
            dataItem.name = "20000us/cm";
            dataItem.value = CONST_ECUPPERRANGE_20000;
            ecUpperRange.Add(dataItem);
            dataItem = new DataItem();
            dataItem.name = "2000us/cm";
            dataItem.value = CONST_ECUPPERRANGE_2000;
            ecUpperRange.Add(dataItem);

            // Off (0) is added before on (1), matching the code order.
            dataItem = new DataItem();
            dataItem.name = "关闭水分电导率补偿";
            dataItem.value = CONST_VWCECCOMPENSATE_OFF;
            ecVwcEcCompensate.Add(dataItem);
            dataItem = new DataItem();
            dataItem.name = "打开水分电导率补偿";
            dataItem.value = CONST_VWCECCOMPENSATE_ON;
            ecVwcEcCompensate.Add(dataItem);

            dataItem = new DataItem();
            dataItem.name = "外部+内部温度";
            dataItem.value = CONST_TEMPSENSORSEL_OUTTER;
            tempSensorSel.Add(dataItem);
            dataItem = new DataItem();
            dataItem.name = "内部温度";
            dataItem.value = CONST_TEMPSENSORSEL_INNER;
            tempSensorSel.Add(dataItem);

            // Enable is added first because its code is 0.
            dataItem = new DataItem();
            dataItem.name = "开启温补";
            dataItem.value = CONST_ECTEMPCALIB_ENABLE;
            ecTempCalib.Add(dataItem);
            dataItem = new DataItem();
            dataItem.name = "关闭温补";
            dataItem.value = CONST_ECTEMPCALIB_DISABLE;
            ecTempCalib.Add(dataItem);

            // The unit entries follow ECUNIT codes 0 to 2 in order.
            dataItem = new DataItem();
            dataItem.name = "us/cm";
            dataItem.value = ECUNIT_US_CM;
            ecUnit.Add(dataItem);
            dataItem = new DataItem();
            dataItem.name = "ds/m";
            dataItem.value = ECUNIT_DS_M;
            ecUnit.Add(dataItem);
            dataItem = new DataItem();
            dataItem.name = "ms/cm";
            dataItem.value = ECUNIT_MS_CM;
            ecUnit.Add(dataItem);

            // These entries carry codes 1 and 2, so index and value differ by one.
            dataItem = new DataItem();
            dataItem.name = "50%";
            dataItem.value = CONST_MOISUPPERRANGE_50;
            msUpperRange.Add(dataItem);
            dataItem = new DataItem();
            dataItem.name = "100%";
            dataItem.value = CONST_MOISUPPERRANGE_100;
            msUpperRange.Add(dataItem);

            // Each new dataItem is added to both aqParam0 and aqParam1 before the next one is
            // made, so the two lists receive identical name/value pairs in the same order.
            dataItem = new DataItem();
            dataItem.name = "温度";
            dataItem.value = CONST_AQPARAMTYPE_TEMP;
            aqParam0.Add(dataItem);
            aqParam1.Add(dataItem);
            dataItem = new DataItem();
            dataItem.name = "水分";
            dataItem.value = CONST_AQPARAMTYPE_VWC;
            aqParam0.Add(dataItem);
            aqParam1.Add(dataItem);
            dataItem = new DataItem();
            dataItem.name = "电导";
            dataItem.value = CONST_AQPARAMTYPE_ECCALIBED;
            aqParam0.Add(dataItem);
            aqParam1.Add(dataItem);

        }
    }
}
