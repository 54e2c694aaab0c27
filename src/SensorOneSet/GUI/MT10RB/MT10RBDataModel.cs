/*
 * Defines the Modbus register addresses, option codes and range limits a configuration GUI uses
 * for a soil moisture/temperature sensor, plus static option lists that pair a display label with
 * the code written to the device. Every member is static, and the static constructor fills the
 * ArrayList fields once with DataItem entries in the order they appear in a selector. A setting
 * read at that moment chooses Chinese or English labels for some lists. The register constants
 * come in blocks: a *_NUM count followed by consecutive addresses, so one block read or write
 * starts at the first address and spans the count.
 */
using Com.DrasaRen.SensorOneSet.Common;
using System.Collections;

namespace Com.DrasaRen.SensorOneSet.GUI.MT10RB
{
    /// <summary>
    /// Every member is static, so the option lists and constants form one shared copy per process;
    /// instances of the class carry no state.
    /// </summary>
    public class MT10RBDataModel
    {

        /// <summary>
        /// Each list holds DataItem objects whose name is the label shown to the user and whose
        /// value is the device code; an entry's index is its position in the selector. The lists
        /// are public and mutable, so any caller that adds or removes entries changes them for
        /// every other user.
        /// </summary>
        public static ArrayList commBaudrate = new ArrayList();
        public static ArrayList commProtocol = new ArrayList();
        public static ArrayList commParity = new ArrayList();
        public static ArrayList commDatabits = new ArrayList();
        public static ArrayList commStopbits = new ArrayList();
        /// <summary>
        /// Gets five entries with SOILTYPE_* codes 0 to 4; only its labels depend on the language
        /// setting.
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
        /// aqParam0 and aqParam1 are filled with the same DataItem objects, so changing an entry
        /// through one list also changes it in the other.
        /// </summary>
        public static ArrayList aqParam0 = new ArrayList();
        public static ArrayList aqParam1 = new ArrayList();

        public static readonly ushort MODULEINFO_PRODUCT_SERIES = 0x0332;	/* 818- SN Series Soil sensor Platform */
        /// <summary>
        /// Only this member is const, so its value is compiled into any code that references it;
        /// the static readonly neighbours are read at run time, and most other members are plain
        /// static fields that can be reassigned.
        /// </summary>
        public const ushort MODULEINFO_PRODUCT_NUMBER = 0x000A;		        /* 10- MT10 Moisture temperature sensor */
        public static readonly ushort MODULEINFO_VERSION_HARDWARE = 0x0100;        		        /* v1.0 */
        public static readonly ushort MODULEINFO_VERSION_SOFTWARE = 0x0100;			        /* V1.0 */

        /// <summary>
        /// The baud codes run from 0 to 5 in the same order they are added to commBaudrate, so a
        /// selector index equals the code; for example, index 3 is "9600bps" with code 3.
        /// </summary>
        public static readonly ushort SERCOMM_BAUDRATE_1200 = 0x0000;
        public static readonly ushort SERCOMM_BAUDRATE_2400 = 0x0001;
        public static readonly ushort SERCOMM_BAUDRATE_4800 = 0x0002;
        public static readonly ushort SERCOMM_BAUDRATE_9600 = 0x0003;
        public static readonly ushort SERCOMM_BAUDRATE_19200 = 0x0004;
        public static readonly ushort SERCOMM_BAUDRATE_38400 = 0x0005;

        public static readonly ushort SERCOMM_PROTOCOL_MODRTU = 0x0000;
        public static readonly ushort SERCOMM_PROTOCOL_MODASC = 0x0001;

        public static readonly ushort SERCOMM_PARITY_NONE = 0x0000;
        public static readonly ushort SERCOMM_PARITY_EVEN = 0x0001;
        public static readonly ushort SERCOMM_PARITY_ODD = 0x0002;

        /// <summary>
        /// Data bits use code 0 for 7 bits and 1 for 8 bits, so the code is not the bit count
        /// itself.
        /// </summary>
        public static readonly ushort SERCOMM_DATABITS_7 = 0x0000;
        public static readonly ushort SERCOMM_DATABITS_8 = 0x0001;

