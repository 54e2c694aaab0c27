/*
 * Holds the fixed numbers for the CD10 device view: option codes for serial settings, soil,
 * sensor, output and range choices, and 16-bit register addresses grouped by function. The static
 * constructor runs once, before the class is first used, and fills eleven shared ArrayLists with
 * DataItem entries that pair a display name with one of those codes. Because the lists are static,
 * every reader gets the same instances, and nothing in this class clears or rebuilds them after
 * that single run.
 */
using System.Collections;
using Com.DrasaRen.MSOneSet.Common;
using System.Windows.Forms;

namespace Com.DrasaRen.MSOneSet.GUI.CD10
{
    public class CD10DataModel
    {
        // modinfo
        public static readonly ushort MODULEINFO_PRODUCT_SERIES = 0x340; // 0x340
        /// <summary>
        /// Declared const, unlike the static readonly fields around it: its value is copied into
        /// compiled code that reads it, so changing it means rebuilding callers in other
        /// assemblies, while the readonly fields are read at run time.
        /// </summary>
        public const ushort MODULEINFO_PRODUCT_NUMBER = 0xa; // 10
        public static readonly ushort MODULEINFO_VERSION_HARDWARE = 0x1;
        public static readonly ushort MODULEINFO_VERSION_SOFTWARE = 0x0;

        // sercomm
        public static readonly ushort SERCOMM_BAUDRATE_1200 = 0x0;
        /// <summary>
        /// The baud rate code is a position, not a rate: 9600 bps is sent as 3, and code 0 stands
        /// for 1200 bps.
        /// </summary>
        public static readonly ushort SERCOMM_BAUDRATE_2400 = 0x1;
        public static readonly ushort SERCOMM_BAUDRATE_4800 = 0x2;
        public static readonly ushort SERCOMM_BAUDRATE_9600 = 0x3;
        public static readonly ushort SERCOMM_BAUDRATE_19200 = 0x4;
        public static readonly ushort SERCOMM_BAUDRATE_38400 = 0x5;
        public static readonly ushort SERCOMM_BAUDRATE_57600 = 0x6;
        public static readonly ushort SERCOMM_BAUDRATE_115200 = 0x7;

        /// <summary>
        /// Only code 0 is offered in commProtocol below; codes 1 to 4 have no list entry.
        /// </summary>
        public static readonly ushort SERCOMM_PROTOCOL_MODRTU = 0x0;
        public static readonly ushort SERCOMM_PROTOCOL_MODASC = 0x1;
        public static readonly ushort SERCOMM_PROTOCOL_ADAM = 0x2;
        public static readonly ushort SERCOMM_PROTOCOL_ADAMCHECKSUM = 0x3;
        public static readonly ushort SERCOMM_PROTOCOL_UDF_ZENRANO = 0x4;

        public static readonly ushort SERCOMM_PARITY_NONE = 0x0;
        public static readonly ushort SERCOMM_PARITY_EVEN = 0x1;
        public static readonly ushort SERCOMM_PARITY_ODD = 0x2;

        /// <summary>
        /// Seven data bits is code 0 and eight is code 1, so the single commDatabits entry carries
        /// value 1.
        /// </summary>
        public static readonly ushort SERCOMM_DATABITS_7 = 0x0;
        public static readonly ushort SERCOMM_DATABITS_8 = 0x1;

        public static readonly ushort SERCOMM_STOPBITS_1 = 0x0;
        public static readonly ushort SERCOMM_STOPBITS_2 = 0x1;

        // soiltype
        public static int SOILTYPE_MINERAL = 0;
        public static int SOILTYPE_SAND = 1;
        public static int SOILTYPE_CLAY = 2;
        public static int SOILTYPE_ORGANIC = 3;
        public static int SOILTYPE_UDF0 = 4;

