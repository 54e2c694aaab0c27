/*
 * Holds the fixed data the setup screens need for one sensor model: identity values, option codes,
 * factory limits and register addresses. The register addresses come in blocks, each with a _NUM
 * count beside its start address. The static constructor runs once, before any member is first
 * used, and fills the public ArrayLists with DataItem entries. Each entry pairs a display name
 * with the code the device expects, so a chosen entry yields the value to write. The language
 * setting read at that moment decides which label set the serial and measurement lists get.
 */
using Com.DrasaRen.SensorOneSet.Properties;

namespace Com.DrasaRen.SensorOneSet.GUI.WPS21
{
    /// <summary>
    /// All members are static and shared by the whole process. Nothing here is held per device, so
    /// every screen and every connected sensor sees the same lists and limits.
    /// </summary>
    public class WPS21DataModel
    {
        /// <summary>
        /// Each serial list holds DataItem entries whose value is a SERCOMM_ code, not the literal
        /// setting; for example, the "9600bps" entry carries 3. These lists start empty and only
        /// the static constructor fills them.
        /// </summary>
        public static System.Collections.ArrayList commBaudrate = new System.Collections.ArrayList();
        /// <summary>
        /// Only Modbus-RTU is added to this list, so it has one entry even though an ASCII code is
        /// declared below.
        /// </summary>
        public static System.Collections.ArrayList commProtocol = new System.Collections.ArrayList();
        public static System.Collections.ArrayList commParity = new System.Collections.ArrayList();
        /// <summary>
        /// Holds only the 8-bit entry (code 1), so position 0 in the list carries value 1. Code
        /// that treats a list position as the register value would get 0 instead of 1 here.
        /// </summary>
        public static System.Collections.ArrayList commDatabits = new System.Collections.ArrayList();
        public static System.Collections.ArrayList commStopbits = new System.Collections.ArrayList();

        /// <summary>
        /// Option lists for the measurement and sensor-definition settings. In several of them
        /// (outputType, msUpperRange, tempSensorSel) a code does not match its list position, so
        /// take the value from the item, not from the index.
        /// </summary>
        public static System.Collections.ArrayList soilType = new System.Collections.ArrayList();
        public static System.Collections.ArrayList tempUnit = new System.Collections.ArrayList();
        public static System.Collections.ArrayList ecTempCalib = new System.Collections.ArrayList();
        public static System.Collections.ArrayList ecMeasMethod = new System.Collections.ArrayList();
        public static System.Collections.ArrayList ecUnit = new System.Collections.ArrayList();
        /// <summary>
        /// Holds a single entry, WPS21, with code 0.
        /// </summary>
        public static System.Collections.ArrayList sensorType = new System.Collections.ArrayList();
        public static System.Collections.ArrayList outputType = new System.Collections.ArrayList();
        public static System.Collections.ArrayList epCalibMethod = new System.Collections.ArrayList();
        public static System.Collections.ArrayList msUpperRange = new System.Collections.ArrayList();
        public static System.Collections.ArrayList ecUpperRange = new System.Collections.ArrayList();
        public static System.Collections.ArrayList ecVwcEcCompensate = new System.Collections.ArrayList();
        public static System.Collections.ArrayList tempSensorSel = new System.Collections.ArrayList();
        /// <summary>
        /// aqParam0 and aqParam1 receive the very same DataItem objects, so editing an item through
        /// one list changes it in the other.
        /// </summary>
        public static System.Collections.ArrayList aqParam0 = new System.Collections.ArrayList();
        public static System.Collections.ArrayList aqParam1 = new System.Collections.ArrayList();

        /// <summary>
        /// Identity values of this model. PRODUCT_NUMBER is a const, so its value is copied into
        /// any assembly compiled against it; the readonly fields are read at run time.
        /// </summary>
        public static readonly ushort MODULEINFO_PRODUCT_SERIES = 0x380;
        public const ushort MODULEINFO_PRODUCT_NUMBER = 21;
        public static readonly ushort MODULEINFO_VERSION_HARDWARE = 0x200;
        public static readonly ushort MODULEINFO_VERSION_SOFTWARE = 0x200;

        /// <summary>
        /// Baud-rate codes count up from 0 as the speed rises. The baud list is built in the same
        /// order, so in that list position equals code.
        /// </summary>
        public static readonly ushort SERCOMM_BAUDRATE_1200 = 0;
        public static readonly ushort SERCOMM_BAUDRATE_2400 = 1;
        public static readonly ushort SERCOMM_BAUDRATE_4800 = 2;
        public static readonly ushort SERCOMM_BAUDRATE_9600 = 3;
        public static readonly ushort SERCOMM_BAUDRATE_19200 = 4;
        public static readonly ushort SERCOMM_BAUDRATE_38400 = 5;

        public static readonly ushort SERCOMM_PROTOCOL_MODRTU = 0;
        public static readonly ushort SERCOMM_PROTOCOL_MODASC = 1;

        /// <summary>
        /// Both language branches add the parity items in code order 0, 1, 2, so parity list
        /// position equals code.
        /// </summary>
        public static readonly ushort SERCOMM_PARITY_NONE = 0;
        public static readonly ushort SERCOMM_PARITY_EVEN = 1;
        public static readonly ushort SERCOMM_PARITY_ODD = 2;

