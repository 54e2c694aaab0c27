/*
 * Holds the register map, option codes and selection lists used to configure an SIS10 sensor
 * through device registers. The static fields fall into three groups: register addresses (MBR_ and
 * REG_ prefixes), most blocks with a matching _NUM count; numeric option codes written into those
 * registers; and ArrayLists of DataItem entries that pair a display label with one of those codes.
 * The static constructor fills every list once, before the first static field is read. It reads
 * Settings.Default.LANGUAGE_IDX a single time, so several lists get Chinese or English labels
 * depending on that setting at that moment, and later changes to the setting do not rebuild them.
 */
using Com.DrasaRen.SensorOneSet.Common;
using Com.DrasaRen.SensorOneSet.Properties;
using System.Collections;

namespace Com.DrasaRen.SensorOneSet.GUI.SIS10
{
    /// <summary>
    /// All members are static and shared by every caller, so anything added to or removed from one
    /// of these lists is seen everywhere for the rest of the process.
    /// </summary>
    public class SIS10DataModel
    {
        /// <summary>
        /// Entries are added in order of rising speed, so each entry's list index equals its
        /// SERCOMM_BAUDRATE code. For example, index 3 holds "9600bps" with value 3.
        /// </summary>
        public static ArrayList commBaudrate = new ArrayList();
        public static ArrayList commProtocol = new ArrayList();
        /// <summary>
        /// The labels depend on the language setting, but both branches add the codes 0 none, 1
        /// even, 2 odd in the same order. A stored code therefore keeps its meaning and position
        /// whichever language is active.
        /// </summary>
        public static ArrayList commParity = new ArrayList();
        /// <summary>
        /// Receives a single entry, the 8-bit code 1, at index 0. Index and code differ here, so a
        /// lookup has to match on value rather than position.
        /// </summary>
        public static ArrayList commDatabits = new ArrayList();
        public static ArrayList commStopbits = new ArrayList();

        /// <summary>
        /// Gets codes 0 to 4 in order, with SOILTYPE_UDF0 = 4 last, so index equals code in both
        /// languages.
        /// </summary>
        public static ArrayList soilType = new ArrayList();
        public static ArrayList tempUnit = new ArrayList();
        public static ArrayList ecMeasMethod = new ArrayList();

        /// <summary>
        /// The code for enabled is 0 and the code for disabled is 1, so a zero here does not mean
        /// "off".
        /// </summary>
        public static ArrayList ecTempCalib = new ArrayList();
        public static ArrayList ecUnit = new ArrayList();

        /// <summary>
        /// Holds only the four NPK variants, codes 5 to 8, at indexes 0 to 3. The entry at index 0
        /// carries value 5, so its position cannot be used as the code.
        /// </summary>
        public static ArrayList sensorType = new ArrayList();
        public static ArrayList outputType = new ArrayList();

        /// <summary>
        /// Codes start at 1, so index 0 holds value 1 (50%) and index 1 holds value 2 (100%).
        /// </summary>
        public static ArrayList msUpperRange = new ArrayList();
        /// <summary>
        /// The 2000 entry is added last because its code is 3. Index still equals code: 0 = 5000, 1
        /// = 10000, 2 = 20000, 3 = 2000.
        /// </summary>
        public static ArrayList ecUpperRange = new ArrayList();
        public static ArrayList ecVwcEcCompensate = new ArrayList();
        public static ArrayList tempSensorSel = new ArrayList();

        /// <summary>
        /// The first three entries of all three lists are the same items. Only aqParam2 gets a
        /// fourth, disabled entry.
        /// </summary>
        public static ArrayList aqParam0 = new ArrayList();
        public static ArrayList aqParam1 = new ArrayList();
        public static ArrayList aqParam2 = new ArrayList();