        public static readonly ushort SERCOMM_STOPBITS_1 = 0x0000;
        public static readonly ushort SERCOMM_STOPBITS_2 = 0x0001;

        /**
         * D7-D0:0: Mineral soil
         1: Sand soil
         2: Clay soil
         3: Organic soil
         4: UDF0 soil（VWC manufactory compensats）
         */
        public static int SOILTYPE_MINERAL = 0x0000;
        /// <summary>
        /// SOILTYPE_UDF0 (4) appears only in this set; the CONST_SOILTYPE_* set further down
        /// repeats codes 0 to 3 without it.
        /// </summary>
        public static int SOILTYPE_SAND = 0x0001;
        public static int SOILTYPE_CLAY = 0x0002;
        public static int SOILTYPE_ORGANIC = 0x0003;
        public static int SOILTYPE_UDF0 = 0x0004;


        /// <summary>
        /// The codes cover five probe types, but sensorType receives only the first two (0 and 1),
        /// so selector indices 0 and 1 match codes 0 and 1.
        /// </summary>
        public static int CONST_SENSORTYPE_MS = 0x00;//Soil moisture
        public static int CONST_SENSORTYPE_MS_T = 0x01;// Soil moisture + temperature
        public static int CONST_SENSORTYPE_EC = 0x02;// EC
        public static int CONST_SENSORTYPE_EC_T = 0x03;// EC+temperature
        public static int CONST_SENSORTYPE_MSECT = 0x04;// Soil moisture + temperature + EC   

        /// <summary>
        /// Enabling is code 0 and disabling is code 1, the reverse of a usual true/false bit;
        /// ecTempCalib adds them in that order, so the index still equals the code.
        /// </summary>
        public static int CONST_ECTEMPCALIB_ENABLE = 0;// 启用温补
        public static int CONST_ECTEMPCALIB_DISABLE = 1;// 不启用温补

        public static int CONST_OUTPUTTYPE_U = 0x00;//Voltage output
        public static int CONST_OUTPUTTYPE_U_RS485 = 0x01;//Voltage output + RS485 communication
        public static int CONST_OUTPUTTYPE_I = 0x02;//Current output
        public static int CONST_OUTPUTTYPE_I_RS485 = 0x03;// Current output + RS485 communication
        public static int CONST_OUTPUTTYPE_RS485 = 0x04;// RS485 communication only

        /// <summary>
        /// These codes start at 1, not 0, so in msUpperRange the selector index is one lower than
        /// the code: index 0 is "50%" with code 1, and index 1 is "100%" with code 2.
        /// </summary>
        public static int CONST_MOISUPPERRANGE_50 = 0x01;
        public static int CONST_MOISUPPERRANGE_100 = 0x02;

        /// <summary>
        /// Codes 0 to 2 match the order of the ecUpperRange entries.
        /// </summary>
        public static int CONST_ECUPPERRANGE_5000 = 0;
        public static int CONST_ECUPPERRANGE_10000 = 1;
        public static int CONST_ECUPPERRANGE_20000 = 2;

        public static int CONST_VWCECCOMPENSATE_OFF = 0x00;
        public static int CONST_VWCECCOMPENSATE_ON = 0x01;

        
        public static int CONST_TEMPSENSORSEL_OUTTER = 0x00;
        public static int CONST_TEMPSENSORSEL_INNER = 0x01;

        
        /// <summary>
        /// Same numbers as SOILTYPE_MINERAL through SOILTYPE_ORGANIC; the soilType list is built
        /// from the SOILTYPE_* set.
        /// </summary>
        public static int CONST_SOILTYPE_MINERAL = 0;
        public static int CONST_SOILTYPE_SAND = 1;
        public static int CONST_SOILTYPE_CLAY = 2;
        public static int CONST_SOILTYPE_ORGANIC = 3;

        public static int CONST_TEMPUNIT_C = 0x00;
        public static int CONST_TEMPUNIT_F = 0x01;

        public static int CONST_ECMEASMETHOD_CONTINIOUS = 0x00;
        public static int CONST_ECMEASMETHOD_REQUEST = 0x01;