        /// <summary>
        /// The 7-bit code is declared but never added to commDatabits.
        /// </summary>
        public static readonly ushort SERCOMM_DATABITS_7 = 0;
        public static readonly ushort SERCOMM_DATABITS_8 = 1;

        public static readonly ushort SERCOMM_STOPBITS_1 = 0;
        public static readonly ushort SERCOMM_STOPBITS_2 = 1;

        /// <summary>
        /// These codes are mutable static ints rather than const. They cannot serve as switch case
        /// labels, and any assignment elsewhere changes them for every later reader.
        /// </summary>
        public static int CONST_SENSORTYPE_WPS21 = 0;
        /// <summary>
        /// Enable is 0 and disable is 1, the reverse of a true/false flag.
        /// </summary>
        public static int CONST_ECTEMPCALIB_ENABLE = 0;
        public static int CONST_ECTEMPCALIB_DISABLE = 1;
        /// <summary>
        /// Only RS485 (code 4) is offered in outputType, making it the sole entry, at position 0.
        /// </summary>
        public static int CONST_OUTPUTTYPE_U = 0;
        public static int CONST_OUTPUTTYPE_U_RS485 = 1;
        public static int CONST_OUTPUTTYPE_I = 2;
        public static int CONST_OUTPUTTYPE_I_RS485 = 3;
        public static int CONST_OUTPUTTYPE_RS485 = 4;

        /// <summary>
        /// Moisture range codes start at 1 and no code 0 exists, so list position 0 holds code 1.
        /// </summary>
        public static int CONST_MOISUPPERRANGE_50 = 1;
        public static int CONST_MOISUPPERRANGE_100 = 2;

        /// <summary>
        /// Codes 0 to 2 rise with the range, but 2000 uS/cm takes code 3. The list therefore shows
        /// 5000, 10000, 20000, 2000 in code order, not by size.
        /// </summary>
        public static int CONST_ECUPPERRANGE_5000 = 0;
        public static int CONST_ECUPPERRANGE_10000 = 1;
        public static int CONST_ECUPPERRANGE_20000 = 2;
        public static int CONST_ECUPPERRANGE_2000 = 3;

        /// <summary>
        /// DEF is the first epCalibMethod entry and UDF the second, matching their codes 0 and 1.
        /// </summary>
        public static int CONST_EPSILONCALCMETHOD_DEF = 0;
        public static int CONST_EPSILONCALCMETHOD_UDF = 1;

        public static int CONST_VWCECCOMPENSATE_OFF = 0;
        public static int CONST_VWCECCOMPENSATE_ON = 1;

        /// <summary>
        /// Only the OUTTER code is offered in tempSensorSel; INNER is declared but not listed.
        /// </summary>
        public static int CONST_TEMPSENSORSEL_OUTTER = 0;
        public static int CONST_TEMPSENSORSEL_INNER = 1;

        /// <summary>
        /// UDF0 is the third soil-type entry, code 2, in both language branches.
        /// </summary>
        public static int CONST_SOILTYPE_SOIL = 0;
        public static int CONST_SOILTYPE_SOILLESS = 1;
        public static int CONST_SOILTYPE_UDF0 = 2;

        public static int CONST_TEMPUNIT_C = 0;
        public static int CONST_TEMPUNIT_F = 1;

        /// <summary>
        /// Continuous measurement is 0 and measuring on each data request is 1. Both branches add
        /// them in that order.
        /// </summary>
        public static int CONST_ECMEASMETHOD_CONTINIOUS = 0;
        public static int CONST_ECMEASMETHOD_REQUEST = 1;

        /// <summary>
        /// Each coefficient group is a MIN/DEFAULT/MAX triple with the default inside its range: EC
        /// temperature 20 within 0 to 100, salt and TDS 50 within 20 to 100.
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
        /// Codes for the choices in aqParam0 and aqParam1: temperature 0, water content 1,
        /// calibrated EC 2.
        /// </summary>
        public static int CONST_AQPARAMTYPE_TEMP = 0;
        public static int CONST_AQPARAMTYPE_VWC = 1;
        public static int CONST_AQPARAMTYPE_ECCALIBED = 2;

        /// <summary>
        /// Mutable 16-bit values named after the two debug-enable password registers declared
        /// further down.
        /// </summary>
        public static ushort DEBUGENABLE_PASSWORD1 = 0x079d;
        public static ushort DEBUGENABLE_PASSWORD2 = 0x07a1;

        /// <summary>
        /// Windows for the raw A/D counts of the air and water factory points, each 200 counts
        /// wide. The air window, 2300 to 2500, lies wholly above the water window, 1300 to 1500, so
        /// a count of 1400 fits only water and 2400 only air.
        /// </summary>
        public static ushort FACTORY_AD_AIR_LOW = 2300;
        public static ushort FACTORY_AD_AIR_HIGH = 2500;
        public static ushort FACTORY_AD_WATER_LOW = 1300;
        public static ushort FACTORY_AD_WATER_HIGH = 1500;