        /// <summary>
        /// Codes 0 and 1 sit at the same positions in sensorType.
        /// </summary>
        public static int CONST_SENSORTYPE_CO2_MHZ14 = 0x0; // CO2-MHZ14国产
        public static int CONST_SENSORTYPE_CO2_T6615 = 0x1; // CO2-T6615进口

        public static int CONST_OUTPUTTYPE_AQ = 0x0; // 模拟量输出
        public static int CONST_OUTPUTTYPE_RS485 = 0x1; // 485输出
        public static int CONST_OUTPUTTYPE_AQ_RS485 = 0x2; // AQ+485输出

        /// <summary>
        /// Range codes run 0 to 5 and are not ppm values; the limit itself, for example 5000 for
        /// code 2, appears only in the display names in msUpperRange.
        /// </summary>
        public static int CONST_CO2RANGE_1000 = 0x0; // 1000
        public static int CONST_CO2RANGE_2000 = 0x1; // 2000
        public static int CONST_CO2RANGE_5000 = 0x2; // 5000
        public static int CONST_CO2RANGE_10000 = 0x3; // 10000
        public static int CONST_CO2RANGE_30000 = 0x4; // 30000
        public static int CONST_CO2RANGE_50000 = 0x5; // 50000

        /// <summary>
        /// Code 2 has no entry in aqParam0 or aqParam1, which offer only 0 and 1.
        /// </summary>
        public static int CONST_AQPARAMTYPE_TEMP = 0x0;
        public static int CONST_AQPARAMTYPE_VWC = 0x1;
        public static int CONST_AQPARAMTYPE_ECCALIBED = 0x2;

        public static ushort DEBUGENABLE_PASSWORD1 = 1949;
        public static ushort DEBUGENABLE_PASSWORD2 = 1953;

        /// <summary>
        /// The DAC mode code is stored in the single register MBR_DACMODE, 0xf02f, per
        /// MBR_DACMODE_NUM of 1.
        /// </summary>
        public static ushort CONST_DACMODE_NORMAL = 0x0;
        public static ushort CONST_DACMODE_MIN = 0x1;
        public static ushort CONST_DACMODE_MAX = 0x2;

        public static ushort CHANNEL_TOTALNUM_SNRINPUT = 1;

        public static ushort MBR_MEASVALUE_CHN0 = 0; // CO2浓度
        public static ushort MBR_MEASVALUE_CHN1 = 1; // 气温
        public static ushort MBR_MEASVALUE_CHN2 = 2; // 保留
        public static ushort MBR_MEASVALUE_CHN3 = 3; // PAR
        public static ushort MBR_MEASVALUE_CHN4 = 4; // PAR
        public static ushort MBR_MEASVALUE_CHN5 = 5; // 保留

        // snrusrcfg
        public static ushort REG_AQPARAMTYPE_NUM = 0x2;

        /// <summary>
        /// The two AQ parameter-type addresses are adjacent, and their count matches
        /// REG_AQPARAMTYPE_NUM of 2.
        /// </summary>
        public static ushort REG_SNRUSRCFG_AQ0PARAMTYPE = 0x2A;
        public static ushort REG_SNRUSRCFG_AQ1PARAMTYPE = 0x2B;

        // SoilType
        public static ushort MBR_SOILTYPE = 0x20;

        // usart class
        public static ushort MBR_USART_NUM = 0x8; // 8
        /// <summary>
        /// Each _NUM field equals the count of addresses listed beside it: here 8 covers 0x0200
        /// through 0x0207, and MBR_DEVICE_NAMEVERSION_NUM of 4 covers 0x0210 through 0x0213.
        /// </summary>
        public static ushort MBR_USART_ADDRESS = 0x0200; // 0x0200
        public static ushort MBR_USART_BAUDRATE = 0x0201; // 0x0201
        public static ushort MBR_USART_PROTOCOL = 0x0202; // 0x0202
        public static ushort MBR_USART_PARITY = 0x0203; // 0x0203
        public static ushort MBR_USART_DATABITS = 0x0204; // 0x0204
        public static ushort MBR_USART_STOPBITS = 0x0205; // 0x0205
        public static ushort MBR_USART_RESPONSEDELAY = 0x0206; // 0x0206
        public static ushort MBR_USART_ACTIVEOUTPUTINTERVAL = 0x0207; // 0x0207

