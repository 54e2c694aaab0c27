/*
 * Builds the option tables and Modbus register addresses used by the MEC20 configuration screens.
 * Numeric codes are declared as static fields, and the static constructor turns them into
 * label/value pairs stored in public ArrayLists, one list per selection box. The constructor runs
 * once, before any member of the class is first used, and reads the language setting at that
 * moment to choose labels for some of the lists. Most register groups are declared as a count
 * field followed by that many consecutive addresses, so a group can be addressed by its first
 * address plus its count.
 */
using System.Collections;
using Com.DrasaRen.SensorOneSet.Common;
using Com.DrasaRen.SensorOneSet.GUI;
using Com.DrasaRen.SensorOneSet.Properties;

namespace Com.DrasaRen.SensorOneSet.GUI.MEC20
{
    // 数据模型
    public class MEC20DataModel
    {

        #region CONST  数据模型选项卡的定义

        // "通讯参数定义"列表框
        public static ArrayList commBaudrate = new ArrayList();      // 波特率
        /// <summary>
        /// Each list here is filled only by the static constructor. Every entry is a DataItem whose
        /// name is the label to show and whose value is one of the numeric codes declared further
        /// down in this class.
        /// </summary>
        public static ArrayList commProtocol = new ArrayList();      // Modbus类型
        public static ArrayList commParity = new ArrayList();        // 校验
        public static ArrayList commDatabits = new ArrayList();      // 数据位
        public static ArrayList commStopbits = new ArrayList();      // 停止位

        // "用户配置参数"列表框
        public static ArrayList soilType = new ArrayList();          // 土壤基质
        /// <summary>
        /// Holds two entries whose values are 0 and 1, so each value equals its position in the
        /// list.
        /// </summary>
        public static ArrayList tempUnit = new ArrayList();            // 温度单位
        public static ArrayList ecMeasMethod = new ArrayList();      // 电导率测量方式

        //"设备描述"列表框
        public static ArrayList ecTempCalib = new ArrayList();      // 温度补偿
        /// <summary>
        /// Holds three entries valued 0 to 2 in order: us/cm, ds/m and ms/cm.
        /// </summary>
        public static ArrayList ecUnit = new ArrayList();      // 电导率单位

        // "传感器参数"列表框
        public static ArrayList sensorType = new ArrayList();        // 传感器类型
        /// <summary>
        /// Holds five entries, added in code order 0 to 4, so a position in the list equals its
        /// code.
        /// </summary>
        public static ArrayList outputType = new ArrayList();        // 输出类型
        /// <summary>
        /// Entry values here are 0x01 and 0x02, so a position is one less than its value. For
        /// example, 100% sits at position 1 with value 2.
        /// </summary>
        public static ArrayList msUpperRange = new ArrayList();      // 含水量上量程
        public static ArrayList ecUpperRange = new ArrayList();      // 电导率上量程
        /// <summary>
        /// Holds two entries: off with code 0 and on with code 1.
        /// </summary>
        public static ArrayList ecVwcEcCompensate = new ArrayList();    // 电导率、水分电导复合
        /// <summary>
        /// Code 0 is labelled external plus internal temperature and code 1 internal only.
        /// </summary>
        public static ArrayList tempSensorSel = new ArrayList();    // 温度传感器

        /// <summary>
        /// aqParam0 and aqParam1 receive the same three entries in the same order: temperature,
        /// moisture and conductivity, valued 0 to 2.
        /// </summary>
        public static ArrayList aqParam0 = new ArrayList();          // 辅助通道0
        public static ArrayList aqParam1 = new ArrayList();          // 辅助通道1

        /// <summary>
        /// Holds four name entries valued 0 to 3, added in code order.
        /// </summary>
        public static ArrayList sensorName = new ArrayList();       // 传感器名称

        // MBR常量定义
        public static readonly ushort MODULEINFO_PRODUCT_SERIES = 800;
        /// <summary>
        /// Unlike its neighbours this is a const, so its value is compiled into any code that reads
        /// it. Changing it requires rebuilding that code as well.
        /// </summary>
        public const ushort MODULEINFO_PRODUCT_NUMBER = 20;
        public static readonly ushort MODULEINFO_VERSION_HARDWARE = 256;
        public static readonly ushort MODULEINFO_VERSION_SOFTWARE = 256;