        public static ushort CHANNEL_TOTALNUM_SNRINPUT = 9;
        /// <summary>
        /// Measurement value registers sit at consecutive addresses 0 to 5, one per channel suffix.
        /// </summary>
        public static ushort MBR_MEASVALUE_CHN0 = (ushort)0;
        public static ushort MBR_MEASVALUE_CHN1 = (ushort)1;
        public static ushort MBR_MEASVALUE_CHN2 = (ushort)2;
        public static ushort MBR_MEASVALUE_CHN3 = (ushort)3;
        public static ushort MBR_MEASVALUE_CHN4 = (ushort)4;
        public static ushort MBR_MEASVALUE_CHN5 = (ushort)5;
        /// <summary>
        /// Count of two registers read or written as one block starting at REG_SNRUSRCFG_SOILTYPE:
        /// addresses 32 and 33.
        /// </summary>
        public static ushort REG_SNRUSRCFG_NUM = (ushort)2;
        public static ushort REG_SNRUSRCFG_SOILTYPE = (ushort)32;
        public static ushort REG_SNRUSRCFG_TEMPUNIT = (ushort)33;
        /// <summary>
        /// Four consecutive registers, 48 to 51, hold the N, P, K and salt coefficients in that
        /// order.
        /// </summary>
        public static ushort REG_COFFNPK_NUM = (ushort)4;
        public static ushort REG_COFFNPK_N = (ushort)48;
        public static ushort REG_COFFNPK_P = (ushort)49;
        public static ushort REG_COFFNPK_K = (ushort)50;
        public static ushort REG_COFFNPK_SALT = (ushort)51;
        /// <summary>
        /// Five segment registers, 96 to 100, one address each.
        /// </summary>
        public static ushort MBR_VWCUDF_SEG_NUM = (ushort)5;
        public static ushort MBR_VWCUDF_SEG0 = (ushort)96;
        public static ushort MBR_VWCUDF_SEG1 = (ushort)97;
        public static ushort MBR_VWCUDF_SEG2 = (ushort)98;
        public static ushort MBR_VWCUDF_SEG3 = (ushort)99;
        public static ushort MBR_VWCUDF_SEG4 = (ushort)100;
        /// <summary>
        /// The count is in registers, not coefficients. There are sixteen coefficient addresses
        /// from 112 to 142 in steps of 2, so each coefficient spans two registers: 16 × 2 = 32
        /// registers, covering 112 through 143. Suffixes run 00 to 33 in four groups of four.
        /// </summary>
        public static ushort MBR_VWCUDF_COFF_NUM = (ushort)32;
        public static ushort MBR_VWCUDF_COFF00 = (ushort)112;
        public static ushort MBR_VWCUDF_COFF01 = (ushort)114;
        public static ushort MBR_VWCUDF_COFF02 = (ushort)116;
        public static ushort MBR_VWCUDF_COFF03 = (ushort)118;
        public static ushort MBR_VWCUDF_COFF10 = (ushort)120;
        public static ushort MBR_VWCUDF_COFF11 = (ushort)122;
        public static ushort MBR_VWCUDF_COFF12 = (ushort)124;
        public static ushort MBR_VWCUDF_COFF13 = (ushort)126;
        public static ushort MBR_VWCUDF_COFF20 = (ushort)128;
        public static ushort MBR_VWCUDF_COFF21 = (ushort)130;
        public static ushort MBR_VWCUDF_COFF22 = (ushort)132;
        public static ushort MBR_VWCUDF_COFF23 = (ushort)134;
        public static ushort MBR_VWCUDF_COFF30 = (ushort)136;
        public static ushort MBR_VWCUDF_COFF31 = (ushort)138;
        public static ushort MBR_VWCUDF_COFF32 = (ushort)140;
        public static ushort MBR_VWCUDF_COFF33 = (ushort)142;
        /// <summary>
        /// Same address, 32, as REG_SNRUSRCFG_SOILTYPE; both names refer to one register.
        /// </summary>
        public static ushort MBR_SOILTYPE = (ushort)32;
        public static ushort REG_SNRUSRCFG_ECTEMPCALIB = (ushort)48;
        /// <summary>
        /// MODULEINFO_PRODUCT_NUMBER is a const, so its value is copied into calling code at
        /// compile time. If it changes, dependent assemblies must be rebuilt. The static readonly
        /// fields are read at run time instead.
        /// </summary>
        public static readonly ushort MODULEINFO_PRODUCT_SERIES = (ushort)801;
        public const ushort MODULEINFO_PRODUCT_NUMBER = (ushort)10;
        public static readonly ushort MODULEINFO_VERSION_HARDWARE = 256;
        public static readonly ushort MODULEINFO_VERSION_SOFTWARE = 256;

