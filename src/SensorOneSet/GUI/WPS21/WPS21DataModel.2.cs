/*
 * Holds the fixed data behind the WPS21 screens: setting codes, device register addresses with
 * their block counts, and option lists that pair a display label with a device code. Every option
 * list is a public static ArrayList filled once by the static constructor. The runtime runs that
 * constructor before the class is first used, so readers always see the lists already populated.
 * Several lists take their labels from the language index read at that moment; the others get one
 * label set in every language. Each entry's value, not its list position, carries the code,
 * because some lists start above 0, skip codes or are not in code order.
 */
using Com.DrasaRen.SensorOneSet.Common;
using System.Collections;
using Com.DrasaRen.SensorOneSet.Properties;

namespace Com.DrasaRen.SensorOneSet.GUI.WPS21
{
    /// <summary>
    /// Every member is static, so one copy of each list and constant serves the whole process and
    /// no instance is ever needed.
    /// </summary>
    public class WPS21DataModel
    {
        /**
         * Product Series: Integer
         */
        public static readonly ushort MODULEINFO_PRODUCT_SERIES = 896;

        /**
         * Product Number: Integer
         * 21-WPS21;
         */
        public const ushort MODULEINFO_PRODUCT_NUMBER = 21;

        /**
         * Hardware Version: Integer
         * for example: result = 256, mean V1.0;
         */
        public static readonly ushort MODULEINFO_VERSION_HARDWARE = 256;           /* Hardware version */

        /**
         * Software Version: Integer
         * for example: result = 256, mean V1.0;
         */
        public static readonly ushort MODULEINFO_VERSION_SOFTWARE = 256;           /* Software version */
        
        /* Baudrate Speed Set */
        public static ArrayList commBaudrate = new ArrayList(); 

        /* Communication Protocol Set*/
        public static ArrayList commProtocol = new ArrayList();    
             
        /* Communication Check Style */
        public static ArrayList commParity = new ArrayList();        

        /* Communication Data Bits */
        public static ArrayList commDatabits = new ArrayList();     

        /* Communication Stop Bits */
        public static ArrayList commStopbits = new ArrayList();

        /// <summary>
        /// Filled with CONST_WPTYPE codes (default or user-defined), not the CONST_SOILTYPE codes;
        /// index 0 holds code 0 and index 1 holds code 1.
        /// </summary>
        public static ArrayList soilType = new ArrayList();

        /// <summary>
        /// Two entries, Celsius at code 0 and Fahrenheit at code 1, with labels chosen by language.
        /// </summary>
        public static ArrayList tempUnit = new ArrayList();

        /// <summary>
        /// Continuous measurement is code 0 and measure-on-request is code 1, with labels chosen by
        /// language.
        /// </summary>
        public static ArrayList ecMeasMethod = new ArrayList();

        /// <summary>
        /// In this list code 0 means the compensation is on and 1 means off, the reverse of
        /// ecVwcEcCompensate, where 0 is off.
        /// </summary>
        public static ArrayList ecTempCalib = new ArrayList();

        /// <summary>
        /// Three entries with codes 0, 1 and 2 in order, and the same labels in every language.
        /// </summary>
        public static ArrayList ecUnit = new ArrayList();

        /// <summary>
        /// Holds a single entry whose code is 4, so position 0 carries value 4 and a position can't
        /// stand in for the code.
        /// </summary>
        public static ArrayList sensorType = new ArrayList();

        /// <summary>
        /// Five entries whose positions 0 through 4 match their codes 0 through 4.
        /// </summary>
        public static ArrayList outputType = new ArrayList();

        /// <summary>
        /// The codes start at 1, so each position is one below its code; for example "100%" sits at
        /// index 1 and carries code 2.
        /// </summary>
        public static ArrayList msUpperRange = new ArrayList();

        /// <summary>
        /// Entries are in code order, not range order: 5000, 10000 and 20000 take codes 0 to 2, and
        /// 2000 comes last with code 3.
        /// </summary>
        public static ArrayList ecUpperRange = new ArrayList();

        /// <summary>
        /// Off is code 0 and on is code 1, and the labels are the same in every language.
        /// </summary>
        public static ArrayList ecVwcEcCompensate = new ArrayList();