        /// <summary>
        /// The six baud codes run 0 to 5 in rising speed, and the constructor adds them in that
        /// order. Each code therefore equals its position in commBaudrate, which is what the
        /// bracketed comments record; for example, 9600bps is code 3 at position 3.
        /// </summary>
        public static readonly ushort SERCOMM_BAUDRATE_1200 = 0;            //[0]
        public static readonly ushort SERCOMM_BAUDRATE_2400 = 1;            //[1]
        public static readonly ushort SERCOMM_BAUDRATE_4800 = 2;            //[2]
        public static readonly ushort SERCOMM_BAUDRATE_9600 = 3;            //[3]
        public static readonly ushort SERCOMM_BAUDRATE_19200 = 4;           //[4]
        public static readonly ushort SERCOMM_BAUDRATE_38400 = 5;           //[5]

        /// <summary>
        /// RTU is 0 and ASCII is 1, matching their positions in commProtocol.
        /// </summary>
        public static readonly ushort SERCOMM_PROTOCOL_MODRTU = 0;
        public static readonly ushort SERCOMM_PROTOCOL_MODASC = 1;

        /// <summary>
        /// Parity codes 0 to 2 match their positions in commParity in both language branches.
        /// </summary>
        public static readonly ushort SERCOMM_PARITY_NONE = 0;
        public static readonly ushort SERCOMM_PARITY_EVEN = 1;
        public static readonly ushort SERCOMM_PARITY_ODD = 2;

        /// <summary>
        /// commDatabits receives a single entry, SERCOMM_DATABITS_8 with value 1, at position 0. In
        /// that list the position and the value differ.
        /// </summary>
        public static readonly ushort SERCOMM_DATABITS_7 = 0;
        public static readonly ushort SERCOMM_DATABITS_8 = 1;

        /// <summary>
        /// Stop-bit codes 0 and 1 match their positions in commStopbits.
        /// </summary>
        public static readonly ushort SERCOMM_STOPBITS_1 = 0;
        public static readonly ushort SERCOMM_STOPBITS_2 = 1;

        /// <summary>
        /// Soil codes 0 to 5 are added to soilType in this order in both language branches, so each
        /// code equals its position. Code 4 carries the user-defined label and code 5 the soilless
        /// label.
        /// </summary>
        public static int SOILTYPE_MINERAL = 0;
        public static int SOILTYPE_SAND = 1;
        public static int SOILTYPE_CLAY = 2;
        public static int SOILTYPE_ORGANIC = 3;
        public static int SOILTYPE_UDF0 = 4;
        public static int SOILTYPE_SOILLESS = 5;

        /// <summary>
        /// sensorType receives only CONST_SENSORTYPE_MSECT. Its one entry sits at position 0 but
        /// carries value 4.
        /// </summary>
        public static int CONST_SENSORTYPE_MS = 0;
        public static int CONST_SENSORTYPE_MS_T = 1;
        public static int CONST_SENSORTYPE_EC = 2;
        public static int CONST_SENSORTYPE_EC_T = 3;
        public static int CONST_SENSORTYPE_MSECT = 4;

        /// <summary>
        /// Enable is 0 and disable is 1, the reverse of the usual off/on numbering. ecTempCalib
        /// lists enable first, so each position equals its value.
        /// </summary>
        public static int CONST_ECTEMPCALIB_ENABLE = 0;  
        public static int CONST_ECTEMPCALIB_DISABLE = 1;  
   
        /// <summary>
        /// Output codes 0 to 4 are added to outputType in this order.
        /// </summary>
        public static int CONST_OUTPUTTYPE_U = 0;
        public static int CONST_OUTPUTTYPE_U_RS485 = 1;
        public static int CONST_OUTPUTTYPE_I = 2;
        public static int CONST_OUTPUTTYPE_I_RS485 = 3;
        public static int CONST_OUTPUTTYPE_RS485 = 4;

        /// <summary>
        /// Moisture range codes start at 0x01, not 0, unlike the other option codes in this class.
        /// </summary>
        public static int CONST_MOISUPPERRANGE_50 = 0x01;
        public static int CONST_MOISUPPERRANGE_100 = 0x02;
        /// <summary>
        /// The 2000us/cm range comes last with code 3, after 20000. ecUpperRange is built in code
        /// order, not range order, so 2000us/cm is at position 3.
        /// </summary>
        public static int CONST_ECUPPERRANGE_5000 = 0;
        public static int CONST_ECUPPERRANGE_10000 = 1;
        public static int CONST_ECUPPERRANGE_20000 = 2;
        public static int CONST_ECUPPERRANGE_2000 = 3;

        /// <summary>
        /// Off is 0 and on is 1, matching their positions in ecVwcEcCompensate.
        /// </summary>
        public static int CONST_VWCECCOMPENSATE_OFF = 0;
        public static int CONST_VWCECCOMPENSATE_ON = 1;