        /// <summary>
        /// Eight consecutive registers, 512 to 519. MBR_USART_NUM = 519 − 512 + 1 = 8.
        /// </summary>
        public static ushort MBR_USART_NUM = (ushort)8;
        public static ushort MBR_USART_ADDRESS = (ushort)512;
        public static ushort MBR_USART_BAUDRATE = (ushort)513;
        public static ushort MBR_USART_PROTOCOL = (ushort)514;
        public static ushort MBR_USART_PARITY = (ushort)515;
        public static ushort MBR_USART_DATABITS = (ushort)516;
        public static ushort MBR_USART_STOPBITS = (ushort)517;
        public static ushort MBR_USART_RESPONSEDELAY = (ushort)518;
        public static ushort MBR_USART_ACTIVEOUTPUTINTERVAL = (ushort)519;

        /// <summary>
        /// These are list codes written to the baud rate register, not bit rates. For example,
        /// 19200 bps is stored as 4.
        /// </summary>
        public static readonly ushort SERCOMM_BAUDRATE_1200 = (ushort)0;
        public static readonly ushort SERCOMM_BAUDRATE_2400 = (ushort)1;
        public static readonly ushort SERCOMM_BAUDRATE_4800 = (ushort)2;
        public static readonly ushort SERCOMM_BAUDRATE_9600 = (ushort)3;
        public static readonly ushort SERCOMM_BAUDRATE_19200 = (ushort)4;
        public static readonly ushort SERCOMM_BAUDRATE_38400 = (ushort)5;
        /// <summary>
        /// Protocol codes 0 and 1 match the order of entries in commProtocol.
        /// </summary>
        public static readonly ushort SERCOMM_PROTOCOL_MODRTU = (ushort)0;
        public static readonly ushort SERCOMM_PROTOCOL_MODASC = (ushort)1;
        public static readonly ushort SERCOMM_PARITY_NONE = (ushort)0;
        public static readonly ushort SERCOMM_PARITY_EVEN = (ushort)1;
        public static readonly ushort SERCOMM_PARITY_ODD = (ushort)2;
        /// <summary>
        /// The code for 7 data bits is 0 and for 8 data bits is 1, so the code is not the bit
        /// count.
        /// </summary>
        public static readonly ushort SERCOMM_DATABITS_7 = (ushort)0;
        public static readonly ushort SERCOMM_DATABITS_8 = (ushort)1;
        /// <summary>
        /// The code for 1 stop bit is 0 and for 2 stop bits is 1.
        /// </summary>
        public static readonly ushort SERCOMM_STOPBITS_1 = (ushort)0;
        public static readonly ushort SERCOMM_STOPBITS_2 = (ushort)1;

        /// <summary>
        /// Four consecutive registers, 528 to 531: two for the module name, then two for the
        /// version.
        /// </summary>
        public static ushort MBR_DEVICE_NAMEVERSION_NUM = (ushort)4;
        public static ushort MBR_DEVICE_MODULENAME1 = (ushort)528;
        public static ushort MBR_DEVICE_MODULENAME2 = (ushort)529;
        public static ushort MBR_DEVICE_VERSION1 = (ushort)530;
        public static ushort MBR_DEVICE_VERSION2 = (ushort)531;

        /// <summary>
        /// A count only; no address for this block is declared here.
        /// </summary>
        public static ushort MBR_ADDTCFG_NUM = (ushort)1;

        /// <summary>
        /// Stands alone and is not part of any counted block.
        /// </summary>
        public static ushort MBR_USART_SWITCHADDRESS = (ushort)61184;

        /// <summary>
        /// Four consecutive registers, 61440 to 61443. Address 61444 is skipped, and the debug
        /// password pair follows at 61445.
        /// </summary>
        public static ushort MBR_D_MODINFO_NUM = (ushort)4;
        public static ushort MBR_D_MODINFO_YYYY = (ushort)61440;
        public static ushort MBR_D_MODINFO_MMDD = (ushort)61441;
        public static ushort MBR_D_MODINFO_HHMM = (ushort)61442;
        public static ushort MBR_D_MODINFO_PRODUCTID = (ushort)61443;