        /// <summary>
        /// In decimal the bounds are 0, 20 and 100 (0x14 = 20, 0x64 = 100).
        /// </summary>
        public static int CONST_ECTEMPCOFF_MIN = 0x00;
        public static int CONST_ECTEMPCOFF_DEFAULT = 0x14;
        public static int CONST_ECTEMPCOFF_MAX = 0x64;

        /// <summary>
        /// The minimum is written in decimal and the default and maximum in hex: 20, 50 (0x32) and
        /// 100 (0x64). The TDS limits below use the same three values.
        /// </summary>
        public static int CONST_SALTCOFF_MIN = 20;
        public static int CONST_SALTCOFF_DEFAULT = 0x32;
        public static int CONST_SALTCOFF_MAX = 0x64;

        public static int CONST_TDSCOFF_MIN = 20;
        public static int CONST_TDSCOFF_DEFAULT = 0x32;
        public static int CONST_TDSCOFF_MAX = 0x64;

        public static int CONST_AQPARAMTYPE_TEMP = 0x00;
        public static int CONST_AQPARAMTYPE_VWC = 0x01;
        public static int CONST_AQPARAMTYPE_ECCALIBED = 0x02;

        public static ushort DEBUGENABLE_PASSWORD1 = 0x079D;			// 1949
        public static ushort DEBUGENABLE_PASSWORD2 = 0x07A1;			// 1953

        /// <summary>
        /// Each pair sets a low/high raw AD window. The air window (2300 to 2500) lies entirely
        /// above the water window (1300 to 1500), so the two windows do not overlap.
        /// </summary>
        public static ushort FACTORY_AD_AIR_LOW = 0x08FC;	            // 2300
        public static ushort FACTORY_AD_AIR_HIGH = 0x09C4;	            // 2500
        public static ushort FACTORY_AD_WATER_LOW = 0x0514;	            // 1300
        public static ushort FACTORY_AD_WATER_HIGH = 0x05DC;	        // 1500

        /// <summary>
        /// DAC mode codes 0 to 2 select normal, minimum or maximum output.
        /// </summary>
        public static ushort CONST_DACMODE_NORMAL = 0x00;
        public static ushort CONST_DACMODE_MIN = 0x01;
        public static ushort CONST_DACMODE_MAX = 0x02;

        /// <summary>
        /// Codes 0 to 2 match the order of the ecUnit entries; the salt and TDS unit codes use the
        /// same 0 to 2 numbering.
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
        /// Six channels, matching MBR_MEASVALUE_CHN0 to CHN5 at consecutive addresses 0x0000 to
        /// 0x0005, so reading this count from CHN0 returns every measured value.
        /// </summary>
        public static ushort CHANNEL_TOTALNUM_SNRINPUT = 0x0006;

        /*--------------------------------------------------------------------------------
                                                               Modbus Register Address
        ----------------------------------------------------------------------------------*/

        /* Measure Value */
        public static ushort MBR_MEASVALUE_CHN0 = 0x0000;
        public static ushort MBR_MEASVALUE_CHN1 = 0x0001;
        public static ushort MBR_MEASVALUE_CHN2 = 0x0002;
        public static ushort MBR_MEASVALUE_CHN3 = 0x0003;
        public static ushort MBR_MEASVALUE_CHN4 = 0x0004;
        public static ushort MBR_MEASVALUE_CHN5 = 0x0005;

        
        //register address for Porbe defination
        public static ushort REG_SNRUSRCFG_NUM = 0x0001;

        /// <summary>
        /// Same address as MBR_SOILTYPE further down; either name reaches register 0x0020.
        /// </summary>
        public static ushort REG_SNRUSRCFG_SOILTYPE = 0x0020;

        /// <summary>
        /// A count of 2 from 0x002A covers both the AQ0 and AQ1 parameter-type registers.
        /// </summary>
        public static ushort REG_AQPARAMTYPE_NUM = 0x0002;
        public static ushort REG_SNRUSRCFG_AQ0PARAMTYPE = 0x002A;
        public static ushort REG_SNRUSRCFG_AQ1PARAMTYPE = 0x002B;

