/*
 * Holds the fixed numbers a configuration GUI uses for one device model. These are option codes
 * for serial settings, soil type, sensor type, output type and range, plus register addresses,
 * each group paired with a count of consecutive registers. The static constructor runs once,
 * before any member is first used. It fills the public ArrayLists with DataItem entries, each
 * pairing a display label with one of the option codes. The lists and most fields are public and
 * static, so all callers share one copy and can change it.
 */
using System;
using System.Collections;

using Com.DrasaRen.MSOneSet.Common;

namespace Com.DrasaRen.MSOneSet.GUI.MS20
{
    public class MS20DataModel
    {   
        public static readonly UInt16 MODULEINFO_PRODUCT_SERIES = 0x300;

        public static readonly UInt16 MODULEINFO_VERSION_HARDWARE = 1;
        public static readonly UInt16 MODULEINFO_VERSION_SOFTWARE = 0;

        /// <summary>
        /// Unlike the readonly fields around it, this is a compile-time constant. It can therefore
        /// appear in switch cases and attribute arguments, and its value is copied into calling
        /// code when that code is built.
        /// </summary>
        public const UInt16 MODULEINFO_PRODUCT_NUMBER = 20;

        /// <summary>
        /// These are codes, not rates: the lists below carry the code as their value, so 9600 bps
        /// is represented by 3 and 38400 bps by 5.
        /// </summary>
        public static readonly UInt16 SERCOMM_BAUDRATE_1200 = 0;
        public static readonly UInt16 SERCOMM_BAUDRATE_2400 = 1;
        public static readonly UInt16 SERCOMM_BAUDRATE_4800 = 2;
        public static readonly UInt16 SERCOMM_BAUDRATE_9600 = 3;
        public static readonly UInt16 SERCOMM_BAUDRATE_19200 = 4;
        public static readonly UInt16 SERCOMM_BAUDRATE_38400 = 5;
        public static readonly UInt16 SERCOMM_BAUDRATE_57600 = 6;
        public static readonly UInt16 SERCOMM_BAUDRATE_115200 = 7;

        public static readonly UInt16 SERCOMM_PROTOCOL_MODRTU = 0;
        public static readonly UInt16 SERCOMM_PROTOCOL_MODASC = 1;
        public static readonly UInt16 SERCOMM_PROTOCOL_ADAM = 2;
        public static readonly UInt16 SERCOMM_PROTOCOL_ADAMCHECKSUM = 3;
        public static readonly UInt16 SERCOMM_PROTOCOL_UDF_ZENRANO = 4;

        public static readonly UInt16 SERCOMM_PARITY_NONE = 0;
        public static readonly UInt16 SERCOMM_PARITY_EVEN = 1;
        public static readonly UInt16 SERCOMM_PARITY_ODD = 2;

        public static readonly UInt16 SERCOMM_DATABITS_7 = 0;
        public static readonly UInt16 SERCOMM_DATABITS_8 = 1;

        public static readonly UInt16 SERCOMM_STOPBITS_1 = 0;
        public static readonly UInt16 SERCOMM_STOPBITS_2 = 1;

        /// <summary>
        /// The static constructor fills these lists. Each entry is a DataItem whose value is one of
        /// the UInt16 codes above cast to int. A list position equals its entry's code only where
        /// the codes run 0, 1, 2 and so on with none skipped.
        /// </summary>
        public static ArrayList commBaudrate = new ArrayList();
        public static ArrayList commProtocol = new ArrayList();
        public static ArrayList commParity = new ArrayList();
        public static ArrayList commDatabits = new ArrayList();
        public static ArrayList commStopbits = new ArrayList();

        /// <summary>
        /// These are plain mutable static ints, not readonly, so any caller can reassign them.
        /// Entries already added to soilType keep the value they were given when the constructor
        /// ran.
        /// </summary>
        public static int SOILTYPE_MINERAL = 0;
        public static int SOILTYPE_SAND = 1;
        public static int SOILTYPE_CLAY = 2;
        public static int SOILTYPE_ORGANIC = 3;
        public static int SOILTYPE_UDF0 = 4;
        public static ArrayList soilType = new ArrayList();