        public static ushort MBR_D_MEASUREMODE = (ushort)61456;
        public static ushort MBR_D_RESTART = (ushort)61457;
        public static ushort MBR_D_SYSTEMOFFSET = (ushort)61458;
        /// <summary>
        /// The two password registers are paired with DEBUGENABLE_PASSWORD1 and
        /// DEBUGENABLE_PASSWORD2 below.
        /// </summary>
        public static ushort MBR_D_DEBUGENABLE_PASSWORD_NUM = (ushort)2;
        public static ushort MBR_D_DEBUGENABLE_PASSWORD1 = (ushort)61445;
        public static ushort MBR_D_DEBUGENABLE_PASSWORD2 = (ushort)61446;

        /// <summary>
        /// Sensor definition registers start at 61456 and step by one per setting. Each takes one
        /// of the CONST_SENSORTYPE_, CONST_OUTPUTTYPE_, CONST_MOISUPPERRANGE_, CONST_ECUPPERRANGE_,
        /// CONST_VWCECCOMPENSATE_ or CONST_TEMPSENSORSEL_ codes declared below.
        /// </summary>
        public static ushort MBR_SENSORDEF_NUM = (ushort)5;
        public static ushort MBR_SENSORDEF_SENSORTYPE = (ushort)61456;
        public static ushort MBR_SENSORDEF_OUTPUTTYPE = (ushort)61457;
        public static ushort MBR_SENSORDEF_MSUPPERRANGE = (ushort)61458;
        public static ushort MBR_SENSORDEF_ECUPPERRANGE = (ushort)61459;
        public static ushort MBR_SENSORDEF_VWCECCOMPENSATE = (ushort)61460;
        public static ushort MBR_SENSORDEF_TEMPSENSORSEL = (ushort)61461;

        /// <summary>
        /// Two consecutive registers, 61472 and 61473, one raw reading for MS and one for EC.
        /// </summary>
        public static ushort MBR_FACTORYMEAS_NUM = (ushort)2;
        public static ushort MBR_FACTORYMEAS_MSFACTORYRAWAD = (ushort)61472;
        public static ushort MBR_FACTORYMEAS_ECFACTORYRAWAD = (ushort)61473;

        /// <summary>
        /// Each calibration group starts 16 addresses after the previous one: engineering at 61696,
        /// EC at 61712, temperature at 61728. Each group's count says how many consecutive
        /// registers it uses.
        /// </summary>
        public static ushort MBR_ENGCALIB_NUM = (ushort)2;
        public static ushort MBR_ENGCALIB_AIR = (ushort)61696;
        public static ushort MBR_ENGCALIB_WATER = (ushort)61697;
        public static ushort REG_ECCALIB_ECNUM = (ushort)2;
        public static ushort REG_ECCALIB_EC0 = (ushort)61712;
        public static ushort REG_ECCALIB_EC20000 = (ushort)61713;
        public static ushort REG_ENGCALIB_TEMPNUM = (ushort)1;
        public static ushort REG_ENGCALIB_TEMP = (ushort)61728;

        /// <summary>
        /// Single register at 61487, directly before the DAC calibration block. Its values are the
        /// CONST_DACMODE_ codes.
        /// </summary>
        public static ushort MBR_DACMODE_NUM = (ushort)1;
        public static ushort MBR_DACMODE = (ushort)61487;