        // device class
        public static ushort MBR_DEVICE_NAMEVERSION_NUM = 0x4; // 0x4
        public static ushort MBR_DEVICE_MODULENAME1 = 0x0210; // 0x0210
        public static ushort MBR_DEVICE_MODULENAME2 = 0x0211; // 0x0211
        public static ushort MBR_DEVICE_VERSION1 = 0x0212; // 0x0212
        public static ushort MBR_DEVICE_VERSION2 = 0x0213; // 0x0213

        // address table config
        public static ushort MBR_ADDTCFG_NUM = 0x1; // 0x1
        /// <summary>
        /// A group of one address, as MBR_ADDTCFG_NUM of 1 states.
        /// </summary>
        public static ushort MBR_USART_SWITCHADDRESS = 0xEF00; // 0xEF00

        /// <summary>
        /// The four module-info addresses run 0xf000 to 0xf003, matching the count of 4.
        /// </summary>
        public static ushort MBR_D_MODINFO_NUM = 0x4; // 4
        public static ushort MBR_D_MODINFO_YYYY = 0xf000; // 0xf000
        public static ushort MBR_D_MODINFO_MMDD = 0xf001; // 0xf001
        public static ushort MBR_D_MODINFO_HHMM = 0xf002; // 0xf002
        public static ushort MBR_D_MODINFO_PRODUCTID = 0xf003; // 0xf003

        public static ushort MBR_D_MEASUREMODE = 0xf010; // 0xf010
        public static ushort MBR_D_RESTART = 0xf011; // 0xf011

        public static ushort MBR_D_SYSTEMOFFSET = 0xf012; // 0xf012
        /// <summary>
        /// The two password addresses, 0xf005 and 0xf006, follow the module-info group after a gap
        /// at 0xf004.
        /// </summary>
        public static ushort MBR_D_DEBUGENABLE_PASSWORD_NUM = 0x2; // 2
        public static ushort MBR_D_DEBUGENABLE_PASSWORD1 = 0xf005; // 0xf005
        public static ushort MBR_D_DEBUGENABLE_PASSWORD2 = 0xf006; // 0xf006

        /// <summary>
        /// Three sensor definition addresses, 0xf010 to 0xf012, matching the count of 3.
        /// </summary>
        public static ushort MBR_SENSORDEF_NUM = 0x3; // 3
        public static ushort MBR_SENSORDEF_SENSORTYPE = 0xf010; // 0xf010
        public static ushort MBR_SENSORDEF_OUTPUTTYPE = 0xf011; // 0xf011
        public static ushort MBR_SENSORDEF_MSUPPERRANGE = 0xf012; // 0xf012

        public static ushort MBR_FACTORYMEAS_NUM = 0x1; // 1
        public static ushort MBR_FACTORYMEAS_MSFACTORYRAWAD = 0xf020; // 0xf020

        /// <summary>
        /// Calibration groups start 0x10 apart: air and water at 0xf100, EC at 0xf110, temperature
        /// at 0xf120, with counts 2, 2 and 1.
        /// </summary>
        public static ushort MBR_ENGCALIB_NUM = 0x2; // 2
        public static ushort MBR_ENGCALIB_AIR = 0xf100; // 0xf100
        public static ushort MBR_ENGCALIB_WATER = 0xf101; // 0xf101
        public static ushort REG_ECCALIB_ECNUM = 0x2;
        public static ushort REG_ECCALIB_EC0 = 0xf110;
        public static ushort REG_ECCALIB_EC20000 = 0xf111;
        public static ushort REG_ENGCALIB_TEMPNUM = 0x1;
        public static ushort REG_ENGCALIB_TEMP = 0xf120;

