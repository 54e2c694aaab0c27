/*
 * Holds fixed lookup data for one device model: register addresses with their block sizes, numeric
 * codes for settings, and lists that pair a display label with a code. Every member is static, so
 * one copy is shared by all callers for the life of the process. The static constructor runs once,
 * before the first use of any static field, and appends labelled DataItem entries to the
 * ArrayLists in a fixed order, which becomes each list's display order. In some lists an entry's
 * position differs from its code, so a code must be read from the entry's value, not from its
 * index.
 */
using System;
using System.Collections;
using Com.DrasaRen.MSOneSet.Common;

namespace Com.DrasaRen.MSOneSet.GUI.MT10NOEC
{
    public class MT10NOECDataModel
    {
        /// <summary>
        /// This is a const, so its value is compiled into callers, and reading it does not run the
        /// static constructor; the static readonly fields below are read at run time and do trigger
        /// it.
        /// </summary>
        public const UInt16 MODULEINFO_PRODUCT_NUMBER = 10;
        public static readonly UInt16 MODULEINFO_PRODUCT_SERIES = 818;         //      0x0332           V2.7.0开发板代号
        public static readonly UInt16 MODULEINFO_VERSION_HARDWARE = 0x0100;         //      V1.0
        public static readonly UInt16 MODULEINFO_VERSION_SOFTWARE = 0x0100;         //      V1.0

        /// <summary>
        /// These are codes stored in place of the rate itself: 0 stands for 1200 bps and 5 for
        /// 38400 bps. The commBaudrate list built below pairs each code with its label, in the same
        /// order.
        /// </summary>
        public static readonly UInt16 SERCOMM_BAUDRATE_1200 = 0x0000;               // 串口波特率的值
        public static readonly UInt16 SERCOMM_BAUDRATE_2400 = 0x0001;
        public static readonly UInt16 SERCOMM_BAUDRATE_4800 = 0x0002;
        public static readonly UInt16 SERCOMM_BAUDRATE_9600 = 0x0003;
        public static readonly UInt16 SERCOMM_BAUDRATE_19200 = 0x0004;
        public static readonly UInt16 SERCOMM_BAUDRATE_38400 = 0x0005;

        public static readonly UInt16 SERCOMM_PROTOCOL_MODRTU = 0x0000;             // 串口协议的值
        public static readonly UInt16 SERCOMM_PROTOCOL_MODASC = 0x0001;

        public static readonly UInt16 SERCOMM_PARITY_NONE = 0x0000;                 // 串口校验的值
        public static readonly UInt16 SERCOMM_PARITY_EVEN = 0x0001;
        public static readonly UInt16 SERCOMM_PARITY_ODD = 0x0002;

        /// <summary>
        /// SERCOMM_DATABITS_7 is declared here, but the constructor adds only the 8-bit entry to
        /// commDatabits, so that list has a single choice.
        /// </summary>
        public static readonly UInt16 SERCOMM_DATABITS_7 = 0x0000;                  // 串口数据位的值
        public static readonly UInt16 SERCOMM_DATABITS_8 = 0x0001;

        public static readonly UInt16 SERCOMM_STOPBITS_1 = 0x0000;                  // 串口停止位的值
        public static readonly UInt16 SERCOMM_STOPBITS_2 = 0x0001;

        /// <summary>
        /// These lists start empty and are filled by the static constructor. They are plain,
        /// mutable, non-readonly ArrayLists, so anything that adds to them or replaces them changes
        /// what every other user of this class sees.
        /// </summary>
        public static ArrayList commBaudrate = new ArrayList();
        public static ArrayList commProtocol = new ArrayList();
        public static ArrayList commParity = new ArrayList();
        public static ArrayList commDatabits = new ArrayList();
        public static ArrayList commStopbits = new ArrayList();

        /// <summary>
        /// The labelled entries are added in the constructor. soilType gets four entries (mineral,
        /// sand, clay, organic), and sensorType gets only the codes 0 and 1, although the
        /// CONST_SENSORTYPE codes go up to 4.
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
        /// Both lists receive the same two entries, for codes 0 and 1. Code 2,
        /// CONST_AQPARAMTYPE_ECCALIBED, is not added to either list.
        /// </summary>
        public static ArrayList aqParam0 = new ArrayList();
        public static ArrayList aqParam1 = new ArrayList();