        public static int CONST_SENSORTYPE_MS = 0;
        public static int CONST_SENSORTYPE_MS_T = 1;
        public static ArrayList sensorType = new ArrayList();

        public static int CONST_OUTPUTTYPE_U = 0;
        public static int CONST_OUTPUTTYPE_U_RS485 = 1;
        public static int CONST_OUTPUTTYPE_I = 2;
        public static int CONST_OUTPUTTYPE_I_RS485 = 3;
        public static int CONST_OUTPUTTYPE_RS485 = 4;
        public static ArrayList outputType = new ArrayList();

        /// <summary>
        /// These are range codes 0 to 2, not percentages; the 100% option, for example, is carried
        /// as 2.
        /// </summary>
        public static int CONST_MOISUPPERRANGE_30 = 0;
        public static int CONST_MOISUPPERRANGE_50 = 1;
        public static int CONST_MOISUPPERRANGE_100 = 2;
        public static ArrayList msUpperRange = new ArrayList();

        public static int CONST_AQPARAMTYPE_TEMP = 0;
        public static int CONST_AQPARAMTYPE_VWC = 1;
        public static int CONST_AQPARAMTYPE_ECCALIBED = 2;
        public static ArrayList aqParam0 = new ArrayList();
        public static ArrayList aqParam1 = new ArrayList();

        /// <summary>
        /// These pair with the two debug-enable registers further down, whose count
        /// MBR_D_DEBUGENABLE_PASSWORD_NUM is also 2.
        /// </summary>
        public static UInt16 DEBUGENABLE_PASSWORD1 = 1949;
        public static UInt16 DEBUGENABLE_PASSWORD2 = 1953;

        /// <summary>
        /// The values form two low/high windows with low below high in each. The air window, 2300
        /// to 2500, lies wholly above the water window, 1300 to 1500.
        /// </summary>
        public static UInt16 FACTORY_AD_AIR_LOW = 2300;
        public static UInt16 FACTORY_AD_AIR_HIGH = 2500;
        public static UInt16 FACTORY_AD_WATER_LOW = 1300;
        public static UInt16 FACTORY_AD_WATER_HIGH = 1500;

        /// <summary>
        /// Mode codes 0 to 2 belong with the single register at MBR_DACMODE, whose count
        /// MBR_DACMODE_NUM is 1.
        /// </summary>
        public static UInt16 CONST_DACMODE_NORMAL = 0;
        public static UInt16 CONST_DACMODE_MIN = 1;
        public static UInt16 CONST_DACMODE_MAX = 2;

        /// <summary>
        /// The count of 6 matches the channel indices CHN0 to CHN5, which run 0 to 5, so a loop
        /// from 0 while below the count visits each of them once.
        /// </summary>
        public static UInt16 CHANNEL_TOTALNUM_SNRINPUT = 6;     //SNR0~SNR5
        public static UInt16 MBR_MEASVALUE_CHN0 = 0;
        public static UInt16 MBR_MEASVALUE_CHN1 = 1;
        public static UInt16 MBR_MEASVALUE_CHN2 = 2;
        public static UInt16 MBR_MEASVALUE_CHN3 = 3;
        public static UInt16 MBR_MEASVALUE_CHN4 = 4;
        public static UInt16 MBR_MEASVALUE_CHN5 = 5;

        /// <summary>
        /// The two parameter-type registers, 42 and 43, are consecutive, so a block of
        /// REG_AQPARAMTYPE_NUM registers starting at the first covers both.
        /// </summary>
        public static UInt16 REG_AQPARAMTYPE_NUM = 2;       //ao0/ao1 param type
        public static UInt16 REG_SNRUSRCFG_AQ0PARAMTYPE = 42;
        public static UInt16 REG_SNRUSRCFG_AQ1PARAMTYPE = 43;