        public static ushort MBR_DACMODE_NUM = 0x1; // 1
        public static ushort MBR_DACMODE = 0xf02f; // 0xf02f

        /// <summary>
        /// The four DAC calibration addresses 0xf030 to 0xf033 follow directly after the DAC mode
        /// register 0xf02f.
        /// </summary>
        public static ushort MBR_DACCALIBIDX_NUM = 0x4; // 4
        public static ushort MBR_DACCALIBIDX_VLOT = 0xf030; // 0xf030
        public static ushort MBR_DACCALIBIDX_VHIT = 0xf031; // 0xf031
        public static ushort MBR_DACCALIBIDX_VLOM = 0xf032; // 0xf032
        public static ushort MBR_DACCALIBIDX_VHIM = 0xf033; // 0xf033

        /// <summary>
        /// ArrayList stores untyped objects, so readers must cast each entry back to DataItem. The
        /// entries store the code values read when the static constructor ran, so a later
        /// reassignment of a non-readonly code field is not reflected in them.
        /// </summary>
        public static ArrayList commBaudrate = new ArrayList();
        public static ArrayList commProtocol = new ArrayList();
        public static ArrayList commParity = new ArrayList();
        public static ArrayList commDatabits = new ArrayList();
        public static ArrayList commStopbits = new ArrayList();
        public static ArrayList soilType = new ArrayList();
        public static ArrayList sensorType = new ArrayList();
        public static ArrayList outputType = new ArrayList();
        public static ArrayList msUpperRange = new ArrayList();
        public static ArrayList aqParam0 = new ArrayList();
        public static ArrayList aqParam1 = new ArrayList();