        /// <summary>
        /// These hold the same values as the CONST_SOILTYPE_* fields further down. The soilType
        /// list uses these names, and code 4 (UDF0) has no list entry.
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
        /// A code of 0 means enabled and 1 means disabled, so the enable entry comes first in
        /// ecTempCalib.
        /// </summary>
        public static int CONST_ECTEMPCALIB_ENABLE = 0;
        public static int CONST_ECTEMPCALIB_DISABLE = 1;

        public static int CONST_OUTPUTTYPE_U = 0;
        public static int CONST_OUTPUTTYPE_U_RS485 = 1;
        public static int CONST_OUTPUTTYPE_I = 2;
        public static int CONST_OUTPUTTYPE_I_RS485 = 3;
        public static int CONST_OUTPUTTYPE_RS485 = 4;

        /// <summary>
        /// These codes start at 1, not 0. In msUpperRange, "50%" sits at index 0 with value 1, and
        /// "100%" at index 1 with value 2.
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
        /// These are min, default and max bounds, and each default lies inside its range. For
        /// example, the EC temperature coefficient runs from 0 to 100 with a default of 20, and the
        /// salt and TDS coefficients run from 20 to 100 with a default of 50.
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

        /// <summary>
        /// These are the type codes offered in the aqParam0 and aqParam1 lists. They relate to the
        /// two registers at 42 and 43.
        /// </summary>
        public static int CONST_AQPARAMTYPE_TEMP = 0x00;
        public static int CONST_AQPARAMTYPE_VWC = 0x01;
        public static int CONST_AQPARAMTYPE_ECCALIBED = 0x02;

        /// <summary>
        /// This pair of values sits alongside the two-register block at 0xF005 declared below.
        /// </summary>
        public static UInt16 DEBUGENABLE_PASSWORD1 = 0x079D; // 1949
        public static UInt16 DEBUGENABLE_PASSWORD2 = 0x07A1; // 1953

        /// <summary>
        /// These are two windows of raw AD counts, each 200 wide: 2300 to 2500 for air and 1300 to
        /// 1500 for water, so the water window lies entirely below the air window.
        /// </summary>
        public static UInt16 FACTORY_AD_AIR_LOW = 2300;
        public static UInt16 FACTORY_AD_AIR_HIGH = 2500;
        public static UInt16 FACTORY_AD_WATER_LOW = 1300;
        public static UInt16 FACTORY_AD_WATER_HIGH = 1500;

        /// <summary>
        /// These three mode codes, 0 to 2, share their naming with the one-register MBR_DACMODE at
        /// 0xF02F.
        /// </summary>
        public static UInt16 CONST_DACMODE_NORMAL = 0;
        public static UInt16 CONST_DACMODE_MIN = 1;
        public static UInt16 CONST_DACMODE_MAX = 2;

        /// <summary>
        /// The EC unit codes run 0 to 2, in the same order as the ecUnit list, so index and value
        /// match there.
        /// </summary>
        public static int ECUNIT_US_CM = 0;
        public static int ECUNIT_DS_M = 1;
        public static int ECUNIT_MS_CM = 2;

        /// <summary>
        /// The salt and TDS units reuse the codes 0 to 2 in the same order. The constructor builds
        /// no display list for them.
        /// </summary>
        public static int SALTUNIT_MG_L = 0;
        public static int SALTUNIT_PPM = 1;
        public static int SALTUNIT_PPT = 2;
        public static int TDSUNIT_MG_L = 0;
        public static int TDSUNIT_PPM = 1;
        public static int TDSUNIT_PPT = 2;


        /// <summary>
        /// The six channel registers, 0 to 5, are contiguous. A block read of this count that
        /// starts at channel 0 therefore covers every channel.
        /// </summary>
        public static UInt16 CHANNEL_TOTALNUM_SNRINPUT = 6;

        public static UInt16 MBR_MEASVALUE_CHN0 = 0;
        public static UInt16 MBR_MEASVALUE_CHN1 = 1;
        public static UInt16 MBR_MEASVALUE_CHN2 = 2;
        public static UInt16 MBR_MEASVALUE_CHN3 = 3;
        public static UInt16 MBR_MEASVALUE_CHN4 = 4;
        public static UInt16 MBR_MEASVALUE_CHN5 = 5;

        /// <summary>
        /// Register 32 is also declared as MBR_SOILTYPE below, so both names refer to the same
        /// register.
        /// </summary>
        public static UInt16 REG_SNRUSRCFG_NUM = 1;
        public static UInt16 REG_SNRUSRCFG_SOILTYPE = 32;