        /// <summary>
        /// The five segment registers run consecutively from 96 to 100, matching
        /// MBR_VWCUDF_SEG_NUM.
        /// </summary>
        public static UInt16 MBR_VWCUDF_SEG_NUM = 5;
        public static UInt16 MBR_VWCUDF_SEG0 = 96;
        public static UInt16 MBR_VWCUDF_SEG1 = 97;
        public static UInt16 MBR_VWCUDF_SEG2 = 98;
        public static UInt16 MBR_VWCUDF_SEG3 = 99;
        public static UInt16 MBR_VWCUDF_SEG4 = 100;

        /// <summary>
        /// Each coefficient sits two registers after the previous one, so each spans two 16-bit
        /// registers. With 16 named coefficients that is 16 × 2 = 32 registers. A block of this
        /// count from 112 ends at 143, covering COFF33 at 142 and its second register.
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

        public static UInt16 MBR_SOILTYPE = 32;

        /// <summary>
        /// Each _NUM field is the length of the consecutive block that starts at the next field's
        /// address. Here 0x200 through 0x207 is eight registers.
        /// </summary>
        public static UInt16 MBR_USART_NUM = 8;
        public static UInt16 MBR_USART_ADDRESS = 0x200;
        public static UInt16 MBR_USART_BAUDRATE = 0x201;
        public static UInt16 MBR_USART_PROTOCOL = 0x202;
        public static UInt16 MBR_USART_PARITY = 0x203;
        public static UInt16 MBR_USART_DATABITS = 0x204;
        public static UInt16 MBR_USART_STOPBITS = 0x205;
        public static UInt16 MBR_USART_RESPONSEDELAY = 0x206;
        public static UInt16 MBR_USART_ACTIVEOUTPUTINTERVAL = 0x207;

        /// <summary>
        /// The name and version registers run 0x210 to 0x213, four in a row.
        /// </summary>
        public static UInt16 MBR_DEVICE_NAMEVERSION_NUM = 4;
        public static UInt16 MBR_DEVICE_MODULENAME1 = 0x210;
        public static UInt16 MBR_DEVICE_MODULENAME2 = 0x211;
        public static UInt16 MBR_DEVICE_VERSION1 = 0x212;
        public static UInt16 MBR_DEVICE_VERSION2 = 0x213;

        /// <summary>
        /// This block is a single register, at 0xEF00, set apart from the 0x200 serial block.
        /// </summary>
        public static UInt16 MBR_ADDTCFG_NUM = 1;
        public static UInt16 MBR_USART_SWITCHADDRESS = 0xEF00;

        /// <summary>
        /// These four registers run 0xF000 to 0xF003 consecutively.
        /// </summary>
        public static UInt16 MBR_D_MODINFO_NUM = 4;
        public static UInt16 MBR_D_MODINFO_YYYY = 0xF000;
        public static UInt16 MBR_D_MODINFO_MMDD = 0xF001;
        public static UInt16 MBR_D_MODINFO_HHMM = 0xF002;
        public static UInt16 MBR_D_MODINFO_PRODUCTID = 0xF003;

        public static UInt16 MBR_D_MEASUREMODE = 0xF010;
        public static UInt16 MBR_D_RESTART = 0xF011;
        public static UInt16 MBR_D_SYSTEMOFFSET = 0xF012;

        public static UInt16 MBR_D_DEBUGENABLE_PASSWORD_NUM = 2;
        public static UInt16 MBR_D_DEBUGENABLE_PASSWORD1 = 0xF005;
        public static UInt16 MBR_D_DEBUGENABLE_PASSWORD2 = 0xF006;

        /// <summary>
        /// These three registers run 0xF010 to 0xF012.
        /// </summary>
        public static UInt16 MBR_SENSORDEF_NUM = 3;
        public static UInt16 MBR_SENSORDEF_SENSORTYPE = 0xF010;
        public static UInt16 MBR_SENSORDEF_OUTPUTTYPE = 0xF011;
        public static UInt16 MBR_SENSORDEF_MSUPPERRANGE = 0xF012;

        public static UInt16 MBR_FACTORYMEAS_NUM = 1;
        public static UInt16 MBR_FACTORYMEAS_MSFACTORYRAWAD = 0xF020;