        /// <summary>
        /// Each list keeps its Add order. In every list except commDatabits that order also places
        /// each code at the index equal to its value, for example 9600bps at index 3; commDatabits
        /// holds its only entry, value 1, at index 0, so look it up by value rather than by index.
        /// </summary>
        static CD10DataModel ()
        {
            // A new DataItem is created before each entry; reusing one object would leave every
            // entry in a list pointing to the same instance, showing the last name and value.
            DataItem item = new DataItem();
            item.name = "1200bps";
            item.value = SERCOMM_BAUDRATE_1200;
            commBaudrate.Add(item);
            item = new DataItem();
            item.name = "2400bps";
            item.value = SERCOMM_BAUDRATE_2400;
            commBaudrate.Add(item);
            item = new DataItem();
            item.name = "4800bps";
            item.value = SERCOMM_BAUDRATE_4800;
            commBaudrate.Add(item);
            item = new DataItem();
            item.name = "9600bps";
            item.value = SERCOMM_BAUDRATE_9600;
            commBaudrate.Add(item);
            item = new DataItem();
            item.name = "19200bps";
            item.value = SERCOMM_BAUDRATE_19200;
            commBaudrate.Add(item);
            item = new DataItem();
            item.name = "38400bps";
            item.value = SERCOMM_BAUDRATE_38400;
            // The baud list ends here at 38400bps, code 5, so it has six entries.
            commBaudrate.Add(item);

            item = new DataItem();
            item.name = "Modbus-RTU";
            item.value = SERCOMM_PROTOCOL_MODRTU;
            // commProtocol has a single entry, with code 0.
            commProtocol.Add(item);

            item = new DataItem();
            item.name = "无校验";
            item.value = SERCOMM_PARITY_NONE;
            commParity.Add(item);
            item = new DataItem();
            item.name = "偶校验";
            item.value = SERCOMM_PARITY_EVEN;
            commParity.Add(item);
            item = new DataItem();
            item.name = "奇校验";
            item.value = SERCOMM_PARITY_ODD;
            commParity.Add(item);

            item = new DataItem();
            item.name = "8位";
            item.value = SERCOMM_DATABITS_8;
            // The only data-bits option, with code 1.
            commDatabits.Add(item);

            item = new DataItem();
            item.name = "1位";
            item.value = SERCOMM_STOPBITS_1;
            // Stop bits map 1 to code 0 and 2 to code 1, so here index and value agree.
            commStopbits.Add(item);
            item = new DataItem();
            item.name = "2位";
            item.value = SERCOMM_STOPBITS_2;
            commStopbits.Add(item);

            item = new DataItem();
            item.name = "矿物质土(MINERAL)";
            item.value = SOILTYPE_MINERAL;
            soilType.Add(item);
            item = new DataItem();
            item.name = "沙土(SAND)";
            item.value = SOILTYPE_SAND;
            soilType.Add(item);
            item = new DataItem();
            item.name = "粘土(CLAY)";
            item.value = SOILTYPE_CLAY;
            soilType.Add(item);
            item = new DataItem();
            item.name = "有机质土(ORGANIC)";
            item.value = SOILTYPE_ORGANIC;
            soilType.Add(item);
            item = new DataItem();
            item.name = "用户自定义类型(UDF0)";
            item.value = SOILTYPE_UDF0;
            // soilType ends with five entries, codes 0 through 4 in order.
            soilType.Add(item);

            item = new DataItem();
            item.name = "CO2-MHZ14国产";
            item.value = CONST_SENSORTYPE_CO2_MHZ14;
            // Sensor entries use the int codes, not ushort like the serial codes, so
            // DataItem.value receives both kinds.
            sensorType.Add(item);
            item = new DataItem();
            item.name = "CO2-T6615进口";
            item.value = CONST_SENSORTYPE_CO2_T6615;
            sensorType.Add(item);

            item = new DataItem();
            item.name = "电压电流输出";
            item.value = CONST_OUTPUTTYPE_AQ;
            // Output type codes 0, 1 and 2 are added in that order.
            outputType.Add(item);
            item = new DataItem();
            item.name = "RS485";
            item.value = CONST_OUTPUTTYPE_RS485;
            outputType.Add(item);
            item = new DataItem();
            item.name = "RS485+电压电流输出";
            item.value = CONST_OUTPUTTYPE_AQ_RS485;
            outputType.Add(item);

            item = new DataItem();
            item.name = "1000ppm";
            item.value = CONST_CO2RANGE_1000;
            // Display names carry the ppm limit while values carry the range codes 0 to 5.
            msUpperRange.Add(item);
            item = new DataItem();
            item.name = "2000ppm";
            item.value = CONST_CO2RANGE_2000;
            msUpperRange.Add(item);
            item = new DataItem();
            item.name = "5000ppm";
            item.value = CONST_CO2RANGE_5000;
            msUpperRange.Add(item);
            item = new DataItem();
            item.name = "10000ppm";
            item.value = CONST_CO2RANGE_10000;
            msUpperRange.Add(item);
            item = new DataItem();
            item.name = "30000ppm";
            item.value = CONST_CO2RANGE_30000;
            msUpperRange.Add(item);
            item = new DataItem();
            item.name = "50000ppm";
            item.value = CONST_CO2RANGE_50000;
            msUpperRange.Add(item);

            item = new DataItem();
            item.name = "温度";
            item.value = CONST_AQPARAMTYPE_TEMP;
            aqParam0.Add(item);
            // The same DataItem instance goes into both aqParam0 and aqParam1, so changing an
            // entry's name or value through one list changes it in the other.
            aqParam1.Add(item);
            // A fresh instance for the second shared pair, so the entry for code 1 does not
            // overwrite the one for code 0.
            item = new DataItem();
            item.name = "水分";
            item.value = CONST_AQPARAMTYPE_VWC;
            aqParam0.Add(item);
            aqParam1.Add(item);
        }
    }
}