        /// <summary>
        /// Code 0 is the external-plus-internal choice and 1 is internal only, in the same order as
        /// tempSensorSel.
        /// </summary>
        public static int CONST_TEMPSENSORSEL_OUTTER = 0;
        public static int CONST_TEMPSENSORSEL_INNER = 1;

        /// <summary>
        /// These hold the same four numbers as SOILTYPE_MINERAL through SOILTYPE_ORGANIC. The
        /// soilType list is built from the SOILTYPE_ names.
        /// </summary>
        public static int CONST_SOILTYPE_MINERAL = 0;
        public static int CONST_SOILTYPE_SAND = 1;
        public static int CONST_SOILTYPE_CLAY = 2;
        public static int CONST_SOILTYPE_ORGANIC = 3;

        /// <summary>
        /// Celsius is 0 and Fahrenheit is 1, matching their positions in tempUnit.
        /// </summary>
        public static int CONST_TEMPUNIT_C = 0;
        public static int CONST_TEMPUNIT_F = 1;

        /// <summary>
        /// Continuous measurement is 0 and on-request measurement is 1, matching their positions in
        /// ecMeasMethod.
        /// </summary>
        public static int CONST_ECMEASMETHOD_CONTINIOUS = 0;
        public static int CONST_ECMEASMETHOD_REQUEST = 1; 
        /// <summary>
        /// These form a min, default and max triple, and the default lies inside its range: 20
        /// within 0 to 100.
        /// </summary>
        public static int CONST_ECTEMPCOFF_MIN = 0;
        public static int CONST_ECTEMPCOFF_DEFAULT = 20;
        public static int CONST_ECTEMPCOFF_MAX = 100;

        /// <summary>
        /// The default 50 lies inside the range 20 to 100.
        /// </summary>
        public static int CONST_SALTCOFF_MIN = 20;
        public static int CONST_SALTCOFF_DEFAULT = 50;
        public static int CONST_SALTCOFF_MAX = 100;

        /// <summary>
        /// These are the same bounds and default as the salt triple: 20 to 100, default 50.
        /// </summary>
        public static int CONST_TDSCOFF_MIN = 20;
        public static int CONST_TDSCOFF_DEFAULT = 50;
        public static int CONST_TDSCOFF_MAX = 100;

        /// <summary>
        /// The auxiliary channel codes are 0 to 2, shared by aqParam0 and aqParam1.
        /// </summary>
        public static int CONST_AQPARAMTYPE_TEMP = 0; 
        public static int CONST_AQPARAMTYPE_VWC = 1; 
        public static int CONST_AQPARAMTYPE_ECCALIBED = 2;

        public static ushort DEBUGENABLE_PASSWORD1 = 1949;
        public static ushort DEBUGENABLE_PASSWORD2 = 1953;
        /// <summary>
        /// Each LOW value is below its HIGH partner: air spans 2300 to 2500 and water 1300 to 1500,
        /// so the two bands do not overlap.
        /// </summary>
        public static ushort FACTORY_AD_AIR_LOW = 2300;
        public static ushort FACTORY_AD_AIR_HIGH = 2500;
        public static ushort FACTORY_AD_WATER_LOW = 1300;
        public static ushort FACTORY_AD_WATER_HIGH = 1500;

        /// <summary>
        /// Analogue output modes are numbered 0 to 2: normal, min and max.
        /// </summary>
        public static ushort CONST_DACMODE_NORMAL = 0; 
        public static ushort CONST_DACMODE_MIN = 1; 
        public static ushort CONST_DACMODE_MAX = 2;

        /// <summary>
        /// Sensor name codes 0 to 3 are added to sensorName in this order.
        /// </summary>
        public static ushort CONST_SENSORNAME_MS10 = 0;
        public static ushort CONST_SENSORNAME_MS20 = 1;
        public static ushort CONST_SENSORNAME_MEC10 = 2;
        public static ushort CONST_SENSORNAME_MEC20 = 3;

        /// <summary>
        /// Conductivity unit codes 0 to 2 match their positions in ecUnit.
        /// </summary>
        public static int ECUNIT_US_CM = 0;  
        public static int ECUNIT_DS_M = 1; 
        public static int ECUNIT_MS_CM = 2;  

        /// <summary>
        /// The salt and TDS unit codes use the same three numbers in the same order: mg/L, ppm and
        /// ppt.
        /// </summary>
        public static int SALTUNIT_MG_L = 0;
        public static int SALTUNIT_PPM = 1; 
        public static int SALTUNIT_PPT = 2;
        public static int TDSUNIT_MG_L = 0;
        public static int TDSUNIT_PPM = 1;
        public static int TDSUNIT_PPT = 2;