        /// <summary>
        /// Two consecutive registers, at 0xF100 and 0xF101.
        /// </summary>
        public static UInt16 MBR_ENGCALIB_NUM = 2;      //air & water
        public static UInt16 MBR_ENGCALIB_AIR = 0xF100;
        public static UInt16 MBR_ENGCALIB_WATER = 0xF101;

        /// <summary>
        /// The same count-then-addresses pattern as the MBR_ groups, under a REG_ prefix: two
        /// registers at 0xF110 and 0xF111.
        /// </summary>
        public static UInt16 REG_ECCALIB_ECNUM = 2;     //ec0/ec20000
        public static UInt16 REG_ECCALIB_EC0 = 0xF110;
        public static UInt16 REG_ECCALIB_EC20000 = 0xF111;

        public static UInt16 REG_ENGCALIB_TEMPNUM = 1;
        public static UInt16 REG_ENGCALIB_TEMP = 0xF120;

        public static UInt16 MBR_DACMODE_NUM = 1;
        public static UInt16 MBR_DACMODE = 0xF02F;

        /// <summary>
        /// The eight DAC calibration registers run 0xF030 to 0xF037 in the order the existing
        /// comment lists them.
        /// </summary>
        public static UInt16 MBR_DACCALIBIDX_NUM = 8;      /*vlot vhit vlom vhim*/    /*ilot ihit ilom ihim*/
        public static UInt16 MBR_DACCALIBIDX_VLOT = 0xF030;
        public static UInt16 MBR_DACCALIBIDX_VHIT = 0xF031;
        public static UInt16 MBR_DACCALIBIDX_VLOM = 0xF032;
        public static UInt16 MBR_DACCALIBIDX_VHIM = 0xF033;
        public static UInt16 MBR_DACCALIBIDX_ILOT = 0xF034;
        public static UInt16 MBR_DACCALIBIDX_IHIT = 0xF035;
        public static UInt16 MBR_DACCALIBIDX_ILOM = 0xF036;
        public static UInt16 MBR_DACCALIBIDX_IHIM = 0xF037;