        /// <summary>
        /// Five segment registers at consecutive addresses 0x0060 to 0x0064.
        /// </summary>
        public static ushort MBR_VWCUDF_SEG_NUM = 0x0005;

        public static ushort MBR_VWCUDF_SEG0 = 0x0060;
        public static ushort MBR_VWCUDF_SEG1 = 0x0061;
        public static ushort MBR_VWCUDF_SEG2 = 0x0062;
        public static ushort MBR_VWCUDF_SEG3 = 0x0063;
        public static ushort MBR_VWCUDF_SEG4 = 0x0064;

        /// <summary>
        /// Sixteen coefficients, each spanning two registers, give 32 (0x20) registers: from COFF00
        /// at 0x0070, the block ends after COFF33, which occupies 0x008E and 0x008F.
        /// </summary>
        public static ushort MBR_VWCUDF_COFF_NUM = 0x0020;

        //register address for VWC Coefficient
        public static ushort MBR_VWCUDF_COFF00 = 0x0070;
        /// <summary>
        /// Addresses step by 2 because each coefficient takes two 16-bit registers; the second
        /// digit of the name advances within a row of four, and the first digit advances the row.
        /// </summary>
        public static ushort MBR_VWCUDF_COFF01 = 0x0072;
        public static ushort MBR_VWCUDF_COFF02 = 0x0074;
        public static ushort MBR_VWCUDF_COFF03 = 0x0076;

        public static ushort MBR_VWCUDF_COFF10 = 0x0078;
        public static ushort MBR_VWCUDF_COFF11 = 0x007A;
        public static ushort MBR_VWCUDF_COFF12 = 0x007C;
        public static ushort MBR_VWCUDF_COFF13 = 0x007E;

        public static ushort MBR_VWCUDF_COFF20 = 0x0080;
        public static ushort MBR_VWCUDF_COFF21 = 0x0082;
        public static ushort MBR_VWCUDF_COFF22 = 0x0084;
        public static ushort MBR_VWCUDF_COFF23 = 0x0086;

        public static ushort MBR_VWCUDF_COFF30 = 0x0088;
        public static ushort MBR_VWCUDF_COFF31 = 0x008A;
        public static ushort MBR_VWCUDF_COFF32 = 0x008C;
        public static ushort MBR_VWCUDF_COFF33 = 0x008E;

        /// <summary>
        /// Duplicates REG_SNRUSRCFG_SOILTYPE (0x0020).
        /// </summary>
        public static ushort MBR_SOILTYPE = 0x0020;

        //register address for Porbe configuration
        public static ushort REG_SNRUSRCFG_ECTEMPCALIB = 0x0030;

        /* Serial Communication Configuration */
        public static ushort MBR_USART_NUM = 0x0008;

        public static ushort MBR_USART_ADDRESS = 0x0200;
        public static ushort MBR_USART_BAUDRATE = 0x0201;
        public static ushort MBR_USART_PROTOCOL = 0x0202;
        public static ushort MBR_USART_PARITY = 0x0203;
        public static ushort MBR_USART_DATABITS = 0x0204;
        public static ushort MBR_USART_STOPBITS = 0x0205;
        public static ushort MBR_USART_RESPONSEDELAY = 0x0206;
        /// <summary>
        /// The last register of the eight-register serial block.
        /// </summary>
        public static ushort MBR_USART_ACTIVEOUTPUTINTERVAL = 0x0207;

        /* Module device name and version number */
        public static ushort MBR_DEVICE_NAMEVERSION_NUM = 0x0004;
        public static ushort MBR_DEVICE_MODULENAME1 = 0x0210;
        public static ushort MBR_DEVICE_MODULENAME2 = 0x0211;
        public static ushort MBR_DEVICE_VERSION1 = 0x0212;
        public static ushort MBR_DEVICE_VERSION2 = 0x0213;

        public static ushort MBR_ADDTCFG_NUM = 0x0001;
        /// <summary>
        /// Sits far from the 0x0200 serial block and is accessed as a single register
        /// (MBR_ADDTCFG_NUM = 1).
        /// </summary>
        public static ushort MBR_USART_SWITCHADDRESS = 0xEF00;