        public static ushort CHANNEL_TOTALNUM_SNRINPUT = 9; 
        /// <summary>
        /// Channel indices start at 0, so CHN5 is the sixth measurement channel.
        /// </summary>
        public static ushort MBR_MEASVALUE_CHN0 = 0;
        public static ushort MBR_MEASVALUE_CHN1 = 1;
        public static ushort MBR_MEASVALUE_CHN2 = 2;
        public static ushort MBR_MEASVALUE_CHN3 = 3;
        public static ushort MBR_MEASVALUE_CHN4 = 4;
        public static ushort MBR_MEASVALUE_CHN5 = 5;


        /// <summary>
        /// The count of 6 covers the consecutive registers 32 to 37 declared next, from SOILTYPE
        /// through ECMEASMETHOD.
        /// </summary>
        public static ushort REG_SNRUSRCFG_NUM = 6;             // 探头用户配置参数
        public static ushort REG_SNRUSRCFG_SOILTYPE = 32;         // 2BYTES 土壤基质类型
        public static ushort REG_SNRUSRCFG_TEMPUNIT = 33;         // 2BYTES 温度单位
        public static ushort REG_SNRUSRCFG_ECTEMPCOFF = 34;       // 2BYTES 电导温补系数    
        public static ushort REG_SNRUSRCFG_SALTCOFF = 35;         // 2BYTES  盐度转化系数
        public static ushort REG_SNRUSRCFG_TDSCOFF = 36;         // 2BYTES  TDS转化系数
        public static ushort REG_SNRUSRCFG_ECMEASMETHOD = 37;     // 2BYTES  电导率测量方式
        /// <summary>
        /// The count of 2 covers registers 42 and 43.
        /// </summary>
        public static ushort REG_AQPARAMTYPE_NUM = 2;             // 辅助通道输出类型
        public static ushort REG_SNRUSRCFG_AQ0PARAMTYPE = 42;    // 2BYTES 通道0数据标签
        public static ushort REG_SNRUSRCFG_AQ1PARAMTYPE = 43;    // 2BYTES 通道1数据标签

        /// <summary>
        /// The count of 5 covers the consecutive registers 96 to 100.
        /// </summary>
        public static ushort MBR_VWCUDF_SEG_NUM = 5;             // 多项式转化进位数值表
        public static ushort MBR_VWCUDF_SEG0 = 96;     // 采集数据零进位点（转化为%百分比的整数）
        public static ushort MBR_VWCUDF_SEG1 = 97;     //采集数据1进位点（转化为%百分比的整数）
        public static ushort MBR_VWCUDF_SEG2 = 98;     //采集数据2进位点（转化为%百分比的整数）
        public static ushort MBR_VWCUDF_SEG3 = 99;     //采集数据3进位点（转化为%百分比的整数）
        public static ushort MBR_VWCUDF_SEG4 = 100;    //采集数据4进位点（转化为%百分比的整数）

        /// <summary>
        /// Coefficient addresses step by 2, so each of the 16 coefficients spans two registers; 16
        /// times 2 gives the count of 32, from 112 to 143. Coefficient (r,c) sits at 112 + 8r + 2c,
        /// so (2,1) is at 112 + 16 + 2 = 130.
        /// </summary>
        public static ushort MBR_VWCUDF_COFF_NUM = 32;            // 多项式转化系数表    
        public static ushort MBR_VWCUDF_COFF00 = 112;   // 系数矩阵(0,0)
        public static ushort MBR_VWCUDF_COFF01 = 114;   //(0,1)
        public static ushort MBR_VWCUDF_COFF02 = 116;   //(0,2)
        public static ushort MBR_VWCUDF_COFF03 = 118;   //(0,3)
        public static ushort MBR_VWCUDF_COFF10 = 120;   //(1,0)
        public static ushort MBR_VWCUDF_COFF11 = 122;   //(1,1)
        public static ushort MBR_VWCUDF_COFF12 = 124;   //(1,2)
        public static ushort MBR_VWCUDF_COFF13 = 126;   //(1,3) 
        public static ushort MBR_VWCUDF_COFF20 = 128;   //(2,0)
        public static ushort MBR_VWCUDF_COFF21 = 130;   //(2,1)
        public static ushort MBR_VWCUDF_COFF22 = 132;   //(2,2)
        public static ushort MBR_VWCUDF_COFF23 = 134;   //(2,3)
        public static ushort MBR_VWCUDF_COFF30 = 136;   //(3,0)
        public static ushort MBR_VWCUDF_COFF31 = 138;   //(3,1)
        public static ushort MBR_VWCUDF_COFF32 = 140;   //(3,2)
        public static ushort MBR_VWCUDF_COFF33 = 142;   //(3,3)
        /// <summary>
        /// This is the same address, 32, as REG_SNRUSRCFG_SOILTYPE, so both names refer to one
        /// register.
        /// </summary>
        public static ushort MBR_SOILTYPE = 32;
        /// <summary>
        /// Address 48 lies outside the range 32 to 37 that REG_SNRUSRCFG_NUM covers, so it has to
        /// be addressed on its own.
        /// </summary>
        public static ushort REG_SNRUSRCFG_ECTEMPCALIB = 48;