        /// <summary>
        /// The two AQ parameter type registers, 42 and 43, are adjacent, which matches the count of
        /// 2.
        /// </summary>
        public static UInt16 REG_AQPARAMTYPE_NUM = 2;
        public static UInt16 REG_SNRUSRCFG_AQ0PARAMTYPE = 42;                    // REG_SNRUSRCFG_AQ0PARAMTYPE
        public static UInt16 REG_SNRUSRCFG_AQ1PARAMTYPE = 43;                    // REG_SNRUSRCFG_AQ1PARAMTYPE

        /// <summary>
        /// The segment registers are contiguous: five of them, from 96 through 100.
        /// </summary>
        public static UInt16 MBR_VWCUDF_SEG_NUM = 5;
        public static UInt16 MBR_VWCUDF_SEG0 = 96;
        public static UInt16 MBR_VWCUDF_SEG1 = 97;
        public static UInt16 MBR_VWCUDF_SEG2 = 98;
        public static UInt16 MBR_VWCUDF_SEG3 = 99;
        public static UInt16 MBR_VWCUDF_SEG4 = 100;

        /// <summary>
        /// The coefficient addresses step by 2, so each coefficient occupies two 16-bit registers.
        /// That gives 16 coefficients, named row by column from 00 to 33, times 2 registers, which
        /// equals the count of 32. The span runs from 112 to 143, and the last coefficient at 142
        /// also covers 143.
        /// </summary>
        public static UInt16 MBR_VWCUDF_COFF_NUM = 32;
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
        /// This register shares address 32 with REG_SNRUSRCFG_SOILTYPE.
        /// </summary>
        public static UInt16 MBR_SOILTYPE = 32;
        public static UInt16 REG_SNRUSRCFG_ECTEMPCALIB = 48;

        /// <summary>
        /// The eight communication settings occupy registers 512 through 519 with no gaps, which
        /// matches the count of 8.
        /// </summary>
        public static UInt16 MBR_USART_NUM = 8;
        public static UInt16 MBR_USART_ADDRESS = 512;               // 通信 address
        public static UInt16 MBR_USART_BAUDRATE = 513;               // 通信 波特率
        public static UInt16 MBR_USART_PROTOCOL = 514;               // 通信 通信协议
        public static UInt16 MBR_USART_PARITY = 515;               // 通信 校验
        public static UInt16 MBR_USART_DATABITS = 516;               // 通信 数据位
        public static UInt16 MBR_USART_STOPBITS = 517;               // 通信 停止位
        public static UInt16 MBR_USART_RESPONSEDELAY = 518;               // 通信 应答延时
        public static UInt16 MBR_USART_ACTIVEOUTPUTINTERVAL = 519;               // 通信 主动上传时间间隔

        /// <summary>
        /// The name and version registers are four consecutive registers, 528 through 531.
        /// </summary>
        public static UInt16 MBR_DEVICE_NAMEVERSION_NUM = 4;
        public static UInt16 MBR_DEVICE_MODULENAME1 = 528;
        public static UInt16 MBR_DEVICE_MODULENAME2 = 529;
        public static UInt16 MBR_DEVICE_VERSION1 = 530;
        public static UInt16 MBR_DEVICE_VERSION2 = 531;

        /// <summary>
        /// This is a single register at 0xEF00, apart from every other block in this file.
        /// </summary>
        public static UInt16 MBR_ADDTCFG_NUM = 1;
        public static UInt16 MBR_USART_SWITCHADDRESS = 0xEF00;               // 通信 测试添加的地址，切换地址

        /// <summary>
        /// The date and product ID registers run from 0xF000 to 0xF003, four in a row.
        /// </summary>
        public static UInt16 MBR_D_MODINFO_NUM = 4;                // 四个寄存器，年月日时分秒的数据
        public static UInt16 MBR_D_MODINFO_YYYY = 0xF000;                  // 年份
        public static UInt16 MBR_D_MODINFO_MMDD = 0xF001;                  // 月日
        public static UInt16 MBR_D_MODINFO_HHMM = 0xF002;                  // 小时分钟
        public static UInt16 MBR_D_MODINFO_PRODUCTID = 0xF003;                  // 产品序列号