        /// <summary>
        /// The two DAC calibration blocks are contiguous: eight registers from 61488 to 61495, then
        /// MBR_DACCALIBIDX_NUM2 = 4 registers from 61496 to 61499. That is twelve addresses in
        /// total, split into two reads or writes.
        /// </summary>
        public static ushort MBR_DACCALIBIDX_NUM = (ushort)8;
        public static ushort MBR_DACCALIBIDX_VLOT = (ushort)61488;
        public static ushort MBR_DACCALIBIDX_VHIT = (ushort)61489;
        public static ushort MBR_DACCALIBIDX_VLOM = (ushort)61490;
        public static ushort MBR_DACCALIBIDX_VHIM = (ushort)61491;
        public static ushort MBR_DACCALIBIDX_ILOT = (ushort)61492;
        public static ushort MBR_DACCALIBIDX_IHIT = (ushort)61493;
        public static ushort MBR_DACCALIBIDX_ILOM = (ushort)61494;
        public static ushort MBR_DACCALIBIDX_IHIM = (ushort)61495;
        public static ushort MBR_DACCALIBIDX_NUM2 = (ushort)4;
        public static ushort MBR_DACCALIBIDX_VLOC = (ushort)61496;
        public static ushort MBR_DACCALIBIDX_VHIC = (ushort)61497;
        public static ushort MBR_DACCALIBIDX_ILOC = (ushort)61498;
        public static ushort MBR_DACCALIBIDX_IHIC = (ushort)61499;

        /// <summary>
        /// SOILTYPE_ and CONST_SOILTYPE_ share the values 0 to 3. Only the SOILTYPE_ set has the
        /// user-defined code 4, and the soilType list is built from that set.
        /// </summary>
        public static int SOILTYPE_MINERAL = 0;
        public static int SOILTYPE_SAND = 1;
        public static int SOILTYPE_CLAY = 2;
        public static int SOILTYPE_ORGANIC = 3;
        public static int SOILTYPE_UDF0 = 4;

        /// <summary>
        /// Codes 0 to 8 are declared, but the sensorType list offers only 5 to 8.
        /// </summary>
        public static int CONST_SENSORTYPE_MS = 0;
        public static int CONST_SENSORTYPE_MS_T = 1;
        public static int CONST_SENSORTYPE_EC = 2;
        public static int CONST_SENSORTYPE_EC_T = 3;
        public static int CONST_SENSORTYPE_MSECT = 4;
        public static int CONST_SENSORTYPE_NPK_T = 5;
        public static int CONST_SENSORTYPE_NPK_MS_T = 6;
        public static int CONST_SENSORTYPE_NPK_EC_T = 7;
        public static int CONST_SENSORTYPE_NPK_MS_EC_T = 8;

        public static int CONST_ECTEMPCALIB_ENABLE = 0;
        public static int CONST_ECTEMPCALIB_DISABLE = 1;
        /// <summary>
        /// Output type codes 0 to 4 match the order of entries in outputType, so index equals code
        /// there.
        /// </summary>
        public static int CONST_OUTPUTTYPE_U = 0;
        public static int CONST_OUTPUTTYPE_U_RS485 = 1;
        public static int CONST_OUTPUTTYPE_I = 2;
        public static int CONST_OUTPUTTYPE_I_RS485 = 3;
        public static int CONST_OUTPUTTYPE_RS485 = 4;
        /// <summary>
        /// There is no code 0 for the moisture range; the first valid code is 1.
        /// </summary>
        public static int CONST_MOISUPPERRANGE_50 = 1;
        public static int CONST_MOISUPPERRANGE_100 = 2;
        /// <summary>
        /// Codes do not rise with the range: 2000 is code 3, after 20000 at code 2.
        /// </summary>
        public static int CONST_ECUPPERRANGE_5000 = 0;
        public static int CONST_ECUPPERRANGE_10000 = 1;
        public static int CONST_ECUPPERRANGE_20000 = 2;
        public static int CONST_ECUPPERRANGE_2000 = 3;
        public static int CONST_VWCECCOMPENSATE_OFF = 0;
        public static int CONST_VWCECCOMPENSATE_ON = 1;
        /// <summary>
        /// Code 0 is labelled in outputs as external plus internal temperature, and code 1 as
        /// internal only.
        /// </summary>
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
        /// Each coefficient has a minimum, default and maximum, with the default inside its range.
        /// EC temperature uses 0 to 100 with default 20; salt and TDS each use 20 to 100 with
        /// default 50. Nothing in this class checks values against these limits.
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
        /// Codes 0 to 2 pick the parameter. Code 255, the largest byte value, marks a slot as
        /// disabled and is offered only in aqParam2.
        /// </summary>
        public static int CONST_AQPARAMTYPE_TEMP = 0;
        public static int CONST_AQPARAMTYPE_VWC = 1;
        public static int CONST_AQPARAMTYPE_ECCALIBED = 2;