        /// <summary>
        /// The runtime calls this once, on the first access to any static member and before that
        /// access proceeds. Afterwards each list holds its entries in exactly the order added
        /// below.
        /// </summary>
        static MS20DataModel()
        {
            // This one variable is reassigned to a fresh DataItem before every entry, so each Add
            // receives a new object rather than an earlier one edited again.
            DataItem item;

            // The baud rate list gets six entries with codes 0 to 5 in order, so an entry's index
            // equals its code.
            item = new DataItem();
            item.name = "1200bps";
            item.value = (int)SERCOMM_BAUDRATE_1200;
            commBaudrate.Add(item);
            item = new DataItem();
            item.name = "2400bps";
            item.value = (int)SERCOMM_BAUDRATE_2400;
            commBaudrate.Add(item);
            item = new DataItem();
            item.name = "4800bps";
            item.value = (int)SERCOMM_BAUDRATE_4800;
            commBaudrate.Add(item);
            item = new DataItem();
            item.name = "9600bps";
            item.value = (int)SERCOMM_BAUDRATE_9600;
            commBaudrate.Add(item);
            item = new DataItem();
            item.name = "19200bps";
            item.value = (int)SERCOMM_BAUDRATE_19200;
            commBaudrate.Add(item);
            item = new DataItem();
            item.name = "38400bps";
            item.value = (int)SERCOMM_BAUDRATE_38400;
            commBaudrate.Add(item);

            // The protocol list gets two entries, codes 0 and 1, with index equal to code.
            item = new DataItem();
            item.name = "Modbus-RTU";
            item.value = (int)SERCOMM_PROTOCOL_MODRTU;
            commProtocol.Add(item);
            item = new DataItem();
            item.name = "Modbus-ASCII";
            item.value = (int)SERCOMM_PROTOCOL_MODASC;
            commProtocol.Add(item);

            // The parity list gets three entries, codes 0 to 2 in order.
            item = new DataItem();
            item.name = "无校验";
            item.value = (int)SERCOMM_PARITY_NONE;
            commParity.Add(item);
            item = new DataItem();
            item.name = "偶校验";
            item.value = (int)SERCOMM_PARITY_EVEN;
            commParity.Add(item);
            item = new DataItem();
            item.name = "奇校验";
            item.value = (int)SERCOMM_PARITY_ODD;
            commParity.Add(item);

            // This list has one entry, whose code is 1 although its index is 0. Code that turns a
            // selected index straight into a code would send 0, so callers must read the entry's
            // value instead.
            item = new DataItem();
            item.name = "8位";
            item.value = (int)SERCOMM_DATABITS_8;
            commDatabits.Add(item);

            // The stop bits list gets two entries, codes 0 and 1, with index equal to code.
            item = new DataItem();
            item.name = "1位";
            item.value = (int)SERCOMM_STOPBITS_1;
            commStopbits.Add(item);
            item = new DataItem();
            item.name = "2位";
            item.value = (int)SERCOMM_STOPBITS_2;
            commStopbits.Add(item);

            // The soil type list gets five entries, codes 0 to 4 in order, so index equals code.
            item = new DataItem();
            item.name = "矿物质土(MINERAL)";
            item.value = (int)SOILTYPE_MINERAL;
            soilType.Add(item);
            item = new DataItem();
            item.name = "沙土(SAND)";
            item.value = (int)SOILTYPE_SAND;
            soilType.Add(item);
            item = new DataItem();
            item.name = "粘土(CLAY)";
            item.value = (int)SOILTYPE_CLAY;
            soilType.Add(item);
            item = new DataItem();
            item.name = "有机质土(ORGANIC)";
            item.value = (int)SOILTYPE_ORGANIC;
            soilType.Add(item);
            item = new DataItem();
            item.name = "用户自定义类型(UDF0)";
            item.value = (int)SOILTYPE_UDF0;
            soilType.Add(item);

            // The sensor type list gets two entries, codes 0 and 1.
            item = new DataItem();
            item.name = "土壤水分";
            item.value = (int)CONST_SENSORTYPE_MS;
            sensorType.Add(item);
            item = new DataItem();
            item.name = "土壤水分+温度";
            item.value = (int)CONST_SENSORTYPE_MS_T;
            sensorType.Add(item);

            // The output type list gets five entries, codes 0 to 4 in order.
            item = new DataItem();
            item.name = "电压";
            item.value = (int)CONST_OUTPUTTYPE_U;
            outputType.Add(item);
            item = new DataItem();
            item.name = "电压+RS485";
            item.value = (int)CONST_OUTPUTTYPE_U_RS485;
            outputType.Add(item);
            item = new DataItem();
            item.name = "电流";
            item.value = (int)CONST_OUTPUTTYPE_I;
            outputType.Add(item);
            item = new DataItem();
            item.name = "电流+RS485";
            item.value = (int)CONST_OUTPUTTYPE_I_RS485;
            outputType.Add(item);
            item = new DataItem();
            item.name = "RS485";
            item.value = (int)CONST_OUTPUTTYPE_RS485;
            outputType.Add(item);

            // The range list gets three entries, codes 0 to 2 in order, so index equals code.
            item = new DataItem();
            item.name = "30%";
            item.value = (int)CONST_MOISUPPERRANGE_30;
            msUpperRange.Add(item);
            item = new DataItem();
            item.name = "50%";
            item.value = (int)CONST_MOISUPPERRANGE_50;
            msUpperRange.Add(item);
            item = new DataItem();
            item.name = "100%";
            item.value = (int)CONST_MOISUPPERRANGE_100;
            msUpperRange.Add(item);

            // Each item is added to both lists in turn, so aqParam0 and aqParam1 start with the
            // same two entries in the same order. Only codes 0 and 1 appear; code 2 gets no entry.
            item = new DataItem();
            item.name = "温度";
            item.value = CONST_AQPARAMTYPE_TEMP;
            aqParam0.Add(item);
            aqParam1.Add(item);
            item = new DataItem();
            item.name = "水分";
            item.value = CONST_AQPARAMTYPE_VWC;
            aqParam0.Add(item);
            aqParam1.Add(item);
        }
    }

}