        /// <summary>
        /// The external-plus-internal choice is code 0 and internal only is code 1.
        /// </summary>
        public static ArrayList tempSensorSel = new ArrayList();

        /// <summary>
        /// aqParam0 and aqParam1 get the same three items in the same order, codes 0 to 2, so both
        /// selectors offer identical choices.
        /// </summary>
        public static ArrayList aqParam0 = new ArrayList();

        public static ArrayList aqParam1 = new ArrayList();


        /* Baudrate Speed Set */
        public static readonly ushort SERCOMM_BAUDRATE_1200 = 0;
        /// <summary>
        /// Baud codes rise by one per speed and match positions in commBaudrate; for example, 9600
        /// bps is code 3 and the fourth entry.
        /// </summary>
        public static readonly ushort SERCOMM_BAUDRATE_2400 = 1;
        public static readonly ushort SERCOMM_BAUDRATE_4800 = 2;
        public static readonly ushort SERCOMM_BAUDRATE_9600 = 3;
        public static readonly ushort SERCOMM_BAUDRATE_19200 = 4;
        public static readonly ushort SERCOMM_BAUDRATE_38400 = 5;
        
        /* Communication Protocol Set*/
        public static readonly ushort SERCOMM_PROTOCOL_MODRTU = 0;
        /// <summary>
        /// Modbus RTU is code 0 and Modbus ASCII is code 1, in that order in commProtocol.
        /// </summary>
        public static readonly ushort SERCOMM_PROTOCOL_MODASC = 1;
        
        /* Communication Check Style */
        public static readonly ushort SERCOMM_PARITY_NONE = 0;
        /// <summary>
        /// None, even and odd take codes 0, 1 and 2, and commParity lists them in that order in
        /// both languages.
        /// </summary>
        public static readonly ushort SERCOMM_PARITY_EVEN = 1;
        public static readonly ushort SERCOMM_PARITY_ODD = 2;

        /* Communication Data Bits */
        public static readonly ushort SERCOMM_DATABITS_7 = 0;
        /// <summary>
        /// Only code 1 (8 bits) is placed in commDatabits, so its one entry sits at index 0 with
        /// value 1; code 0 is defined but never listed.
        /// </summary>
        public static readonly ushort SERCOMM_DATABITS_8 = 1;
        
        /* Communication Stop Bits */
        public static readonly ushort SERCOMM_STOPBITS_1 = 0;
        /// <summary>
        /// One stop bit is code 0 and two stop bits is code 1, matching their order in
        /// commStopbits.
        /// </summary>
        public static readonly ushort SERCOMM_STOPBITS_2 = 1;
        