        /// <summary>
        /// 0xF010, 0xF011 and 0xF012 also appear below as the first three MBR_SENSORDEF registers,
        /// so each of these addresses has two names in this class.
        /// </summary>
        public static UInt16 MBR_D_MEASUREMODE = 0xF010;                  // 工作模式，0：工作；其余值初始化工厂值
        public static UInt16 MBR_D_RESTART = 0xF011;                  // 复位功能

        public static UInt16 MBR_D_SYSTEMOFFSET = 0xF012;                  // MBR_D_SYSTEMOFFSET
        /// <summary>
        /// The two password registers, 0xF005 and 0xF006, come right after the four-register info
        /// block that ends at 0xF003, leaving 0xF004 unnamed.
        /// </summary>
        public static UInt16 MBR_D_DEBUGENABLE_PASSWORD_NUM = 2;                     // 口令
        public static UInt16 MBR_D_DEBUGENABLE_PASSWORD1 = 0xF005;                     // 口令
        public static UInt16 MBR_D_DEBUGENABLE_PASSWORD2 = 0xF006;                     // 口令

        /// <summary>
        /// The sensor definition names cover 0xF010 through 0xF015. The labelled lists sensorType,
        /// outputType, msUpperRange, ecUpperRange, ecVwcEcCompensate and tempSensorSel carry the
        /// codes with matching names.
        /// </summary>
        public static UInt16 MBR_SENSORDEF_NUM = 5;
        public static UInt16 MBR_SENSORDEF_SENSORTYPE = 0xF010;                   // 传感器类型
        public static UInt16 MBR_SENSORDEF_OUTPUTTYPE = 0xF011;                   // 输出类型
        public static UInt16 MBR_SENSORDEF_MSUPPERRANGE = 0xF012;                   // 水分上限
        public static UInt16 MBR_SENSORDEF_ECUPPERRANGE = 0xF013;                   // 电导率上限
        public static UInt16 MBR_SENSORDEF_VWCECCOMPENSATE = 0xF014;                   // 水分对电导率影响补偿开关
        public static UInt16 MBR_SENSORDEF_TEMPSENSORSEL = 0xF015;                   // 温度传感器选择，外部+内部，或者内部

        /// <summary>
        /// These are two adjacent raw AD registers, at 0xF020 and 0xF021.
        /// </summary>
        public static UInt16 MBR_FACTORYMEAS_NUM = 2;
        public static UInt16 MBR_FACTORYMEAS_MSFACTORYRAWAD = 0xF020;
        public static UInt16 MBR_FACTORYMEAS_ECFACTORYRAWAD = 0xF021;

        /// <summary>
        /// The air and water calibration values are adjacent, at 0xF100 and 0xF101, and share their
        /// naming with the FACTORY_AD air and water windows above.
        /// </summary>
        public static UInt16 MBR_ENGCALIB_NUM = 2;                 // 2个空气 水的校准值
        public static UInt16 MBR_ENGCALIB_AIR = 0xF100;                   // 空气
        public static UInt16 MBR_ENGCALIB_WATER = 0xF101;                   // 水

        /// <summary>
        /// The two EC calibration registers sit at 0xF110 and 0xF111.
        /// </summary>
        public static UInt16 REG_ECCALIB_ECNUM = 2;
        public static UInt16 REG_ECCALIB_EC0 = 0xF110;
        public static UInt16 REG_ECCALIB_EC20000 = 0xF111;

        /// <summary>
        /// The temperature calibration is a single register at 0xF120.
        /// </summary>
        public static UInt16 REG_ENGCALIB_TEMPNUM = 1;
        public static UInt16 REG_ENGCALIB_TEMP = 0xF120;

        /// <summary>
        /// This mode register sits at 0xF02F, directly before the DAC calibration block at 0xF030.
        /// </summary>
        public static UInt16 MBR_DACMODE_NUM = 1;                 // 当前状态
        public static UInt16 MBR_DACMODE = 0xF02F;                   // 当前状态

        public static UInt16 MBR_DACCALIBIDX_NUM = 8;                 // DAC的标定系数
        public static UInt16 MBR_DACCALIBIDX_VLOT = 0xF030;
        public static UInt16 MBR_DACCALIBIDX_VHIT = 0xF031;
        public static UInt16 MBR_DACCALIBIDX_VLOM = 0xF032;
        public static UInt16 MBR_DACCALIBIDX_VHIM = 0xF033;
        public static UInt16 MBR_DACCALIBIDX_ILOT = 0xF034;
        public static UInt16 MBR_DACCALIBIDX_IHIT = 0xF035;
        public static UInt16 MBR_DACCALIBIDX_ILOM = 0xF036;
        public static UInt16 MBR_DACCALIBIDX_IHIM = 0xF037;