        // 通讯参数
        public static ushort MBR_USART_NUM = 8;          // 通讯参数
        /// <summary>
        /// MBR_USART_NUM, 8, covers the consecutive addresses 512 to 519, from ADDRESS through
        /// ACTIVEOUTPUTINTERVAL.
        /// </summary>
        public static ushort MBR_USART_ADDRESS = 512;          // 1BYTES  2字节对齐   
        public static ushort MBR_USART_BAUDRATE = 513;          // 1BYTES  2字节对齐  偶数序号   
        public static ushort MBR_USART_PROTOCOL = 514;          // 2BYTES          
        public static ushort MBR_USART_PARITY = 515;          // 2BYTES
        public static ushort MBR_USART_DATABITS = 516;          // 2BYTES  偶数序号
        public static ushort MBR_USART_STOPBITS = 517;         // 2BYTES
        public static ushort MBR_USART_RESPONSEDELAY = 518;          // 2BYTES  偶数序号
        public static ushort MBR_USART_ACTIVEOUTPUTINTERVAL = 519;         // 2BYTES

        //设备信息
        public static ushort MBR_DEVICE_NAMEVERSION_NUM = 4;          //设备名称
        /// <summary>
        /// MBR_DEVICE_NAMEVERSION_NUM, 4, covers addresses 528 to 531: two name registers followed
        /// by two version registers.
        /// </summary>
        public static ushort MBR_DEVICE_MODULENAME1 = 528;          // 2BYTES  偶数序号
        public static ushort MBR_DEVICE_MODULENAME2 = 529;          // 2BYTES  偶数序号
        public static ushort MBR_DEVICE_VERSION1 = 530;          // 4BYTES  偶数序号
        public static ushort MBR_DEVICE_VERSION2 = 531;          // 4BYTES  偶数序号

        /// <summary>
        /// The count of 1 pairs with the single address 0xEF00 declared next.
        /// </summary>
        public static ushort MBR_ADDTCFG_NUM = 1;
        public static ushort MBR_USART_SWITCHADDRESS = 0xEF00;         // 2BYTES

        public static ushort MBR_D_MODINFO_NUM = 4;
        /// <summary>
        /// MBR_D_MODINFO_NUM, 4, covers 0xF000 to 0xF003. 0xF004 lies between this group and the
        /// next one and belongs to neither.
        /// </summary>
        public static ushort MBR_D_MODINFO_YYYY = 0xF000;         // 2BYTES   12设备出厂日期年
        public static ushort MBR_D_MODINFO_MMDD = 0xF001;         // 2BYTES   16设备出厂日期月日
        public static ushort MBR_D_MODINFO_HHMM = 0xF002;         // 2BYTES   20时分
        public static ushort MBR_D_MODINFO_PRODUCTID = 0xF003;         // 2BYTES   24设备生产序号
        public static ushort MBR_D_MEASUREMODE = 0xF010;         // 2BYTES   32   1/掉电重启
        public static ushort MBR_D_RESTART = 0xF011;         // 2BYTES   36    1/重启动
        public static ushort MBR_D_SYSTEMOFFSET = 0xF012;         // 2BYTES   40    1/系统偏移量
        public static ushort MBR_D_DEBUGENABLE_PASSWORD_NUM = 2;
        /// <summary>
        /// MBR_D_DEBUGENABLE_PASSWORD_NUM, 2, covers 0xF005 and 0xF006.
        /// </summary>
        public static ushort MBR_D_DEBUGENABLE_PASSWORD1 = 0xF005;    // debug密码
        public static ushort MBR_D_DEBUGENABLE_PASSWORD2 = 0xF006;