        /// <summary>
        /// These two codes, not the CONST_SOILTYPE values, are what the soilType list carries.
        /// </summary>
        public static int CONST_WPTYPE_DEFAULT = 0;
        public static int CONST_WPTYPE_UDF = 1;
        /// <summary>
        /// Sensor type codes run from 0 to 4, but only code 4 appears in sensorType.
        /// </summary>
        public static int CONST_SENSORTYPE_MS = 0;
        public static int CONST_SENSORTYPE_MS_T = 1;
        public static int CONST_SENSORTYPE_EC = 2;
        public static int CONST_SENSORTYPE_EC_T = 3;
        public static int CONST_SENSORTYPE_MSECT = 4;
        /// <summary>
        /// Enable is 0 and disable is 1, the opposite sense to the VWC/EC compensation switch
        /// further down.
        /// </summary>
        public static int CONST_ECTEMPCALIB_ENABLE = 0;
        public static int CONST_ECTEMPCALIB_DISABLE = 1;
        /// <summary>
        /// Output codes 0 to 4 appear in outputType in this same order.
        /// </summary>
        public static int CONST_OUTPUTTYPE_U = 0;
        public static int CONST_OUTPUTTYPE_U_RS485 = 1;
        public static int CONST_OUTPUTTYPE_I = 2;
        public static int CONST_OUTPUTTYPE_I_RS485 = 3;
        public static int CONST_OUTPUTTYPE_RS485 = 4;
        /// <summary>
        /// The moisture range codes begin at 1, not 0.
        /// </summary>
        public static int CONST_MOISUPPERRANGE_50 = 1;
        public static int CONST_MOISUPPERRANGE_100 = 2;
        /// <summary>
        /// Codes follow definition order, so the smallest range, 2000, has the largest code, 3.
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
        /// No option list in this class uses these soil codes.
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
        /// The default of 20 lies inside the inclusive-looking 0 to 100 bounds that follow it.
        /// </summary>
        public static int CONST_ECTEMPCOFF_MIN = 0;
        public static int CONST_ECTEMPCOFF_DEFAULT = 20;
        public static int CONST_ECTEMPCOFF_MAX = 100;
        /// <summary>
        /// The salt and TDS coefficients share the same bounds, 20 to 100, and the same default,
        /// 50.
        /// </summary>
        public static int CONST_SALTCOFF_MIN = 20;
        public static int CONST_SALTCOFF_DEFAULT = 50;
        public static int CONST_SALTCOFF_MAX = 100;
        public static int CONST_TDSCOFF_MIN = 20;
        public static int CONST_TDSCOFF_DEFAULT = 50;
        public static int CONST_TDSCOFF_MAX = 100;
        /// <summary>
        /// These codes are the values of the three entries in both aqParam lists.
        /// </summary>
        public static int CONST_AQPARAMTYPE_TEMP = 0;
        public static int CONST_AQPARAMTYPE_VWC = 1;
        public static int CONST_AQPARAMTYPE_ECCALIBED = 2;

        public static ushort DEBUGENABLE_PASSWORD1 = 1949;
        public static ushort DEBUGENABLE_PASSWORD2 = 1953;
        /// <summary>
        /// Low/high windows for raw readings: water spans 1300 to 1500 and air spans 2300 to 2500,
        /// leaving an 800-count gap. Both windows fall inside the 0~4096 raw AD range given for
        /// REG_MEAS_WPRAWAD.
        /// </summary>
        public static ushort FACTORY_AD_AIR_LOW = 2300;
        public static ushort FACTORY_AD_AIR_HIGH = 2500;
        public static ushort FACTORY_AD_WATER_LOW = 1300;
        public static ushort FACTORY_AD_WATER_HIGH = 1500;
        /// <summary>
        /// DAC mode codes are ushort, unlike the int setting codes above, and run from 0 to 2.
        /// </summary>
        public static ushort CONST_DACMODE_NORMAL = 0;
        public static ushort CONST_DACMODE_MIN = 1;
        public static ushort CONST_DACMODE_MAX = 2;



        /// <summary>
        /// EC, salt and TDS unit codes each reuse the values 0 to 2, so a code means something only
        /// next to its own register; only the EC units get an option list here.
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
        /// The count of 10 covers the contiguous addresses 0 through 9, starting at the temperature
        /// register.
        /// </summary>
        public static ushort REG_MEAS_NUM = 10;   /* number of measurement registers*/
        public static ushort REG_MEAS_TEMP = 0;   /* 0	Temperature Register*/
        public static ushort REG_MEAS_WPHI = 1;   /* 1	WFV Percent +>2003 Register*/
        public static ushort REG_MEAS_WPLO = 2;   /* 2	WFV Percent -<2003 Register*/
        public static ushort REG_MEAS_EC = 3;   /* 3	EC Conductivity Register*/
        public static ushort REG_MEAS_WPRAWAD = 4;   /* 4	WFV Percent RawAD 0~4096 Register*/
        public static ushort REG_MEAS_RESERVED0 = 5;   /* 5	reserved Register*/
        public static ushort REG_MEAS_RESERVED1 = 6;   /* 6	reserved Register*/
        public static ushort REG_MEAS_RESERVED2 = 7;   /* 7	reserved Register*/
        public static ushort REG_MEAS_RESERVED3 = 8;   /* 8	reserved Register*/
        public static ushort REG_MEAS_RESERVED4 = 9;   /* 9	reserved Register*/
                                     