        /// <summary>
        /// DAC mode codes: 0 for normal, and 1 and 2 named for minimum and maximum.
        /// </summary>
        public static ushort CONST_DACMODE_NORMAL = 0;
        public static ushort CONST_DACMODE_MIN = 1;
        public static ushort CONST_DACMODE_MAX = 2;

        /// <summary>
        /// The unit codes for EC, salt and TDS each run 0 to 2. Only ecUnit is built as a list
        /// here, with us/cm, ds/m and ms/cm in code order.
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

        /// <summary>
        /// The epsilon offset range is 10 to 200; unlike the coefficient triples above, it has no
        /// default.
        /// </summary>
        public static int CONST_EPSILONOFFSET_MIN = 10;
        public static int CONST_EPSILONOFFSET_MAX = 200;

        /// <summary>
        /// Sixteen measurement registers at addresses 0 to 15, counted by REG_MEAS_NUM from
        /// REG_MEAS_TEMP. The HI/LO pairs split one quantity over two adjacent registers, with the
        /// HI name at the lower address: WPHI at 1, WPLO at 2.
        /// </summary>
        public static ushort REG_MEAS_NUM = 16;
        public static ushort REG_MEAS_TEMP = 0;
        public static ushort REG_MEAS_WPHI = 1;
        public static ushort REG_MEAS_WPLO = 2;
        public static ushort REG_MEAS_WPRAWADHI = 3;
        public static ushort REG_MEAS_WPRAWADLO = 4;
        /// <summary>
        /// EX05 to EX15 fill out the rest of the 16-register block.
        /// </summary>
        public static ushort REG_MEAS_EX05 = 5;
        public static ushort REG_MEAS_EX06 = 6;
        public static ushort REG_MEAS_EX07 = 7;
        public static ushort REG_MEAS_EX08 = 8;
        public static ushort REG_MEAS_EX09 = 9;
        public static ushort REG_MEAS_EX10 = 10;
        public static ushort REG_MEAS_EX11 = 11;
        public static ushort REG_MEAS_EX12 = 12;
        public static ushort REG_MEAS_EX13 = 13;
        public static ushort REG_MEAS_EX14 = 14;
        public static ushort REG_MEAS_EX15 = 15;

        /// <summary>
        /// A user configuration block of four registers at 0x20 to 0x23: temperature unit,
        /// temperature offset, WP offset, then EC measurement method.
        /// </summary>
        public static ushort REG_USERCONFIG_NUM = 4;
        public static ushort REG_USERCONFIG_TEMPUNIT = 0x20;
        public static ushort REG_USERCONFIG_TEMPOFFSET = 0x21;
        public static ushort REG_USERCONFIG_WPOFFSET = 0x22;
        public static ushort REG_USERCONFIG_ECMEASMETHOD = 0x23;

        /// <summary>
        /// Five segment registers at 0x60 to 0x64.
        /// </summary>
        public static ushort MBR_VWCUDF_SEG_NUM = 5;
        public static ushort MBR_VWCUDF_SEG0 = 0x60;
        public static ushort MBR_VWCUDF_SEG1 = 0x61;
        public static ushort MBR_VWCUDF_SEG2 = 0x62;
        public static ushort MBR_VWCUDF_SEG3 = 0x63;
        public static ushort MBR_VWCUDF_SEG4 = 0x64;

        /// <summary>
        /// Thirty-two registers hold sixteen coefficients, two registers apiece, so addresses step
        /// by 2. COFF00 is at 0x70 and COFF33 at 0x8E, whose second register is 0x8F, just below
        /// 0x70 + 32 = 0x90. Suffixes run 00-03, 10-13, 20-23, 30-33.
        /// </summary>
        public static ushort MBR_VWCUDF_COFF_NUM = 32;
        public static ushort MBR_VWCUDF_COFF00 = 0x70;
        public static ushort MBR_VWCUDF_COFF01 = 0x72;
        public static ushort MBR_VWCUDF_COFF02 = 0x74;
        public static ushort MBR_VWCUDF_COFF03 = 0x76;
        public static ushort MBR_VWCUDF_COFF10 = 0x78;
        public static ushort MBR_VWCUDF_COFF11 = 0x7A;
        public static ushort MBR_VWCUDF_COFF12 = 0x7C;
        public static ushort MBR_VWCUDF_COFF13 = 0x7E;
        public static ushort MBR_VWCUDF_COFF20 = 0x80;
        public static ushort MBR_VWCUDF_COFF21 = 0x82;
        public static ushort MBR_VWCUDF_COFF22 = 0x84;
        public static ushort MBR_VWCUDF_COFF23 = 0x86;
        public static ushort MBR_VWCUDF_COFF30 = 0x88;
        public static ushort MBR_VWCUDF_COFF31 = 0x8A;
        public static ushort MBR_VWCUDF_COFF32 = 0x8C;
        public static ushort MBR_VWCUDF_COFF33 = 0x8E;