        public static ushort MBR_SENSORDEF_NUM = 5;          // 传感器参数
        /// <summary>
        /// Sensor definition addresses run consecutively from 0xF010 up to 0xF015.
        /// </summary>
        public static ushort MBR_SENSORDEF_SENSORTYPE = 0xF010;          // 1BYTES
        public static ushort MBR_SENSORDEF_OUTPUTTYPE = 0xF011;          // 1BYTES
        public static ushort MBR_SENSORDEF_MSUPPERRANGE = 0xF012;         // 1BYTES
        public static ushort MBR_SENSORDEF_ECUPPERRANGE = 0xF013;         // 1BYTES
        public static ushort MBR_SENSORDEF_VWCECCOMPENSATE = 0xF014;         // 1BYTES
        public static ushort MBR_SENSORDEF_TEMPSENSORSEL = 0xF015;         // 1BYTES

        // 探头工厂测量值
        public static ushort MBR_FACTORYMEAS_NUM = 2;
        /// <summary>
        /// MBR_FACTORYMEAS_NUM, 2, covers 0xF020 and 0xF021.
        /// </summary>
        public static ushort MBR_FACTORYMEAS_MSFACTORYRAWAD = 0xF020;            // 2BYTES
        public static ushort MBR_FACTORYMEAS_ECFACTORYRAWAD = 0xF021;           // 2BYTES

        // 工程系数整定
        public static ushort MBR_ENGCALIB_NUM = 2;
        /// <summary>
        /// MBR_ENGCALIB_NUM, 2, covers 0xF100 and 0xF101.
        /// </summary>
        public static ushort MBR_ENGCALIB_AIR = 0xF100;           // 2BYTES
        public static ushort MBR_ENGCALIB_WATER = 0xF101;         // 2BYTES

        public static ushort REG_ECCALIB_ECNUM = 2;            // 电导率标定
        /// <summary>
        /// REG_ECCALIB_ECNUM, 2, covers 0xF110 and 0xF111.
        /// </summary>
        public static ushort REG_ECCALIB_EC0 = 0xF110;           // 2BYTES  EC标定为0us/cm时的ADC值
        public static ushort REG_ECCALIB_EC20000 = 0xF111;        // 2BYTES   EC标定为20000us/cm时的ADC值

        public static ushort REG_ENGCALIB_TEMPNUM = 1;        // 温度传感器噪声标定
        /// <summary>
        /// This is a single register, matching REG_ENGCALIB_TEMPNUM of 1.
        /// </summary>
        public static ushort REG_ENGCALIB_TEMP = 0xF120;          // 2BYTES  温度传感器每度对应的转化ADC的值

        // 模拟输出
        public static ushort MBR_DACMODE_NUM = 1;                 // 模拟量输出控制
        /// <summary>
        /// This single register sits one below the calibration block at 0xF030. The CONST_DACMODE_*
        /// codes 0 to 2 are the values named for it.
        /// </summary>
        public static ushort MBR_DACMODE = 0xF02F;                     // 2BYTES  模拟量输出控制值

        public static ushort MBR_DACCALIBIDX_NUM = 8;                  // 模拟量输出标定系数
        /// <summary>
        /// The count of 8 covers 0xF030 to 0xF037. Low and high entries alternate, so even offsets
        /// hold LO values and odd offsets hold HI values; for example, 0xF034 is ILOT and 0xF035 is
        /// IHIT.
        /// </summary>
        public static ushort MBR_DACCALIBIDX_VLOT = 0xF030;                     // 2BYTES  0~10V输出下量程的ADC值
        public static ushort MBR_DACCALIBIDX_VHIT = 0xF031;                     // 2BYTES  0~10V输出上量程的ADC值
        public static ushort MBR_DACCALIBIDX_VLOM = 0xF032;                     // 2BYTES  0~5V输出下量程的ADC值
        public static ushort MBR_DACCALIBIDX_VHIM = 0xF033;                     // 2BYTES  0~5V输出上量程的ADC值
        public static ushort MBR_DACCALIBIDX_ILOT = 0xF034;                     // 2BYTES  0~20mA输出下量程的ADC值
        public static ushort MBR_DACCALIBIDX_IHIT = 0xF035;                     // 2BYTES  0~20mA输出上量程的ADC值
        public static ushort MBR_DACCALIBIDX_ILOM = 0xF036;                     // 2BYTES  1~5V输出下量程的ADC值
        public static ushort MBR_DACCALIBIDX_IHIM = 0xF037;                     // 2BYTES  1~5V输出上量程的ADC值

        // 多项式转化进位数值表
        public static ushort MBR_ECVWCCOMP_SEG_NUM = 1;             
        /// <summary>
        /// This is a single register, matching MBR_ECVWCCOMP_SEG_NUM of 1.
        /// </summary>
        public static ushort MBR_ECVWCCOMP_SEG0 = 0xF070;     // 采集数据零进位点（转化为%百分比的整数）