        /// <summary>
        /// The count of 6 covers addresses 32 through 37, from soil type to EC measure method.
        /// </summary>
        public static ushort REG_SNRUSRCFG_NUM = 6;   /*  user customize*/
        public static ushort REG_SNRUSRCFG_SOILTYPE = 32;   /* choose wp type */
        public static ushort REG_SNRUSRCFG_TEMPUNIT = 33;   /* temperature unit */
        public static ushort REG_SNRUSRCFG_ECTEMPCOFF = 34;   /* compensate rate of ec temperature*/
        public static ushort REG_SNRUSRCFG_SALTCOFF = 35;   /* compensate rate of salt*/
        public static ushort REG_SNRUSRCFG_TDSCOFF = 36;   /* compensate rate of tds*/
        public static ushort REG_SNRUSRCFG_ECMEASMETHOD = 37;   /* wpec  select mode of measure */
                                                                 
        /// <summary>
        /// The count of 2 covers addresses 42 and 43.
        /// </summary>
        public static ushort REG_AQPARAMTYPE_NUM = 2;   /*  measure mode*/
        public static ushort REG_SNRUSRCFG_AQ0PARAMTYPE = 42;   /* value in array register 0***/
        public static ushort REG_SNRUSRCFG_AQ1PARAMTYPE = 43;   /* value in array register 1***/
                                                                 
        /// <summary>
        /// The count of 5 covers addresses 96 through 100, one register per segment.
        /// </summary>
        public static ushort MBR_VWCUDF_SEG_NUM = 5;   /* number*/
        public static ushort MBR_VWCUDF_SEG0 = 96;   /* Vwc tweak value,idx is 0*/
        public static ushort MBR_VWCUDF_SEG1 = 97;   /* Vwc tweak value,idx is 1*/
        public static ushort MBR_VWCUDF_SEG2 = 98;   /* Vwc tweak value,idx is 2*/
        public static ushort MBR_VWCUDF_SEG3 = 99;   /* Vwc tweak value,idx is 3*/
        public static ushort MBR_VWCUDF_SEG4 = 100;   /* Vwc tweak value,idx is 4*/

        /// <summary>
        /// The 16 coefficient addresses are spaced two apart, from 112 to 142. The last ends at
        /// 143, so the block spans 112 + 32 − 1, which matches the count of 32.
        /// </summary>
        public static ushort MBR_VWCUDF_COFF_NUM = 32;   /* numbers of coeffects*/
        public static ushort MBR_VWCUDF_COFF00 = 112;   /* coff_a0*/
        public static ushort MBR_VWCUDF_COFF01 = 114;   /* coff_a1*/
        public static ushort MBR_VWCUDF_COFF02 = 116;   /* coff_a2*/
        public static ushort MBR_VWCUDF_COFF03 = 118;   /* coff_a3*/
        public static ushort MBR_VWCUDF_COFF10 = 120;
        public static ushort MBR_VWCUDF_COFF11 = 122;
        public static ushort MBR_VWCUDF_COFF12 = 124;
        public static ushort MBR_VWCUDF_COFF13 = 126;
        public static ushort MBR_VWCUDF_COFF20 = 128;
        public static ushort MBR_VWCUDF_COFF21 = 130;
        public static ushort MBR_VWCUDF_COFF22 = 132;
        public static ushort MBR_VWCUDF_COFF23 = 134;
        public static ushort MBR_VWCUDF_COFF30 = 136;
        public static ushort MBR_VWCUDF_COFF31 = 138;
        public static ushort MBR_VWCUDF_COFF32 = 140;
        public static ushort MBR_VWCUDF_COFF33 = 142;

        /// <summary>
        /// This has the same address, 32, as REG_SNRUSRCFG_SOILTYPE, so both names reach one
        /// register.
        /// </summary>
        public static ushort MBR_SOILTYPE = 32;   /* soil type select*/
        /// <summary>
        /// Address 48 lies outside the 32–37 user block, so a read sized by REG_SNRUSRCFG_NUM
        /// doesn't include it.
        /// </summary>
        public static ushort REG_SNRUSRCFG_ECTEMPCALIB = 48;   /* ec Temperature calibration switch*/
        