        public static int CONST_AQPARAMTYPE_DISABLED = 255;

        /// <summary>
        /// Values meant for the two debug password registers declared above, written in the same
        /// order.
        /// </summary>
        public static ushort DEBUGENABLE_PASSWORD1 = (ushort)1949;
        public static ushort DEBUGENABLE_PASSWORD2 = (ushort)1953;

        /// <summary>
        /// Two windows for raw factory readings: air 2300 to 2500, water 1300 to 1500. They do not
        /// overlap, and the air window lies above the water window.
        /// </summary>
        public static ushort FACTORY_AD_AIR_LOW = (ushort)2300;
        public static ushort FACTORY_AD_AIR_HIGH = (ushort)2500;
        public static ushort FACTORY_AD_WATER_LOW = (ushort)1300;
        public static ushort FACTORY_AD_WATER_HIGH = (ushort)1500;

        /// <summary>
        /// Codes for the MBR_DACMODE register: 0 normal, 1 min, 2 max.
        /// </summary>
        public static ushort CONST_DACMODE_NORMAL = (ushort)0;
        public static ushort CONST_DACMODE_MIN = (ushort)1;
        public static ushort CONST_DACMODE_MAX = (ushort)2;

        /// <summary>
        /// Codes 0 to 2 in the same order as the entries added to ecUnit.
        /// </summary>
        public static int ECUNIT_US_CM = 0;
        public static int ECUNIT_DS_M = 1;
        public static int ECUNIT_MS_CM = 2;

        /// <summary>
        /// Salt and TDS unit codes share the values 0 to 2. No selection list is built for either
        /// in this class.
        /// </summary>
        public static int SALTUNIT_MG_L = 0;
        public static int SALTUNIT_PPM = 1;
        public static int SALTUNIT_PPT = 2;

        public static int TDSUNIT_MG_L = 0;
        public static int TDSUNIT_PPM = 1;
        public static int TDSUNIT_PPT = 2;