        //多项式转化系数表    
        public static ushort MBR_ECVWCCOMP_COFF_NUM = 16; 
        /// <summary>
        /// The eight addresses step by 2 from 0xF080 to 0xF08E, so the eight coefficients take 16
        /// registers, matching MBR_ECVWCCOMP_COFF_NUM. Coefficient (r,c) sits at 0xF080 + 8r + 2c,
        /// so (1,2) is at 0xF080 + 8 + 4 = 0xF08C.
        /// </summary>
        public static ushort MBR_ECVWCCOMP_COFF00 = 0xF080;     // 系数矩阵(0,0)
        public static ushort MBR_ECVWCCOMP_COFF01 = 0xF082;   
        public static ushort MBR_ECVWCCOMP_COFF02 = 0xF084;   
        public static ushort MBR_ECVWCCOMP_COFF03 = 0xF086;
        public static ushort MBR_ECVWCCOMP_COFF10 = 0xF088;   
        public static ushort MBR_ECVWCCOMP_COFF11 = 0xF08A;  
        public static ushort MBR_ECVWCCOMP_COFF12 = 0xF08C;  
        public static ushort MBR_ECVWCCOMP_COFF13 = 0xF08E;  

        // 传感器名称
        public static ushort MBR_SENSORNAME_NUM = 1;             
        /// <summary>
        /// This is a single register, matching MBR_SENSORNAME_NUM of 1. The CONST_SENSORNAME_*
        /// codes name its possible values.
        /// </summary>
        public static ushort MBR_SENSORNAME_SENSORNAME = 0xF200;     
        #endregion