        /* FUNCONFIG*/
        public static ushort MBR_USART_NUM = 8;
        /// <summary>
        /// The count MBR_USART_NUM of 8 covers addresses 512 through 519, from device address to
        /// output interval.
        /// </summary>
        public static ushort MBR_USART_ADDRESS = 512;   /* USART address*/
        public static ushort MBR_USART_BAUDRATE = 513;   /* USART baudrate*/
        public static ushort MBR_USART_PROTOCOL = 514;   /* communication protocol*/
        public static ushort MBR_USART_PARITY = 515;   /* communication parity*/
        public static ushort MBR_USART_DATABITS = 516;   /* communication data bits*/
        public static ushort MBR_USART_STOPBITS = 517;   /* communication stop bits*/
        public static ushort MBR_USART_RESPONSEDELAY = 518;   /* delay*/
        public static ushort MBR_USART_ACTIVEOUTPUTINTERVAL = 519;   /* time interval  of output*/

        /// <summary>
        /// The count of 4 covers 528 through 531: two name registers, then the high and low version
        /// parts.
        /// </summary>
        public static ushort MBR_DEVICE_NAMEVERSION_NUM = 4;   /*module name & version*/
        public static ushort MBR_DEVICE_MODULENAME1 = 528;
        public static ushort MBR_DEVICE_MODULENAME2 = 529;
        public static ushort MBR_DEVICE_VERSION1 = 530;   /* High part version number*/
        public static ushort MBR_DEVICE_VERSION2 = 531;   /* Low  part version number*/
                                                           
        public static ushort MBR_ADDTCFG_NUM = 1;
        /// <summary>
        /// This lone address is the single register counted by MBR_ADDTCFG_NUM.
        /// </summary>
        public static ushort MBR_USART_SWITCHADDRESS = 61184;   /* switch address*/
                                                       
        /* Device Configuration*/
        public static ushort MBR_D_MODINFO_NUM = 4;   /* Device ModuleInfo segment number*/
        /// <summary>
        /// The count of 4 covers 61440 through 61443.
        /// </summary>
        public static ushort MBR_D_MODINFO_YYYY = 61440;
        public static ushort MBR_D_MODINFO_MMDD = 61441;
        public static ushort MBR_D_MODINFO_HHMM = 61442;
        public static ushort MBR_D_MODINFO_PRODUCTID = 61443;
                                                         
        /// <summary>
        /// These three use the values 61456 to 61458, the same as the first three SENSORDEF
        /// addresses, so they name the same registers.
        /// </summary>
        public static ushort MBR_D_MEASUREMODE = 61456;   /*  measurement mode*/
        public static ushort MBR_D_RESTART = 61457;   /* Restart module*/
        public static ushort MBR_D_SYSTEMOFFSET = 61458;   /* system delay*/

        /// <summary>
        /// The two password addresses, 61445 and 61446, sit between the module-info block and
        /// 61456.
        /// </summary>
        public static ushort MBR_D_DEBUGENABLE_PASSWORD_NUM = 2;   /*  debug password need two segment*/
        public static ushort MBR_D_DEBUGENABLE_PASSWORD1 = 61445;
        public static ushort MBR_D_DEBUGENABLE_PASSWORD2 = 61446;

        /* SENSORDEF*/
        public static ushort MBR_SENSORDEF_NUM = 5;   /*  measure type*/
        /// <summary>
        /// The sensor definition addresses run one apart from 61456 to 61461.
        /// </summary>
        public static ushort MBR_SENSORDEF_SENSORTYPE = 61456;   /* sensor type*/
        public static ushort MBR_SENSORDEF_OUTPUTTYPE = 61457;   /* output type*/
        public static ushort MBR_SENSORDEF_MSUPPERRANGE = 61458;   /* upper range of water content*/
        public static ushort MBR_SENSORDEF_ECUPPERRANGE = 61459;   /* upper range of ec*/
        public static ushort MBR_SENSORDEF_VWCECCOMPENSATE = 61460;   /* compensate when ec present*/
        public static ushort MBR_SENSORDEF_TEMPSENSORSEL = 61461;   /* option temp collect way*/