        /// <summary>
        /// Serial settings block of eight registers, 0x200 to 0x207. The names from baud rate to
        /// stop bits match the SERCOMM_ code groups above, which are codes rather than literal
        /// values.
        /// </summary>
        public static ushort MBR_USART_NUM = 8;
        public static ushort MBR_USART_ADDRESS = 0x200;
        public static ushort MBR_USART_BAUDRATE = 0x201;
        public static ushort MBR_USART_PROTOCOL = 0x202;
        public static ushort MBR_USART_PARITY = 0x203;
        public static ushort MBR_USART_DATABITS = 0x204;
        public static ushort MBR_USART_STOPBITS = 0x205;
        public static ushort MBR_USART_RESPONSEDELAY = 0x206;
        public static ushort MBR_USART_ACTIVEOUTPUTINTERVAL = 0x207;

        /// <summary>
        /// Four registers, 0x210 to 0x213: two named for the module name, then two for the version.
        /// </summary>
        public static ushort MBR_DEVICE_NAMEVERSION_NUM = 4;
        public static ushort MBR_DEVICE_MODULENAME1 = 0x210;
        public static ushort MBR_DEVICE_MODULENAME2 = 0x211;
        public static ushort MBR_DEVICE_VERSION1 = 0x212;
        public static ushort MBR_DEVICE_VERSION2 = 0x213;

        /// <summary>
        /// Four user tag registers, 0x220 to 0x223.
        /// </summary>
        public static ushort MBR_USERTAG_NUM = 4;
        public static ushort MBR_USERTAG_0 = 0x220;
        public static ushort MBR_USERTAG_1 = 0x221;
        public static ushort MBR_USERTAG_2 = 0x222;
        public static ushort MBR_USERTAG_3 = 0x223;

        /// <summary>
        /// A one-register block holding only the switch address at 0xEF00, apart from the serial
        /// block at 0x200.
        /// </summary>
        public static ushort MBR_ADDTCFG_NUM = 1;
        public static ushort MBR_USART_SWITCHADDRESS = 0xEF00;

        /// <summary>
        /// Four module-info registers, 0xF000 to 0xF003, named year, month-day, hour-minute and
        /// product id.
        /// </summary>
        public static ushort MBR_D_MODINFO_NUM = 4;
        public static ushort MBR_D_MODINFO_YYYY = 0xF000;
        public static ushort MBR_D_MODINFO_MMDD = 0xF001;
        public static ushort MBR_D_MODINFO_HHMM = 0xF002;
        public static ushort MBR_D_MODINFO_PRODUCTID = 0xF003;
        /// <summary>
        /// These three addresses, 0xF010 to 0xF012, are the same as the first three
        /// sensor-definition addresses below. A write under either name reaches the same device
        /// register.
        /// </summary>
        public static ushort MBR_D_MEASUREMODE = 0xF010;
        public static ushort MBR_D_RESTART = 0xF011;
        public static ushort MBR_D_SYSTEMOFFSET = 0xF012;

        /// <summary>
        /// A two-register block at 0xF005 and 0xF006, between the module-info and measure-mode
        /// addresses.
        /// </summary>
        public static ushort MBR_D_DEBUGENABLE_PASSWORD_NUM = 2;
        public static ushort MBR_D_DEBUGENABLE_PASSWORD1 = 0xF005;
        public static ushort MBR_D_DEBUGENABLE_PASSWORD2 = 0xF006;

        /// <summary>
        /// Sensor-definition registers from 0xF010 upward, named for the sensor type, output type,
        /// range, compensation, temperature-sensor and epsilon-method options listed above.
        /// </summary>
        public static ushort MBR_SENSORDEF_NUM = 6;
        public static ushort MBR_SENSORDEF_SENSORTYPE = 0xF010;
        public static ushort MBR_SENSORDEF_OUTPUTTYPE = 0xF011;
        public static ushort MBR_SENSORDEF_MSUPPERRANGE = 0xF012;
        public static ushort MBR_SENSORDEF_ECUPPERRANGE = 0xF013;
        public static ushort MBR_SENSORDEF_VWCECCOMPENSATE = 0xF014;
        public static ushort MBR_SENSORDEF_TEMPSENSORSEL = 0xF015;
        public static ushort MBR_SENSORDEF_EPSILONCALCMETHOD = 0xF016;

        /// <summary>
        /// Two factory measurement registers, 0xF020 and 0xF021, raw and calibrated A/D by name.
        /// </summary>
        public static ushort REG_FACTORYMEAS_NUM = 2;
        public static ushort REG_FACTORYMEAS_WPRAWAD = 0xF020;
        public static ushort REG_FACTORYMEAS_WPRAWADCALIBED = 0xF021;

        /// <summary>
        /// Air and water calibration points at 0xF100 and 0xF101, named like the FACTORY_AD_
        /// windows above.
        /// </summary>
        public static ushort MBR_ENGCALIB_NUM = 2;
        public static ushort MBR_ENGCALIB_AIR = 0xF100;
        public static ushort MBR_ENGCALIB_WATER = 0xF101;

        /// <summary>
        /// EC calibration registers at 0xF110 and 0xF111, named for the 0 and 20000 points.
        /// </summary>
        public static ushort REG_ECCALIB_ECNUM = 2;
        public static ushort REG_ECCALIB_EC0 = 0xF110;
        public static ushort REG_ECCALIB_EC20000 = 0xF111;