        #region ---------------------  static block  --------------------
        /// <summary>
        /// Runs once, before the first access to any static member of this class. Field
        /// initializers run before it, so every list already exists and every code field holds its
        /// declared value when the entries are built. A code is an int or ushort value, so later
        /// assignments to these public fields do not alter entries that are already built.
        /// </summary>
        static MEC20DataModel()
        {

            // baurdate                             
            DataItem dataItem = new DataItem();
            // The order of the Add calls fixes each entry's position in its list. Reordering these
            // blocks changes which position holds which code.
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

            // protocol
            dataItem = new DataItem();
            // Protocol labels are the same in every language.
            dataItem.name = "Modbus-RTU";
            dataItem.value = SERCOMM_PROTOCOL_MODRTU;
            commProtocol.Add(dataItem);

            dataItem = new DataItem();
            dataItem.name = "Modbus-ASCII";
            dataItem.value = SERCOMM_PROTOCOL_MODASC;
            commProtocol.Add(dataItem);

            // paritybit
            int LANGUAGE_IDX = Settings.Default.LANGUAGE_IDX;
            if (LANGUAGE_IDX == 0)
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

            // databits
            if (LANGUAGE_IDX == 0)
            {
                // This branch also fills commStopbits, soilType, tempUnit and ecMeasMethod. The
                // English branch fills the same lists with the same codes in the same order, so
                // only the labels differ between languages.
                dataItem = new DataItem();
                dataItem.name = "8位";
                dataItem.value = SERCOMM_DATABITS_8;
                commDatabits.Add(dataItem);

                // Stop bits are added here rather than in a block of their own, so they depend on
                // the same language test as data bits.
                dataItem = new DataItem();
                dataItem.name = "1位";
                dataItem.value = SERCOMM_STOPBITS_1;
                commStopbits.Add(dataItem);

                dataItem = new DataItem();
                dataItem.name = "2位";
                dataItem.value = SERCOMM_STOPBITS_2;
                commStopbits.Add(dataItem);

                // soil type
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
                // Code 4 is the user-defined soil entry; its label includes the English tag in
                // brackets next to the Chinese text.
                dataItem.name = "用户自定义(UDF)";
                dataItem.value = SOILTYPE_UDF0;
                soilType.Add(dataItem);

                dataItem = new DataItem();
                dataItem.name = "无土基质";
                dataItem.value = SOILTYPE_SOILLESS;
                soilType.Add(dataItem);
                
                // temp unit
                dataItem = new DataItem();
                dataItem.name = "摄氏度(℃)";
                dataItem.value = CONST_TEMPUNIT_C;
                tempUnit.Add(dataItem);

                dataItem = new DataItem();
                dataItem.name = "华氏度(℉)";
                dataItem.value = CONST_TEMPUNIT_F;
                tempUnit.Add(dataItem);

                // measurement method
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
                // English labels for the same codes as the Chinese branch above, so list positions
                // stay identical across languages.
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

                // soil type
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
                // Code 4 is again the user-defined soil entry, at position 4.
                dataItem.name = "User Define Soil";
                dataItem.value = SOILTYPE_UDF0;
                soilType.Add(dataItem);

                dataItem = new DataItem();
                dataItem.name = "Soilless";
                dataItem.value = SOILTYPE_SOILLESS;
                soilType.Add(dataItem);

                // temp unit
                dataItem = new DataItem();
                dataItem.name = "℃";
                dataItem.value = CONST_TEMPUNIT_C;
                tempUnit.Add(dataItem);

                dataItem = new DataItem();
                dataItem.name = "℉";
                dataItem.value = CONST_TEMPUNIT_F;
                tempUnit.Add(dataItem);

                // measurement method
                dataItem = new DataItem();
                dataItem.name = "Measure Continious";
                dataItem.value = CONST_ECMEASMETHOD_CONTINIOUS;
                ecMeasMethod.Add(dataItem);

                dataItem = new DataItem();
                dataItem.name = "Measure By Data Request";
                dataItem.value = CONST_ECMEASMETHOD_REQUEST;
                ecMeasMethod.Add(dataItem);
            }

            // From here on the labels are fixed whatever LANGUAGE_IDX holds.
            dataItem = new DataItem();
            dataItem.name = "水分/电导率/温度";
            // This is the only sensorType entry, so the list has length 1 and its position 0 holds
            // code 4.
            dataItem.value = CONST_SENSORTYPE_MSECT;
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


            // The four ranges are added in code order 0 to 3, which puts 2000us/cm after
            // 20000us/cm.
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

            dataItem = new DataItem();
            // Off, code 0, is added first, then on, code 1.
            dataItem.name = "关闭水分电导率补偿";
            dataItem.value = CONST_VWCECCOMPENSATE_OFF;
            ecVwcEcCompensate.Add(dataItem);

            dataItem = new DataItem();
            dataItem.name = "打开水分电导率补偿";
            dataItem.value = CONST_VWCECCOMPENSATE_ON;
            ecVwcEcCompensate.Add(dataItem);

            dataItem = new DataItem();
            // This is code 0, placed at position 0.
            dataItem.name = "外部+内部温度";
            dataItem.value = CONST_TEMPSENSORSEL_OUTTER;
            tempSensorSel.Add(dataItem);

            dataItem = new DataItem();
            dataItem.name = "内部温度";
            dataItem.value = CONST_TEMPSENSORSEL_INNER;
            tempSensorSel.Add(dataItem);

            // ec temp calib
            dataItem = new DataItem();
            // Enable, code 0, is added first, so position 0 is the enabled choice.
            dataItem.name = "开启温补";
            dataItem.value = CONST_ECTEMPCALIB_ENABLE;
            ecTempCalib.Add(dataItem);

            dataItem = new DataItem();
            dataItem.name = "关闭温补";
            dataItem.value = CONST_ECTEMPCALIB_DISABLE;
            ecTempCalib.Add(dataItem);

            // ecunit
            dataItem = new DataItem();
            // Three units are added in code order 0 to 2.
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

            dataItem = new DataItem();
            // This entry is at position 0 with value 0x01. Code that treats a list position as the
            // value needs to add one here.
            dataItem.name = "50%";
            dataItem.value = CONST_MOISUPPERRANGE_50;
            msUpperRange.Add(dataItem);

            dataItem = new DataItem();
            dataItem.name = "100%";
            dataItem.value = CONST_MOISUPPERRANGE_100;
            msUpperRange.Add(dataItem);


            // Each of the three entries is added to both aqParam0 and aqParam1 right after it is
            // built, so the two lists have equal length and order.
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

            // The four sensor names are added in code order 0 to 3, so MEC20 ends up at position 3
            // with code 3.
            dataItem = new DataItem();
            dataItem.name = "MS10";
            dataItem.value = CONST_SENSORNAME_MS10;
            sensorName.Add(dataItem);

            dataItem = new DataItem();
            dataItem.name = "MS20";
            dataItem.value = CONST_SENSORNAME_MS20;
            sensorName.Add(dataItem);

            dataItem = new DataItem();
            dataItem.name = "MEC10";
            dataItem.value = CONST_SENSORNAME_MEC10;
            sensorName.Add(dataItem);

            dataItem = new DataItem();
            dataItem.name = "MEC20";
            dataItem.value = CONST_SENSORNAME_MEC20;
            sensorName.Add(dataItem);
        }
        #endregion
    }
}