        /* Module production information */
        public static ushort MBR_D_MODINFO_NUM = 0x0004;
        public static ushort MBR_D_MODINFO_YYYY = 0xF000;
        public static ushort MBR_D_MODINFO_MMDD = 0xF001;
        public static ushort MBR_D_MODINFO_HHMM = 0xF002;
        public static ushort MBR_D_MODINFO_PRODUCTID = 0xF003;


        /* Measurement Mode */
        public static ushort MBR_D_MEASUREMODE = 0xF010;

        /// <summary>
        /// Holds the same address as MBR_SENSORDEF_OUTPUTTYPE (0xF011).
        /// </summary>
        public static ushort MBR_D_RESTART = 0xF011;

        /// <summary>
        /// Holds the same address as MBR_SENSORDEF_MSUPPERRANGE (0xF012).
        /// </summary>
        public static ushort MBR_D_SYSTEMOFFSET = 0xF012;

        /* Debug mode setting */
        public static ushort MBR_D_DEBUGENABLE_PASSWORD_NUM = 0x0002;
        public static ushort MBR_D_DEBUGENABLE_PASSWORD1 = 0xF005;
        public static ushort MBR_D_DEBUGENABLE_PASSWORD2 = 0xF006;

        /* Sensor Porbe Definition */
        public static ushort MBR_SENSORDEF_NUM = 0x0005;
        public static ushort MBR_SENSORDEF_SENSORTYPE = 0xF010;
        public static ushort MBR_SENSORDEF_OUTPUTTYPE = 0xF011;
        public static ushort MBR_SENSORDEF_MSUPPERRANGE = 0xF012;
        public static ushort MBR_SENSORDEF_ECUPPERRANGE = 0xF013;
        public static ushort MBR_SENSORDEF_VWCECCOMPENSATE = 0xF014;

        public static ushort MBR_SENSORDEF_TEMPSENSORSEL = 0xF015;

        /* Factory Measurement value */
        public static ushort MBR_FACTORYMEAS_NUM = 0x0002;
        public static ushort MBR_FACTORYMEAS_MSFACTORYRAWAD = 0xF020;
        public static ushort MBR_FACTORYMEAS_ECFACTORYRAWAD = 0xF021;

        /* Engineer calibration */
        public static ushort MBR_ENGCALIB_NUM = 0x0002;
        public static ushort MBR_ENGCALIB_AIR = 0xF100;
        public static ushort MBR_ENGCALIB_WATER = 0xF101;

        //Add Engineering Calibration Config
        public static ushort REG_ECCALIB_ECNUM = 0x0002;
        public static ushort REG_ECCALIB_EC0 = 0xF110;
        public static ushort REG_ECCALIB_EC20000 = 0xF111;

        //Add temperature calibration config
        public static ushort REG_ENGCALIB_TEMPNUM = 0x0001;
        /// <summary>
        /// The single temperature calibration register, 0xF120.
        /// </summary>
        public static ushort REG_ENGCALIB_TEMP = 0xF120;

        /* DAC output mode setting */
        public static ushort MBR_DACMODE_NUM = 0x0001;
        /// <summary>
        /// The mode register at 0xF02F sits directly before the DAC calibration block that starts
        /// at 0xF030.
        /// </summary>
        public static ushort MBR_DACMODE = 0xF02F;

        /* Engineer DAC calibration */
        public static ushort MBR_DACCALIBIDX_NUM = 0x0008;
        public static ushort MBR_DACCALIBIDX_VLOT = 0xF030;
        public static ushort MBR_DACCALIBIDX_VHIT = 0xF031;

        public static ushort MBR_DACCALIBIDX_VLOM = 0xF032;
        public static ushort MBR_DACCALIBIDX_VHIM = 0xF033;

        public static ushort MBR_DACCALIBIDX_ILOT = 0xF034;
        public static ushort MBR_DACCALIBIDX_IHIT = 0xF035;