        /// <summary>
        /// A single temperature calibration register at 0xF120.
        /// </summary>
        public static ushort REG_ENGCALIB_TEMPNUM = 1;
        public static ushort REG_ENGCALIB_TEMP = 0xF120;

        /// <summary>
        /// The DAC mode register at 0xF02F, named for the CONST_DACMODE_ codes, sits just below the
        /// DAC calibration block.
        /// </summary>
        public static ushort MBR_DACMODE_NUM = 1;
        public static ushort MBR_DACMODE = 0xF02F;

        /// <summary>
        /// Eight DAC calibration registers, 0xF030 to 0xF037: four V-named entries, then four
        /// I-named, each in LO/HI pairs.
        /// </summary>
        public static ushort MBR_DACCALIBIDX_NUM = 8;
        public static ushort MBR_DACCALIBIDX_VLOT = 0xF030;
        public static ushort MBR_DACCALIBIDX_VHIT = 0xF031;
        public static ushort MBR_DACCALIBIDX_VLOM = 0xF032;
        public static ushort MBR_DACCALIBIDX_VHIM = 0xF033;
        public static ushort MBR_DACCALIBIDX_ILOT = 0xF034;
        public static ushort MBR_DACCALIBIDX_IHIT = 0xF035;
        public static ushort MBR_DACCALIBIDX_ILOM = 0xF036;
        public static ushort MBR_DACCALIBIDX_IHIM = 0xF037;

        /// <summary>
        /// Same layout as the VWC user-defined block, but in the 0xF0xx range: five segments at
        /// 0xF040 to 0xF044.
        /// </summary>
        public static ushort MBR_EPUDF_SEG_NUM = 5;
        public static ushort MBR_EPUDF_SEG0 = 0xF040;
        public static ushort MBR_EPUDF_SEG1 = 0xF041;
        public static ushort MBR_EPUDF_SEG2 = 0xF042;
        public static ushort MBR_EPUDF_SEG3 = 0xF043;
        public static ushort MBR_EPUDF_SEG4 = 0xF044;

        /// <summary>
        /// Sixteen two-register coefficients from 0xF050 to 0xF06E, together covering 0xF050 to
        /// 0xF06F.
        /// </summary>
        public static ushort MBR_EPUDF_COFF_NUM = 32;
        public static ushort MBR_EPUDF_COFF00 = 0xF050;
        public static ushort MBR_EPUDF_COFF01 = 0xF052;
        public static ushort MBR_EPUDF_COFF02 = 0xF054;
        public static ushort MBR_EPUDF_COFF03 = 0xF056;
        public static ushort MBR_EPUDF_COFF10 = 0xF058;
        public static ushort MBR_EPUDF_COFF11 = 0xF05A;
        public static ushort MBR_EPUDF_COFF12 = 0xF05C;
        public static ushort MBR_EPUDF_COFF13 = 0xF05E;
        public static ushort MBR_EPUDF_COFF20 = 0xF060;
        public static ushort MBR_EPUDF_COFF21 = 0xF062;
        public static ushort MBR_EPUDF_COFF22 = 0xF064;
        public static ushort MBR_EPUDF_COFF23 = 0xF066;
        public static ushort MBR_EPUDF_COFF30 = 0xF068;
        public static ushort MBR_EPUDF_COFF31 = 0xF06A;
        public static ushort MBR_EPUDF_COFF32 = 0xF06C;
        public static ushort MBR_EPUDF_COFF33 = 0xF06E;

        /// <summary>
        /// One segment register at 0xF070.
        /// </summary>
        public static ushort MBR_ECVWCCOMP_SEG_NUM = 1;
        public static ushort MBR_ECVWCCOMP_SEG0 = 0xF070;

        /// <summary>
        /// Eight two-register coefficients, COFF00 to COFF13, filling the 16 registers 0xF080 to
        /// 0xF08F.
        /// </summary>
        public static ushort MBR_ECVWCCOMP_COFF_NUM = 16;
        public static ushort MBR_ECVWCCOMP_COFF00 = 0xF080;
        public static ushort MBR_ECVWCCOMP_COFF01 = 0xF082;
        public static ushort MBR_ECVWCCOMP_COFF02 = 0xF084;
        public static ushort MBR_ECVWCCOMP_COFF03 = 0xF086;
        public static ushort MBR_ECVWCCOMP_COFF10 = 0xF088;
        public static ushort MBR_ECVWCCOMP_COFF11 = 0xF08A;
        public static ushort MBR_ECVWCCOMP_COFF12 = 0xF08C;
        public static ushort MBR_ECVWCCOMP_COFF13 = 0xF08E;