        /* FactoryMeas*/
        public static ushort MBR_FACTORYMEAS_NUM = 2;
        /// <summary>
        /// Two consecutive raw-reading registers, 61472 and 61473, matching MBR_FACTORYMEAS_NUM.
        /// </summary>
        public static ushort MBR_FACTORYMEAS_MSFACTORYRAWAD = 61472;
        public static ushort MBR_FACTORYMEAS_ECFACTORYRAWAD = 61473;

        /* Engneering Calibration*/
        public static ushort MBR_ENGCALIB_NUM = 2;
        /// <summary>
        /// The air and water calibration points are adjacent, at 61696 and 61697, matching the
        /// count of 2.
        /// </summary>
        public static ushort MBR_ENGCALIB_AIR = 61696;
        public static ushort MBR_ENGCALIB_WATER = 61697;

        /// <summary>
        /// The two EC calibration values sit at 61712 and 61713.
        /// </summary>
        public static ushort REG_ECCALIB_ECNUM = 2;   /* Calibration segment*/
        public static ushort REG_ECCALIB_EC0 = 61712;   /*fEcCalOffEcmUs*/
        public static ushort REG_ECCALIB_EC20000 = 61713;   /*fEcCalKEc20ms*/

        public static ushort REG_ENGCALIB_TEMPNUM = 1;   /*  reference temperature*/
        /// <summary>
        /// The single reference-temperature register counted by REG_ENGCALIB_TEMPNUM.
        /// </summary>
        public static ushort REG_ENGCALIB_TEMP = 61728;   /* integer*/

        public static ushort MBR_DACMODE_NUM = 1;   /*  debug dac*/
        /// <summary>
        /// The mode register sits directly before the DAC calibration block, which runs from 61488
        /// through 61495 for its count of 8.
        /// </summary>
        public static ushort MBR_DACMODE = 61487;   /* dacmode select*/

        public static ushort MBR_DACCALIBIDX_NUM = 8;   /*  debug dac calibrate*/
        public static ushort MBR_DACCALIBIDX_VLOT = 61488;   /* V low to modbus*/
        public static ushort MBR_DACCALIBIDX_VHIT = 61489;   /* V high to modbus*/
        public static ushort MBR_DACCALIBIDX_VLOM = 61490;   /* V low from modbus*/
        public static ushort MBR_DACCALIBIDX_VHIM = 61491;   /* V high from modbus*/
        public static ushort MBR_DACCALIBIDX_ILOT = 61492;   /* I low to modbus*/
        public static ushort MBR_DACCALIBIDX_IHIT = 61493;   /* I high to modbus*/
        public static ushort MBR_DACCALIBIDX_ILOM = 61494;   /* I low from modbus*/
        public static ushort MBR_DACCALIBIDX_IHIM = 61495;   /* I high from modbus*/