        /// <summary>
        /// The runtime calls this constructor once, before any static field is first read. Every
        /// list is therefore filled before any caller sees it, and each list grows only here.
        /// </summary>
        static MT10NOECDataModel()
        {
            // Each block creates a fresh DataItem, sets its label and code, and appends it. The
            // order of the blocks fixes the order of each list.
            DataItem p = new DataItem();
            p.name = "1200bps";
            p.value = SERCOMM_BAUDRATE_1200;
            commBaudrate.Add(p);

            p = new DataItem();
            p.name = "2400bps";
            p.value = SERCOMM_BAUDRATE_2400;
            commBaudrate.Add(p);

            p = new DataItem();
            p.name = "4800bps";
            p.value = SERCOMM_BAUDRATE_4800;
            commBaudrate.Add(p);

            p = new DataItem();
            p.name = "9600bps";
            p.value = SERCOMM_BAUDRATE_9600;
            commBaudrate.Add(p);

            p = new DataItem();
            p.name = "19200bps";
            p.value = SERCOMM_BAUDRATE_19200;
            commBaudrate.Add(p);

            p = new DataItem();
            p.name = "38400bps";
            p.value = SERCOMM_BAUDRATE_38400;
            commBaudrate.Add(p);

            // Protocol codes 0 and 1 are added in code order, so for RTU and ASCII the index
            // equals the value.
            p = new DataItem();
            p.name = "Modbus-RTU";
            p.value = SERCOMM_PROTOCOL_MODRTU;
            commProtocol.Add(p);

            p = new DataItem();
            p.name = "Modbus-ASCII";
            p.value = SERCOMM_PROTOCOL_MODASC;
            commProtocol.Add(p);

            // The parity entries follow their codes 0, 1 and 2 in order.
            p = new DataItem();
            p.name = "无校验";
            p.value = SERCOMM_PARITY_NONE;
            commParity.Add(p);

            p = new DataItem();
            p.name = "偶校验";
            p.value = SERCOMM_PARITY_EVEN;
            commParity.Add(p);

            p = new DataItem();
            p.name = "奇校验";
            p.value = SERCOMM_PARITY_ODD;
            commParity.Add(p);

            // Only one data-bits entry is added, holding code 1. Its index 0 does not equal its
            // value.
            p = new DataItem();
            p.name = "8位";
            p.value = SERCOMM_DATABITS_8;
            commDatabits.Add(p);

            // The stop bits entries are added for codes 0 and 1, in order.
            p = new DataItem();
            p.name = "1位";
            p.value = SERCOMM_STOPBITS_1;
            commStopbits.Add(p);

            p = new DataItem();
            p.name = "2位";
            p.value = SERCOMM_STOPBITS_2;
            commStopbits.Add(p);

            // Four soil entries are added with codes 0 to 3. Code 4, SOILTYPE_UDF0, has no label
            // here.
            p = new DataItem();
            p.name = "矿物质土(MINERAL)";
            p.value = SOILTYPE_MINERAL;
            soilType.Add(p);

            p = new DataItem();
            p.name = "沙土(SAND)";
            p.value = SOILTYPE_SAND;
            soilType.Add(p);

            p = new DataItem();
            p.name = "粘土(CLAY)";
            p.value = SOILTYPE_CLAY;
            soilType.Add(p);

            p = new DataItem();
            p.name = "有机质土(ORGANIC)";
            p.value = SOILTYPE_ORGANIC;
            soilType.Add(p);

            // The temperature unit entries follow their codes 0 and 1 in order.
            p = new DataItem();
            p.name = "摄氏度(℃)";
            p.value = CONST_TEMPUNIT_C;
            tempUnit.Add(p);

            p = new DataItem();
            p.name = "华氏度(℉)";
            p.value = CONST_TEMPUNIT_F;
            tempUnit.Add(p);

            // The EC measuring method entries follow their codes 0 and 1 in order.
            p = new DataItem();
            p.name = "连续测量";
            p.value = CONST_ECMEASMETHOD_CONTINIOUS;
            ecMeasMethod.Add(p);

            p = new DataItem();
            p.name = "请求数据时测量";
            p.value = CONST_ECMEASMETHOD_REQUEST;
            ecMeasMethod.Add(p);

            // Only two sensor types are listed, codes 0 and 1. Codes 2 to 4 have no entries.
            p = new DataItem();
            p.name = "水分";
            p.value = CONST_SENSORTYPE_MS;
            sensorType.Add(p);

            p = new DataItem();
            p.name = "水分/温度";
            p.value = CONST_SENSORTYPE_MS_T;
            sensorType.Add(p);

            // All five output types are added in code order, 0 through 4, so index equals value.
            p = new DataItem();
            p.name = "电压";
            p.value = CONST_OUTPUTTYPE_U;
            outputType.Add(p);

            p = new DataItem();
            p.name = "电压+RS485";
            p.value = CONST_OUTPUTTYPE_U_RS485;
            outputType.Add(p);

            p = new DataItem();
            p.name = "电流";
            p.value = CONST_OUTPUTTYPE_I;
            outputType.Add(p);

            p = new DataItem();
            p.name = "电流+RS485";
            p.value = CONST_OUTPUTTYPE_I_RS485;
            outputType.Add(p);

            p = new DataItem();
            p.name = "RS485";
            p.value = CONST_OUTPUTTYPE_RS485;
            outputType.Add(p);

            // The three EC ranges are added in code order, 0 to 2.
            p = new DataItem();
            p.name = "5000us/cm";
            p.value = CONST_ECUPPERRANGE_5000;
            ecUpperRange.Add(p);

            p = new DataItem();
            p.name = "10000us/cm";
            p.value = CONST_ECUPPERRANGE_10000;
            ecUpperRange.Add(p);

            p = new DataItem();
            p.name = "20000us/cm";
            p.value = CONST_ECUPPERRANGE_20000;
            ecUpperRange.Add(p);

            // The compensation entries are added with "off" (0) first and "on" (1) second.
            p = new DataItem();
            p.name = "关闭水分电导率补偿";
            p.value = CONST_VWCECCOMPENSATE_OFF;
            ecVwcEcCompensate.Add(p);

            p = new DataItem();
            p.name = "打开水分电导率补偿";
            p.value = CONST_VWCECCOMPENSATE_ON;
            ecVwcEcCompensate.Add(p);

            // Code 0 selects external plus internal temperature, and code 1 selects internal only.
            p = new DataItem();
            p.name = "外部+内部温度";
            p.value = CONST_TEMPSENSORSEL_OUTTER;
            tempSensorSel.Add(p);

            p = new DataItem();
            p.name = "内部温度";
            p.value = CONST_TEMPSENSORSEL_INNER;
            tempSensorSel.Add(p);

            // "Enable" is added first because its code is 0.
            p = new DataItem();
            p.name = "开启温补";
            p.value = CONST_ECTEMPCALIB_ENABLE;
            ecTempCalib.Add(p);

            p = new DataItem();
            p.name = "关闭温补";
            p.value = CONST_ECTEMPCALIB_DISABLE;
            ecTempCalib.Add(p);

            // The EC unit entries are added in code order, 0 to 2.
            p = new DataItem();
            p.name = "us/cm";
            p.value = ECUNIT_US_CM;
            ecUnit.Add(p);

            p = new DataItem();
            p.name = "ds/m";
            p.value = ECUNIT_DS_M;
            ecUnit.Add(p);

            p = new DataItem();
            p.name = "ms/cm";
            p.value = ECUNIT_MS_CM;
            ecUnit.Add(p);

            // Code 0 is unused in this list, so a selection at index i carries the value i + 1.
            p = new DataItem();
            p.name = "50%";
            p.value = CONST_MOISUPPERRANGE_50;
            msUpperRange.Add(p);

            p = new DataItem();
            p.name = "100%";
            p.value = CONST_MOISUPPERRANGE_100;
            msUpperRange.Add(p);

            // The same item p is appended to both lists. Both lists therefore hold the same
            // entries in the same order.
            p = new DataItem();
            p.name = "温度";
            p.value = CONST_AQPARAMTYPE_TEMP;
            aqParam0.Add(p);
            aqParam1.Add(p);
            
            // Only codes 0 and 1 are offered in the two lists; code 2 (ECCALIBED) is never added.
            p = new DataItem();
            p.name = "水分";
            p.value = CONST_AQPARAMTYPE_VWC;
            aqParam0.Add(p);
            aqParam1.Add(p);
        }
    }
}