        /// <summary>
        /// Runs once per process, before the first static field is read; reading the const
        /// MODULEINFO_PRODUCT_NUMBER does not trigger it. If anything in it throws, including the
        /// settings read, the type stays uninitialized. Every later access then fails with
        /// TypeInitializationException.
        /// </summary>
        static SIS10DataModel()
        {
            // The variable is given a freshly built DataItem before each Add, so every list entry
            // is set up separately even though one local is reused.
            DataItem dataItem = new DataItem();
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

            // Protocol entries use codes 0 and 1, matching their indexes.
            dataItem = new DataItem();
            dataItem.name = "Modbus-RTU";
            dataItem.value = SERCOMM_PROTOCOL_MODRTU;
            commProtocol.Add(dataItem);
            dataItem = new DataItem();
            dataItem.name = "Modbus-ASCII";
            dataItem.value = SERCOMM_PROTOCOL_MODASC;
            commProtocol.Add(dataItem);

            // Read once. A value of 0 selects the Chinese labels and any other value selects the
            // English ones; no range check is made.
            int languIdx = Settings.Default.LANGUAGE_IDX;
            if (languIdx == 0)
            {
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
            }
            else
            {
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

            // Both branches add stop bits, soil types, temperature units and EC measure methods
            // with the same codes in the same order. List indexes therefore line up in either
            // language, and only the labels differ.
            if (languIdx == 0)
            {
                dataItem = new DataItem();
                dataItem.name = "8位";
                dataItem.value = SERCOMM_DATABITS_8;
                commDatabits.Add(dataItem);

                dataItem = new DataItem();
                dataItem.name = "1位";
                dataItem.value = SERCOMM_STOPBITS_1;
                commStopbits.Add(dataItem);
                dataItem = new DataItem();
                dataItem.name = "2位";
                dataItem.value = SERCOMM_STOPBITS_2;
                commStopbits.Add(dataItem);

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
            }
            else
            {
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


            // The remaining lists are built the same way whatever the language setting, with fixed
            // labels.
            dataItem = new DataItem();
            dataItem.name = "NPK + 温度";
            dataItem.value = CONST_SENSORTYPE_NPK_T;
            sensorType.Add(dataItem);
            dataItem = new DataItem();
            dataItem.name = "NPK + 水分/温度";
            dataItem.value = CONST_SENSORTYPE_NPK_MS_T;
            sensorType.Add(dataItem);
            dataItem = new DataItem();
            dataItem.name = "NPK + 电导率/温度";
            dataItem.value = CONST_SENSORTYPE_NPK_EC_T;
            sensorType.Add(dataItem);
            dataItem = new DataItem();
            dataItem.name = "NPK + 水分/电导率/温度";
            dataItem.value = CONST_SENSORTYPE_NPK_MS_EC_T;
            sensorType.Add(dataItem);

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

            // Added in code order 0 to 3, which places 2000 after 20000.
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

            // Off is code 0 at index 0 and on is code 1 at index 1.
            dataItem = new DataItem();
            dataItem.name = "关闭水分电导率补偿";
            dataItem.value = CONST_VWCECCOMPENSATE_OFF;
            ecVwcEcCompensate.Add(dataItem);
            dataItem = new DataItem();
            dataItem.name = "打开水分电导率补偿";
            dataItem.value = CONST_VWCECCOMPENSATE_ON;
            ecVwcEcCompensate.Add(dataItem);

            // The entry for code 0 covers external plus internal sensors; the entry for code 1
            // covers internal only.
            dataItem = new DataItem();
            dataItem.name = "外部+内部温度";
            dataItem.value = CONST_TEMPSENSORSEL_OUTTER;
            tempSensorSel.Add(dataItem);
            dataItem = new DataItem();
            dataItem.name = "内部温度";
            dataItem.value = CONST_TEMPSENSORSEL_INNER;
            tempSensorSel.Add(dataItem);

            // The first entry is the enable option with code 0, so a default selection of index 0
            // means compensation is on.
            dataItem = new DataItem();
            dataItem.name = "开启温补";
            dataItem.value = CONST_ECTEMPCALIB_ENABLE;
            ecTempCalib.Add(dataItem);
            dataItem = new DataItem();
            dataItem.name = "关闭温补";
            dataItem.value = CONST_ECTEMPCALIB_DISABLE;
            ecTempCalib.Add(dataItem);

            // Labels follow the ECUNIT_ codes 0 to 2 in order.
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

            // Index 0 carries code 1, so this list is offset by one from its codes.
            dataItem = new DataItem();
            dataItem.name = "50%";
            dataItem.value = CONST_MOISUPPERRANGE_50;
            msUpperRange.Add(dataItem);
            dataItem = new DataItem();
            dataItem.name = "100%";
            dataItem.value = CONST_MOISUPPERRANGE_100;
            msUpperRange.Add(dataItem);

            // The item built for each parameter is added to all three lists in one step. This
            // keeps indexes 0 to 2 equal to codes 0 to 2 in each list.
            dataItem = new DataItem();
            dataItem.name = "温度";
            dataItem.value = CONST_AQPARAMTYPE_TEMP;
            aqParam0.Add(dataItem);
            aqParam1.Add(dataItem);
            aqParam2.Add(dataItem);
            dataItem = new DataItem();
            dataItem.name = "水分";
            dataItem.value = CONST_AQPARAMTYPE_VWC;
            aqParam0.Add(dataItem);
            aqParam1.Add(dataItem);
            aqParam2.Add(dataItem);
            dataItem = new DataItem();
            dataItem.name = "电导";
            dataItem.value = CONST_AQPARAMTYPE_ECCALIBED;
            aqParam0.Add(dataItem);
            aqParam1.Add(dataItem);
            aqParam2.Add(dataItem);
            // Added only to aqParam2, at index 3 with value 255, so index and code differ for this
            // entry.
            dataItem = new DataItem();
            dataItem.name = "禁用";
            dataItem.value = CONST_AQPARAMTYPE_DISABLED;
            aqParam2.Add(dataItem);
        }
    }

}