        public static ushort MBR_DACCALIBIDX_ILOM = 0xF036;
        public static ushort MBR_DACCALIBIDX_IHIM = 0xF037;

        /// <summary>
        /// Runs once, before the first use of any static member. If it throws, the type fails to
        /// initialize and every later access to the class fails as well.
        /// </summary>
        static MT10RBDataModel(){
            
            //communication related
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
			commBaudrate.Add(item);

            // Two protocol entries whose codes 0 and 1 match their list positions.
            item = new DataItem();
            item.name = "Modbus-RTU";
            item.value = SERCOMM_PROTOCOL_MODRTU;
            commProtocol.Add(item);
            item = new DataItem();
            item.name = "Modbus-ASCII";
            item.value = SERCOMM_PROTOCOL_MODASC;
            commProtocol.Add(item);

            // The language is read only here, so changing LANGUAGE_IDX later does not relabel
            // these lists while the process runs. Index 0 selects Chinese labels, and any other
            // value selects English.
            int language = Properties.Settings.Default.LANGUAGE_IDX;
            if(language == 0){

                // The parity labels mean none, even and odd; codes 0 to 2 match the list order in
                // both languages.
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
            }
            else{
                item = new DataItem();
                item.name = "NONE";
                item.value = SERCOMM_PARITY_NONE;
                commParity.Add(item);
                item = new DataItem();
                item.name = "EVEN";
                item.value = SERCOMM_PARITY_EVEN;
                commParity.Add(item);
                item = new DataItem();
                item.name = "ODD";
                item.value = SERCOMM_PARITY_ODD;
                commParity.Add(item);
            }

            // A second check of the same language value chooses the data-bit, stop-bit and
            // soil-type labels.
            if (language == 0)
            {
                // commDatabits gets a single entry, 8 bits with code 1, so index 0 maps to code 1.
                item = new DataItem();
                item.name = "8位";
                item.value = SERCOMM_DATABITS_8;
                commDatabits.Add(item);

                // Stop-bit codes 0 and 1 match their indices.
                item = new DataItem();
                item.name = "1位";
                item.value = SERCOMM_STOPBITS_1;
                commStopbits.Add(item);
                item = new DataItem();
                item.name = "2位";
                item.value = SERCOMM_STOPBITS_2;
                commStopbits.Add(item);

                // The Chinese labels carry the English soil name in brackets. The fifth entry,
                // user defined, has code 4 (SOILTYPE_UDF0).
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
                item.name = "用户自定义(UDF)";
                item.value = SOILTYPE_UDF0;
                soilType.Add(item); 
            }
            else
            {
                // The English branch adds the same codes in the same order, so a selector index
                // means the same thing in either language.
                item = new DataItem();
                item.name = "8 Bit";
                item.value = SERCOMM_DATABITS_8;
                commDatabits.Add(item);

                item = new DataItem();
                item.name = "1 Bit";
                item.value = SERCOMM_STOPBITS_1;
                commStopbits.Add(item);
                item = new DataItem();
                item.name = "2 Bit";
                item.value = SERCOMM_STOPBITS_2;
                commStopbits.Add(item);

                item = new DataItem();
                item.name = "MINERAL";
                item.value = SOILTYPE_MINERAL;
                soilType.Add(item);
                item = new DataItem();
                item.name = "SAND";
                item.value = SOILTYPE_SAND;
                soilType.Add(item);
                item = new DataItem();
                item.name = "CLAY";
                item.value = SOILTYPE_CLAY;
                soilType.Add(item);
                item = new DataItem();
                item.name = "ORGANIC";
                item.value = SOILTYPE_ORGANIC;
                soilType.Add(item);
                item = new DataItem();
                item.name = "User Define Soil";
                item.value = SOILTYPE_UDF0;
                soilType.Add(item);
            }

            //parameter config
            item = new DataItem();
            // The two labels mean moisture, and moisture/temperature.
            item.name = "水分";
            item.value = CONST_SENSORTYPE_MS;
            sensorType.Add(item);            
            item = new DataItem();
            item.name = "水分/温度";
            item.value = CONST_SENSORTYPE_MS_T;
            sensorType.Add(item);

            // Five output types (voltage, voltage+RS485, current, current+RS485, RS485) with codes
            // 0 to 4 in list order.
            item = new DataItem();
            item.name = "电压";
            item.value = CONST_OUTPUTTYPE_U;
            outputType.Add(item);            
            item = new DataItem();
            item.name = "电压+RS485";
            item.value = CONST_OUTPUTTYPE_U_RS485;
            outputType.Add(item);
            item = new DataItem();
            item.name = "电流";
            item.value = CONST_OUTPUTTYPE_I;
            outputType.Add(item);
            item = new DataItem();
            item.name = "电流+RS485";
            item.value = CONST_OUTPUTTYPE_I_RS485;
            outputType.Add(item);
            item = new DataItem();
            item.name = "RS485";
            item.value = CONST_OUTPUTTYPE_RS485;
            outputType.Add(item);
            
            // Index equals code: 0 is 5000, 1 is 10000 and 2 is 20000 us/cm.
            item = new DataItem();
            item.name = "5000us/cm";
            item.value = CONST_ECUPPERRANGE_5000;
            ecUpperRange.Add(item);
            item = new DataItem();
            item.name = "10000us/cm";
            item.value = CONST_ECUPPERRANGE_10000;
            ecUpperRange.Add(item);
            item = new DataItem();
            item.name = "20000us/cm";
            item.value = CONST_ECUPPERRANGE_20000;
            ecUpperRange.Add(item);

            // The labels turn moisture EC compensation off (code 0) or on (code 1).
            item = new DataItem();
            item.name = "关闭水分电导率补偿";
            item.value = CONST_VWCECCOMPENSATE_OFF;
            ecVwcEcCompensate.Add(item);
            item = new DataItem();
            item.name = "打开水分电导率补偿";
            item.value = CONST_VWCECCOMPENSATE_ON;
            ecVwcEcCompensate.Add(item);            

            // Code 0 is labelled external plus internal temperature, and code 1 internal
            // temperature only.
            item = new DataItem();
            item.name = "外部+内部温度";
            item.value = CONST_TEMPSENSORSEL_OUTTER;
            tempSensorSel.Add(item);
            item = new DataItem();
            item.name = "内部温度";
            item.value = CONST_TEMPSENSORSEL_INNER;
            tempSensorSel.Add(item);

            // The labels enable (code 0) and disable (code 1) temperature compensation.
            item = new DataItem();
            item.name = "开启温补";
            item.value = CONST_ECTEMPCALIB_ENABLE;
            ecTempCalib.Add(item);
            item = new DataItem();
            item.name = "关闭温补";
            item.value = CONST_ECTEMPCALIB_DISABLE;
            ecTempCalib.Add(item);            

            // Three EC unit entries in code order: us/cm, ds/m and ms/cm.
            item = new DataItem();
            item.name = "us/cm";
            item.value = ECUNIT_US_CM;
            ecUnit.Add(item);                  
            item = new DataItem();
            item.name = "ds/m";
            item.value = ECUNIT_DS_M;
            ecUnit.Add(item);
            item = new DataItem();
            item.name = "ms/cm";
            item.value = ECUNIT_MS_CM;
            ecUnit.Add(item);

            item = new DataItem();
            item.name = "50%";
            item.value = CONST_MOISUPPERRANGE_50;
            msUpperRange.Add(item);
            item = new DataItem();
            item.name = "100%";
            item.value = CONST_MOISUPPERRANGE_100;
            msUpperRange.Add(item);

            // The labels mean temperature (code 0) and moisture (code 1);
            // CONST_AQPARAMTYPE_ECCALIBED (2) gets no entry.
            item = new DataItem();
            item.name = "温度";
            item.value = CONST_AQPARAMTYPE_TEMP;
            aqParam0.Add(item);
            // The same DataItem reference goes into both lists, so each list shows identical
            // entries in identical order.
            aqParam1.Add(item);
            item = new DataItem();
            item.name = "水分";
            item.value = CONST_AQPARAMTYPE_VWC;
            aqParam0.Add(item);
            aqParam1.Add(item);


        }

    }       

}