        /// <summary>
        /// Builds every option list once. Because the language index is read only here, a later
        /// change to the setting isn't reflected in the lists while the process keeps running.
        /// </summary>
        static WPS21DataModel()
        {
            // A new DataItem is created before every Add, so each entry is its own item; the aq
            // lists are the only place where one item goes into two lists.
            DataItem item = new DataItem();
            // Baud labels are the same in every language, and positions 0 to 5 equal codes 0 to 5.
            item.name = "1200bps"; item.value = SERCOMM_BAUDRATE_1200;
            commBaudrate.Add(item);
            item = new DataItem();
            item.name = "2400bps"; item.value = SERCOMM_BAUDRATE_2400;
            commBaudrate.Add(item);
            item = new DataItem();
            item.name = "4800bps"; item.value = SERCOMM_BAUDRATE_4800;
            commBaudrate.Add(item);
            item = new DataItem();
            item.name = "9600bps"; item.value = SERCOMM_BAUDRATE_9600;
            commBaudrate.Add(item);
            item = new DataItem();
            item.name = "19200bps"; item.value = SERCOMM_BAUDRATE_19200;
            commBaudrate.Add(item);
            item = new DataItem();
            item.name = "38400bps"; item.value = SERCOMM_BAUDRATE_38400;
            commBaudrate.Add(item);

            // Protocol entries are language independent and in code order.
            item = new DataItem();
            item.name = "Modbus-RTU"; item.value = SERCOMM_PROTOCOL_MODRTU;
            commProtocol.Add(item);
            item = new DataItem();
            item.name = "Modbus-ASCII"; item.value = SERCOMM_PROTOCOL_MODASC;
            commProtocol.Add(item);

            // Index 0 selects the first label set; any other value, such as 1 or 2, falls to the
            // else branches and gets the second set.
            int idx = Settings.Default.LANGUAGE_IDX;

            if (idx == 0)
            {
                item = new DataItem(); item.name = "无校验"; item.value = SERCOMM_PARITY_NONE;
                commParity.Add(item);
                item = new DataItem(); item.name = "偶校验"; item.value = SERCOMM_PARITY_EVEN;
                commParity.Add(item);
                item = new DataItem(); item.name = "奇校验"; item.value = SERCOMM_PARITY_ODD;
                commParity.Add(item);
            }
            else
            {
                item = new DataItem(); item.name = "NONE"; item.value = SERCOMM_PARITY_NONE;
                commParity.Add(item);
                item = new DataItem(); item.name = "EVEN"; item.value = SERCOMM_PARITY_EVEN;
                commParity.Add(item);
                item = new DataItem(); item.name = "ODD"; item.value = SERCOMM_PARITY_ODD;
                commParity.Add(item);
            }
            
            // This branch fills the data bits, stop bits, soil type, temperature unit and measure
            // method lists together; commDatabits gets only the 8-bit entry, code 1.
            if (idx == 0)
            {
                item = new DataItem(); item.name = "8位"; item.value = SERCOMM_DATABITS_8;
                commDatabits.Add(item);

                item = new DataItem(); item.name = "1位"; item.value = SERCOMM_STOPBITS_1;
                commStopbits.Add(item);
                item = new DataItem(); item.name = "2位"; item.value = SERCOMM_STOPBITS_2;
                commStopbits.Add(item);

                // Soil type entries carry CONST_WPTYPE codes, not CONST_SOILTYPE ones.
                item = new DataItem(); item.name = "出厂设置"; item.value = CONST_WPTYPE_DEFAULT;
                soilType.Add(item);
                item = new DataItem(); item.name = "用户定义"; item.value = CONST_WPTYPE_UDF;
                soilType.Add(item);

                item = new DataItem(); item.name = "摄氏度(℃)"; item.value = CONST_TEMPUNIT_C;
                tempUnit.Add(item);
                item = new DataItem(); item.name = "华氏度(℉)"; item.value = CONST_TEMPUNIT_F;
                tempUnit.Add(item);

                item = new DataItem(); item.name = "连续测量"; item.value = CONST_ECMEASMETHOD_CONTINIOUS;
                ecMeasMethod.Add(item);
                item = new DataItem(); item.name = "请求数据时测量"; item.value = CONST_ECMEASMETHOD_REQUEST;
                ecMeasMethod.Add(item);
            }
            else
            {
                // It uses the same codes in the same order as the first branch, so a saved
                // position maps to the same code whichever language is active.
                item = new DataItem(); item.name = "8 Bit"; item.value = SERCOMM_DATABITS_8;
                commDatabits.Add(item);

                item = new DataItem(); item.name = "1 Bit"; item.value = SERCOMM_STOPBITS_1;
                commStopbits.Add(item);
                item = new DataItem(); item.name = "2 Bit"; item.value = SERCOMM_STOPBITS_2;
                commStopbits.Add(item);

                item = new DataItem(); item.name = "Default"; item.value = CONST_WPTYPE_DEFAULT;
                soilType.Add(item);
                item = new DataItem(); item.name = "User Define"; item.value = CONST_WPTYPE_UDF;
                soilType.Add(item);

                item = new DataItem(); item.name = "℃"; item.value = CONST_TEMPUNIT_C;
                tempUnit.Add(item);
                item = new DataItem(); item.name = "℉"; item.value = CONST_TEMPUNIT_F;
                tempUnit.Add(item);

                item = new DataItem(); item.name = "Measure Continious"; item.value = CONST_ECMEASMETHOD_CONTINIOUS;
                ecMeasMethod.Add(item);
                item = new DataItem(); item.name = "Measure By Data Request"; item.value = CONST_ECMEASMETHOD_REQUEST;
                ecMeasMethod.Add(item);
            }

            // From here on, each list gets one label set whatever the language index is.
            item = new DataItem(); item.name = "水分/电导率/温度"; item.value = CONST_SENSORTYPE_MSECT;
            sensorType.Add(item);

            item = new DataItem(); item.name = "电压"; item.value = CONST_OUTPUTTYPE_U;
            outputType.Add(item);
            item = new DataItem(); item.name = "电压+RS485"; item.value = CONST_OUTPUTTYPE_U_RS485;
            outputType.Add(item);
            item = new DataItem(); item.name = "电流"; item.value = CONST_OUTPUTTYPE_I;
            outputType.Add(item);
            item = new DataItem(); item.name = "电流+RS485"; item.value = CONST_OUTPUTTYPE_I_RS485;
            outputType.Add(item);
            item = new DataItem(); item.name = "RS485"; item.value = CONST_OUTPUTTYPE_RS485;
            outputType.Add(item);

            // Codes are added in code order, so 2000us/cm ends up last at index 3.
            item = new DataItem(); item.name = "5000us/cm"; item.value = CONST_ECUPPERRANGE_5000;
            ecUpperRange.Add(item);
            item = new DataItem(); item.name = "10000us/cm"; item.value = CONST_ECUPPERRANGE_10000;
            ecUpperRange.Add(item);
            item = new DataItem(); item.name = "20000us/cm"; item.value = CONST_ECUPPERRANGE_20000;
            ecUpperRange.Add(item);
            item = new DataItem(); item.name = "2000us/cm"; item.value = CONST_ECUPPERRANGE_2000;
            ecUpperRange.Add(item);

            item = new DataItem(); item.name = "关闭水分电导率补偿"; item.value = CONST_VWCECCOMPENSATE_OFF;
            ecVwcEcCompensate.Add(item);
            item = new DataItem(); item.name = "打开水分电导率补偿"; item.value = CONST_VWCECCOMPENSATE_ON;
            ecVwcEcCompensate.Add(item);

            item = new DataItem(); item.name = "外部+内部温度"; item.value = CONST_TEMPSENSORSEL_OUTTER;
            tempSensorSel.Add(item);
            item = new DataItem(); item.name = "内部温度"; item.value = CONST_TEMPSENSORSEL_INNER;
            tempSensorSel.Add(item);

            // Code 0 (on) is added first, so index 0 is the enabled choice.
            item = new DataItem(); item.name = "开启温补"; item.value = CONST_ECTEMPCALIB_ENABLE;
            ecTempCalib.Add(item);
            item = new DataItem(); item.name = "关闭温补"; item.value = CONST_ECTEMPCALIB_DISABLE;
            ecTempCalib.Add(item);
   
            item = new DataItem(); item.name = "us/cm"; item.value = ECUNIT_US_CM;
            ecUnit.Add(item);
            item = new DataItem(); item.name = "ds/m"; item.value = ECUNIT_DS_M;
            ecUnit.Add(item);
            item = new DataItem(); item.name = "ms/cm"; item.value = ECUNIT_MS_CM;
            ecUnit.Add(item);
    
            // Index 0 carries code 1 and index 1 carries code 2.
            item = new DataItem(); item.name = "50%"; item.value = CONST_MOISUPPERRANGE_50;
            msUpperRange.Add(item);
            item = new DataItem(); item.name = "100%"; item.value = CONST_MOISUPPERRANGE_100;
            msUpperRange.Add(item);

            // Each item goes into both lists, leaving each with three entries in code order 0, 1,
            // 2.
            item = new DataItem(); item.name = "温度"; item.value = CONST_AQPARAMTYPE_TEMP;
            aqParam0.Add(item); aqParam1.Add(item);
            item = new DataItem(); item.name = "水分"; item.value = CONST_AQPARAMTYPE_VWC;
            aqParam0.Add(item); aqParam1.Add(item);
            item = new DataItem(); item.name = "电导"; item.value = CONST_AQPARAMTYPE_ECCALIBED;
            aqParam0.Add(item); aqParam1.Add(item);
        }
    }
}