        /// <summary>
        /// Runs once per application domain, before any member is first used. The lists are never
        /// cleared or rebuilt, so a later change to the language setting takes effect only after a
        /// restart.
        /// </summary>
        static WPS21DataModel()
        {
            // One local is reused for every baud entry. Each Add stores a freshly created object,
            // so reassigning the local does not alter entries already added.
            Com.DrasaRen.SensorOneSet.Common.DataItem commBaudrateItem;

            commBaudrateItem = new Common.DataItem();
            commBaudrateItem.name = "1200bps";
            commBaudrateItem.value = SERCOMM_BAUDRATE_1200;
            commBaudrate.Add(commBaudrateItem);

            commBaudrateItem = new Common.DataItem();
            commBaudrateItem.name = "2400bps";
            commBaudrateItem.value = SERCOMM_BAUDRATE_2400;
            commBaudrate.Add(commBaudrateItem);

            commBaudrateItem = new Common.DataItem();
            commBaudrateItem.name = "4800bps";
            commBaudrateItem.value = SERCOMM_BAUDRATE_4800;
            commBaudrate.Add(commBaudrateItem);

            commBaudrateItem = new Common.DataItem();
            commBaudrateItem.name = "9600bps";
            commBaudrateItem.value = SERCOMM_BAUDRATE_9600;
            commBaudrate.Add(commBaudrateItem);

            commBaudrateItem = new Common.DataItem();
            commBaudrateItem.name = "19200bps";
            commBaudrateItem.value = SERCOMM_BAUDRATE_19200;
            commBaudrate.Add(commBaudrateItem);

            commBaudrateItem = new Common.DataItem();
            commBaudrateItem.name = "38400bps";
            commBaudrateItem.value = SERCOMM_BAUDRATE_38400;
            commBaudrate.Add(commBaudrateItem);

            // The same local now builds the protocol entry, which goes into commProtocol rather
            // than commBaudrate.
            commBaudrateItem = new Common.DataItem();
            commBaudrateItem.name = "Modbus-RTU";
            commBaudrateItem.value = SERCOMM_PROTOCOL_MODRTU;
            commProtocol.Add(commBaudrateItem);


            // The language index is read only here. Value 0 selects the Chinese labels and any
            // other value the English ones, for every list built in the if/else branches below.
            int language_idx = Com.DrasaRen.SensorOneSet.Properties.Settings.Default.LANGUAGE_IDX;

            if (language_idx == 0)
            {
                Com.DrasaRen.SensorOneSet.Common.DataItem commParityItem;

                commParityItem = new Common.DataItem();
                commParityItem.name = "无校验";
                commParityItem.value = SERCOMM_PARITY_NONE;
                commParity.Add(commParityItem);

                commParityItem = new Common.DataItem();
                commParityItem.name = "偶校验";
                commParityItem.value = SERCOMM_PARITY_EVEN;
                commParity.Add(commParityItem);

                commParityItem = new Common.DataItem();
                commParityItem.name = "奇校验";
                commParityItem.value = SERCOMM_PARITY_ODD;
                commParity.Add(commParityItem);
            }
            else
            {
                Com.DrasaRen.SensorOneSet.Common.DataItem commParityItem;

                commParityItem = new Common.DataItem();
                commParityItem.name = "NONE";
                commParityItem.value = SERCOMM_PARITY_NONE;
                commParity.Add(commParityItem);

                commParityItem = new Common.DataItem();
                commParityItem.name = "EVEN";
                commParityItem.value = SERCOMM_PARITY_EVEN;
                commParity.Add(commParityItem);

                commParityItem = new Common.DataItem();
                commParityItem.name = "ODD";
                commParityItem.value = SERCOMM_PARITY_ODD;
                commParity.Add(commParityItem);
            }


            // Both branches add the same codes in the same order and differ only in labels, so
            // list positions line up whichever language is chosen.
            if (language_idx == 0)
            {
                Com.DrasaRen.SensorOneSet.Common.DataItem commDatabitsItem;

                commDatabitsItem = new Common.DataItem();
                commDatabitsItem.name = "8位";
                commDatabitsItem.value = SERCOMM_DATABITS_8;
                commDatabits.Add(commDatabitsItem);

                Com.DrasaRen.SensorOneSet.Common.DataItem commStopbitsItem;

                commStopbitsItem = new Common.DataItem();
                commStopbitsItem.name = "1位";
                commStopbitsItem.value = SERCOMM_STOPBITS_1;
                commStopbits.Add(commStopbitsItem);

                commStopbitsItem = new Common.DataItem();
                commStopbitsItem.name = "2位";
                commStopbitsItem.value = SERCOMM_STOPBITS_2;
                commStopbits.Add(commStopbitsItem);


                Com.DrasaRen.SensorOneSet.Common.DataItem soilTypeItem;

                soilTypeItem = new Common.DataItem();
                soilTypeItem.name = "土壤(SOIL)";
                soilTypeItem.value = CONST_SOILTYPE_SOIL;
                soilType.Add(soilTypeItem);

                soilTypeItem = new Common.DataItem();
                soilTypeItem.name = "非土壤基质(SOILLESS)";
                soilTypeItem.value = CONST_SOILTYPE_SOILLESS;
                soilType.Add(soilTypeItem);

                soilTypeItem = new Common.DataItem();
                soilTypeItem.name = "用户自定义(UDF)";
                soilTypeItem.value = CONST_SOILTYPE_UDF0;
                soilType.Add(soilTypeItem);


                Com.DrasaRen.SensorOneSet.Common.DataItem tempUnitItem;

                tempUnitItem = new Common.DataItem();
                tempUnitItem.name = "摄氏度(℃)";
                tempUnitItem.value = CONST_TEMPUNIT_C;
                tempUnit.Add(tempUnitItem);

                tempUnitItem = new Common.DataItem();
                tempUnitItem.name = "华氏度(℉)";
                tempUnitItem.value = CONST_TEMPUNIT_F;
                tempUnit.Add(tempUnitItem);


                Com.DrasaRen.SensorOneSet.Common.DataItem ecMeasMethodItem;

                ecMeasMethodItem = new Common.DataItem();
                ecMeasMethodItem.name = "连续测量";
                ecMeasMethodItem.value = CONST_ECMEASMETHOD_CONTINIOUS;
                ecMeasMethod.Add(ecMeasMethodItem);

                ecMeasMethodItem = new Common.DataItem();
                ecMeasMethodItem.name = "请求数据时测量";
                ecMeasMethodItem.value = CONST_ECMEASMETHOD_REQUEST;
                ecMeasMethod.Add(ecMeasMethodItem);
            }
            else
            {
                Com.DrasaRen.SensorOneSet.Common.DataItem commDatabitsItem;

                commDatabitsItem = new Common.DataItem();
                commDatabitsItem.name = "8 Bit";
                commDatabitsItem.value = SERCOMM_DATABITS_8;
                commDatabits.Add(commDatabitsItem);

                Com.DrasaRen.SensorOneSet.Common.DataItem commStopbitsItem;

                commStopbitsItem = new Common.DataItem();
                commStopbitsItem.name = "1 Bit";
                commStopbitsItem.value = SERCOMM_STOPBITS_1;
                commStopbits.Add(commStopbitsItem);

                commStopbitsItem = new Common.DataItem();
                commStopbitsItem.name = "2 Bit";
                commStopbitsItem.value = SERCOMM_STOPBITS_2;
                commStopbits.Add(commStopbitsItem);


                Com.DrasaRen.SensorOneSet.Common.DataItem soilTypeItem;

                soilTypeItem = new Common.DataItem();
                soilTypeItem.name = "Soil";
                soilTypeItem.value = CONST_SOILTYPE_SOIL;
                soilType.Add(soilTypeItem);

                soilTypeItem = new Common.DataItem();
                soilTypeItem.name = "Soilless";
                soilTypeItem.value = CONST_SOILTYPE_SOILLESS;
                soilType.Add(soilTypeItem);

                soilTypeItem = new Common.DataItem();
                soilTypeItem.name = "User Define Substrate";
                soilTypeItem.value = CONST_SOILTYPE_UDF0;
                soilType.Add(soilTypeItem);


                Com.DrasaRen.SensorOneSet.Common.DataItem tempUnitItem;

                tempUnitItem = new Common.DataItem();
                tempUnitItem.name = "℃";
                tempUnitItem.value = CONST_TEMPUNIT_C;
                tempUnit.Add(tempUnitItem);

                tempUnitItem = new Common.DataItem();
                tempUnitItem.name = "℉";
                tempUnitItem.value = CONST_TEMPUNIT_F;
                tempUnit.Add(tempUnitItem);


                Com.DrasaRen.SensorOneSet.Common.DataItem ecMeasMethodItem;

                ecMeasMethodItem = new Common.DataItem();
                ecMeasMethodItem.name = "Measure Continious";
                ecMeasMethodItem.value = CONST_ECMEASMETHOD_CONTINIOUS;
                ecMeasMethod.Add(ecMeasMethodItem);

                ecMeasMethodItem = new Common.DataItem();
                ecMeasMethodItem.name = "Measure By Data Request";
                ecMeasMethodItem.value = CONST_ECMEASMETHOD_REQUEST;
                ecMeasMethod.Add(ecMeasMethodItem);
            }



            // Lists from here on are built the same way for every language index.
            Com.DrasaRen.SensorOneSet.Common.DataItem sensorTypeItem;

            sensorTypeItem = new Common.DataItem();
            sensorTypeItem.name = "WPS21";
            sensorTypeItem.value = CONST_SENSORTYPE_WPS21;
            sensorType.Add(sensorTypeItem);



            Com.DrasaRen.SensorOneSet.Common.DataItem outputTypeItem;

            outputTypeItem = new Common.DataItem();
            outputTypeItem.name = "RS485";
            outputTypeItem.value = CONST_OUTPUTTYPE_RS485;
            outputType.Add(outputTypeItem);

            // Entries are added in code order 0 to 3, so position equals code even though the 2000
            // entry comes last.
            Com.DrasaRen.SensorOneSet.Common.DataItem ecUpperRangeItem;
            ecUpperRangeItem = new Common.DataItem();
            ecUpperRangeItem.name = "5000us/cm";
            ecUpperRangeItem.value = CONST_ECUPPERRANGE_5000;
            ecUpperRange.Add(ecUpperRangeItem);

            ecUpperRangeItem = new Common.DataItem();
            ecUpperRangeItem.name = "10000us/cm";
            ecUpperRangeItem.value = CONST_ECUPPERRANGE_10000;
            ecUpperRange.Add(ecUpperRangeItem);

            ecUpperRangeItem = new Common.DataItem();
            ecUpperRangeItem.name = "20000us/cm";
            ecUpperRangeItem.value = CONST_ECUPPERRANGE_20000;
            ecUpperRange.Add(ecUpperRangeItem);

            ecUpperRangeItem = new Common.DataItem();
            ecUpperRangeItem.name = "2000us/cm";
            ecUpperRangeItem.value = CONST_ECUPPERRANGE_2000;
            ecUpperRange.Add(ecUpperRangeItem);

            // Off, code 0, is added first and on, code 1, second.
            Com.DrasaRen.SensorOneSet.Common.DataItem vwcEcCompItem;
            vwcEcCompItem = new Common.DataItem();
            vwcEcCompItem.name = "关闭水分电导率补偿";
            vwcEcCompItem.value = CONST_VWCECCOMPENSATE_OFF;
            ecVwcEcCompensate.Add(vwcEcCompItem);

            vwcEcCompItem = new Common.DataItem();
            vwcEcCompItem.name = "打开水分电导率补偿";
            vwcEcCompItem.value = CONST_VWCECCOMPENSATE_ON;
            ecVwcEcCompensate.Add(vwcEcCompItem);

            Com.DrasaRen.SensorOneSet.Common.DataItem tempSensorSelItem;
            tempSensorSelItem = new Common.DataItem();
            tempSensorSelItem.name = "外部+内部温度";
            tempSensorSelItem.value = CONST_TEMPSENSORSEL_OUTTER;
            tempSensorSel.Add(tempSensorSelItem);


            // Enable is added first with code 0, so position and code agree.
            Com.DrasaRen.SensorOneSet.Common.DataItem ecTempCalibItem;
            ecTempCalibItem = new Common.DataItem();
            ecTempCalibItem.name = "开启温补";
            ecTempCalibItem.value = CONST_ECTEMPCALIB_ENABLE;
            ecTempCalib.Add(ecTempCalibItem);

            ecTempCalibItem = new Common.DataItem();
            ecTempCalibItem.name = "关闭温补";
            ecTempCalibItem.value = CONST_ECTEMPCALIB_DISABLE;
            ecTempCalib.Add(ecTempCalibItem);


            Com.DrasaRen.SensorOneSet.Common.DataItem ecUnitItem;

            ecUnitItem = new Common.DataItem();
            ecUnitItem.name = "us/cm";
            ecUnitItem.value = ECUNIT_US_CM;
            ecUnit.Add(ecUnitItem);

            ecUnitItem = new Common.DataItem();
            ecUnitItem.name = "ds/m";
            ecUnitItem.value = ECUNIT_DS_M;
            ecUnit.Add(ecUnitItem);

            ecUnitItem = new Common.DataItem();
            ecUnitItem.name = "ms/cm";
            ecUnitItem.value = ECUNIT_MS_CM;
            ecUnit.Add(ecUnitItem);


            Com.DrasaRen.SensorOneSet.Common.DataItem epCalibMethodItem;

            epCalibMethodItem = new Common.DataItem();
            epCalibMethodItem.name = "出厂设置";
            epCalibMethodItem.value = CONST_EPSILONCALCMETHOD_DEF;
            epCalibMethod.Add(epCalibMethodItem);

            epCalibMethodItem = new Common.DataItem();
            epCalibMethodItem.name = "自定义";
            epCalibMethodItem.value = CONST_EPSILONCALCMETHOD_UDF;
            epCalibMethod.Add(epCalibMethodItem);


            // Codes 1 and 2 land at positions 0 and 1, one below each code.
            Com.DrasaRen.SensorOneSet.Common.DataItem moisUpperRangeItem;
            moisUpperRangeItem = new Common.DataItem();
            moisUpperRangeItem.name = "50%";
            moisUpperRangeItem.value = CONST_MOISUPPERRANGE_50;
            msUpperRange.Add(moisUpperRangeItem);

            moisUpperRangeItem = new Common.DataItem();
            moisUpperRangeItem.name = "100%";
            moisUpperRangeItem.value = CONST_MOISUPPERRANGE_100;
            msUpperRange.Add(moisUpperRangeItem);


            // One object per parameter is added to both lists, so the two lists share three
            // entries in all.
            Com.DrasaRen.SensorOneSet.Common.DataItem aqParamItem;
            aqParamItem = new Common.DataItem();
            aqParamItem.name = "温度";
            aqParamItem.value = CONST_AQPARAMTYPE_TEMP;
            aqParam0.Add(aqParamItem);
            aqParam1.Add(aqParamItem);

            aqParamItem = new Common.DataItem();
            aqParamItem.name = "水分";
            aqParamItem.value = CONST_AQPARAMTYPE_VWC;
            aqParam0.Add(aqParamItem);
            aqParam1.Add(aqParamItem);

            // Calibrated EC ends both lists at position 2 with code 2.
            aqParamItem = new Common.DataItem();
            aqParamItem.name = "电导";
            aqParamItem.value = CONST_AQPARAMTYPE_ECCALIBED;
            aqParam0.Add(aqParamItem);
            aqParam1.Add(aqParamItem);
        }
    }
}
