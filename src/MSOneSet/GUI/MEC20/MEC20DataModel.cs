/*
 * Holds the fixed numbers that the rest of the program uses to address the MEC20 device and to
 * fill its option lists. There are three kinds of members: setting codes, holding-register
 * addresses grouped into blocks with a _NUM count, and static ArrayLists of DataItem entries that
 * pair a display name with one of those codes. The static constructor fills the lists once, before
 * any static member is first used, so the lists are already filled when code first reads them.
 * Nothing here talks to a device; it only supplies numbers and lists shared by every reader.
 */
using System.Collections;

using Com.DrasaRen.MSOneSet.Common;

namespace Com.DrasaRen.MSOneSet.GUI.MEC20
{
    /// <summary>
    /// Register blocks follow one pattern: a _NUM field gives how many consecutive 16-bit registers
    /// start at the first address after it. For example, MBR_USART_NUM = 8 spans 0x0200 to 0x0207.
    /// In the custom-curve coefficient block each name steps by two registers, so COFFrc sits at
    /// 0x0070 + (r·4 + c)·2. COFF21 is therefore 0x0070 + 18 = 0x0082, and the sixteen names fill
    /// the 32 registers that MBR_VWCUDF_COFF_NUM counts, 0x0070 to 0x008F. Fields mix const, static
    /// readonly and plain static; only the plain static ones can be reassigned at runtime.
    /// </summary>
    public class MEC20DataModel
    {
        //-----------------------------------------------------------------
        //  常量
        //-----------------------------------------------------------------
        public static ArrayList commBaudrate = new ArrayList();
        /// <summary>
        /// Each list starts empty and gets DataItem entries only from the static constructor; the
        /// ArrayList indexer returns object, so readers must cast each element back to DataItem.
        /// </summary>
        public static ArrayList commProtocol = new ArrayList();
        public static ArrayList commParity = new ArrayList();
        public static ArrayList commDatabits = new ArrayList();
        public static ArrayList commStopbits = new ArrayList();
        public static ArrayList soilType = new ArrayList();
        public static ArrayList tempUnit = new ArrayList();
        public static ArrayList ecMeasMethod = new ArrayList();
        public static ArrayList ecTempCalib = new ArrayList(); 
        public static ArrayList ecUnit = new ArrayList();
        /// <summary>
        /// The constructor adds a single entry here, so this list offers one choice.
        /// </summary>
        public static ArrayList sensorType = new ArrayList();
        public static ArrayList outputType = new ArrayList();
        public static ArrayList msUpperRange = new ArrayList();
        public static ArrayList ecUpperRange = new ArrayList();
        public static ArrayList ecVwcEcCompensate = new ArrayList();
        public static ArrayList tempSensorSel = new ArrayList();
        /// <summary>
        /// aqParam0 and aqParam1 receive the same entries in the same order; nothing in this class
        /// tells them apart.
        /// </summary>
        public static ArrayList aqParam0 = new ArrayList();
        public static ArrayList aqParam1 = new ArrayList();


        // 重连时，用于判断是否所选设备
        public const ushort MODULEINFO_PRODUCT_NUMBER = 20;

        // 型号
        public const ushort MODULEINFO_PRODUCT_SERIES = 800;

        // 硬件版本 16bit（MEC20A/B）
        public static readonly ushort MODULEINFO_VERSION_HARDWARE = 0x0100;

        // 软件版本 16bit（MEC20A/B）
        public static readonly ushort MODULEINFO_VERSION_SOFTWARE = 0x0100;

        // 串口通讯波特率
        public static readonly ushort SERCOMM_BAUDRATE_1200 = 0;
        /// <summary>
        /// These are codes, not bit rates: code n stands for 1200·2^n bps, so 3 is 9600 and 5 is
        /// 38400, each step doubling the rate.
        /// </summary>
        public static readonly ushort SERCOMM_BAUDRATE_2400 = 1;
        public static readonly ushort SERCOMM_BAUDRATE_4800 = 2;
        public static readonly ushort SERCOMM_BAUDRATE_9600 = 3;
        public static readonly ushort SERCOMM_BAUDRATE_19200 = 4;
        public static readonly ushort SERCOMM_BAUDRATE_38400 = 5;

        // 串口通讯协议
        public static readonly ushort SERCOMM_PROTOCOL_MODRTU = 0;
        public static readonly ushort SERCOMM_PROTOCOL_MODASC = 1;

        // 串口校验方式
        public static readonly ushort SERCOMM_PARITY_NONE = 0;
        public static readonly ushort SERCOMM_PARITY_EVEN = 1;
        public static readonly ushort SERCOMM_PARITY_ODD = 2;


        // 串口数据位
        public static readonly ushort SERCOMM_DATABITS_7 = 0;
        /// <summary>
        /// The code is the bit count minus 7: 7 bits → 0, 8 bits → 1.
        /// </summary>
        public static readonly ushort SERCOMM_DATABITS_8 = 1;

        // 串口停止位
        public static readonly ushort SERCOMM_STOPBITS_1 = 0;
        /// <summary>
        /// The code is the stop-bit count minus 1.
        /// </summary>
        public static readonly ushort SERCOMM_STOPBITS_2 = 1;


        // 土壤类型
        public static int SOILTYPE_MINERAL = 0;
        /// <summary>
        /// These hold the same values as the CONST_SOILTYPE_ set further down. Only this set has
        /// UDF0 = 4, and soilType is built from this set, so changing one set alone makes the two
        /// disagree.
        /// </summary>
        public static int SOILTYPE_SAND = 1;
        public static int SOILTYPE_CLAY = 2;
        public static int SOILTYPE_ORGANIC = 3;
        public static int SOILTYPE_UDF0 = 4;

        /// <summary>
        /// Sensor-type codes run 0–4, but only code 4, the combined moisture/EC/temperature kind,
        /// is placed in sensorType.
        /// </summary>
        public static int CONST_SENSORTYPE_MS = 0;
        public static int CONST_SENSORTYPE_MS_T = 1;
        public static int CONST_SENSORTYPE_EC = 2;
        public static int CONST_SENSORTYPE_EC_T = 3;
        public static int CONST_SENSORTYPE_MSECT = 4;

        /// <summary>
        /// Here 0 means enabled and 1 disabled, the reverse of the VWC/EC compensation codes below,
        /// where 0 is off.
        /// </summary>
        public static int CONST_ECTEMPCALIB_ENABLE = 0;
        public static int CONST_ECTEMPCALIB_DISABLE = 1;

        /// <summary>
        /// Codes 0 and 1 are voltage output and codes 2 and 3 are current output; an odd code adds
        /// RS485, and 4 is RS485 alone.
        /// </summary>
        public static int CONST_OUTPUTTYPE_U = 0;
        public static int CONST_OUTPUTTYPE_U_RS485 = 1;
        public static int CONST_OUTPUTTYPE_I = 2;
        public static int CONST_OUTPUTTYPE_I_RS485 = 3;
        public static int CONST_OUTPUTTYPE_RS485 = 4;

        /// <summary>
        /// Range codes start at 1; no code 0 is defined, so these values never equal their
        /// positions in msUpperRange.
        /// </summary>
        public static int CONST_MOISUPPERRANGE_50 = 1;
        public static int CONST_MOISUPPERRANGE_100 = 2;

        /// <summary>
        /// Codes follow 5000, 10000, 20000 and then 2000, so a larger code does not always mean a
        /// larger range: 2000 µS/cm is code 3.
        /// </summary>
        public static int CONST_ECUPPERRANGE_5000 = 0;
        public static int CONST_ECUPPERRANGE_10000 = 1;
        public static int CONST_ECUPPERRANGE_20000 = 2;
        public static int CONST_ECUPPERRANGE_2000 = 3;

        public static int CONST_VWCECCOMPENSATE_OFF = 0;
        public static int CONST_VWCECCOMPENSATE_ON = 1;

        /// <summary>
        /// The constructor labels code 0 as external plus internal temperature and code 1 as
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
        /// The EC temperature coefficient runs from 0 to 100 with a default of 20; nothing in this
        /// class checks a value against these limits.
        /// </summary>
        public static int CONST_ECTEMPCOFF_MIN = 0;
        public static int CONST_ECTEMPCOFF_DEFAULT = 20;
        public static int CONST_ECTEMPCOFF_MAX = 100;

        /// <summary>
        /// The salt and TDS coefficients share the range 20–100 with a default of 50, unlike the EC
        /// coefficient, whose minimum is 0.
        /// </summary>
        public static int CONST_SALTCOFF_MIN = 20;
        public static int CONST_SALTCOFF_DEFAULT = 50;
        public static int CONST_SALTCOFF_MAX = 100;

        public static int CONST_TDSCOFF_MIN = 20;
        public static int CONST_TDSCOFF_DEFAULT = 50;
        public static int CONST_TDSCOFF_MAX = 100;

        /// <summary>
        /// These three codes are the values stored in both aqParam lists, at positions 0, 1 and 2.
        /// </summary>
        public static int CONST_AQPARAMTYPE_TEMP = 0;
        public static int CONST_AQPARAMTYPE_VWC = 1;
        public static int CONST_AQPARAMTYPE_ECCALIBED = 2;

        // 调试模式使能密码
        public static ushort DEBUGENABLE_PASSWORD1 = 0x079D;
        /// <summary>
        /// The two debug values are plain static fields, so unlike the const and readonly members,
        /// any code can change them at runtime.
        /// </summary>
        public static ushort DEBUGENABLE_PASSWORD2 = 0x07A1;

        // 出厂调零
        public static ushort FACTORY_AD_AIR_LOW = 0x08FC;
        /// <summary>
        /// In decimal the air pair is 2300 to 2500 and the water pair is 1300 to 1500; each pair is
        /// 200 wide, and the air values lie above the water values.
        /// </summary>
        public static ushort FACTORY_AD_AIR_HIGH = 0x09C4;
        public static ushort FACTORY_AD_WATER_LOW = 0x0514;
        public static ushort FACTORY_AD_WATER_HIGH = 0x05DC;


        // 电导率单位
        public static int ECUNIT_US_CM = 0;
        public static int ECUNIT_DS_M = 1;
        public static int ECUNIT_MS_CM = 2;

        // 盐分单位
        public static int SALTUNIT_MG_L = 0;
        /// <summary>
        /// Salt and TDS units use the same numbering, mg/L 0, ppm 1, ppt 2, but the constructor
        /// builds no list for either.
        /// </summary>
        public static int SALTUNIT_PPM = 1;
        public static int SALTUNIT_PPT = 2;

        // 总溶解固体单位
        public static int TDSUNIT_MG_L = 0;
        public static int TDSUNIT_PPM = 1;
        public static int TDSUNIT_PPT = 2;

        //DAC模式
        public static ushort CONST_DACMODE_NORMAL = 0;
        /// <summary>
        /// DAC mode codes are typed ushort, unlike most codes above. The mode register 0xF02F sits
        /// right before the eight DAC calibration registers 0xF030 to 0xF037, which hold four
        /// voltage entries followed by four current entries.
        /// </summary>
        public static ushort CONST_DACMODE_MIN = 1;
        public static ushort CONST_DACMODE_MAX = 2;

        //-----------------------------------------------------------------
        //  通道定义
        //-----------------------------------------------------------------

        // 输入通道数
        public static ushort CHANNEL_TOTALNUM_SNRINPUT = 9;
        // 归一化电容
        public static ushort MBR_MEASVALUE_CHN0 = 0;
        // 体积含水率
        public static ushort MBR_MEASVALUE_CHN1 = 1;
        // 电导率E25
        public static ushort MBR_MEASVALUE_CHN2 = 2;
        // 电导率Bulk
        public static ushort MBR_MEASVALUE_CHN3 = 3;
        // 盐分
        public static ushort MBR_MEASVALUE_CHN4 = 4;
        // TDS
        public static ushort MBR_MEASVALUE_CHN5 = 5;

        //-----------------------------------------------------------------
        //  通讯保持寄存器地址定义
        //-----------------------------------------------------------------

        //-----------------------------------------------------------------
        //  测量参数配置
        //-----------------------------------------------------------------
        // 传感器配置参数-块定义地址
        public static ushort REG_SNRUSRCFG_NUM = 6;
        // 土壤盐分类型
        public static ushort REG_SNRUSRCFG_SOILTYPE = 0x0020;
        // 温度单位
        public static ushort REG_SNRUSRCFG_TEMPUNIT = 0x0021;
        // 电导率的温度系数
        public static ushort REG_SNRUSRCFG_ECTEMPCOFF = 0x0022;
        // 盐分系数
        public static ushort REG_SNRUSRCFG_SALTCOFF = 0x0023;
        // 溶解固体总量系数
        public static ushort REG_SNRUSRCFG_TDSCOFF = 0x0024;
        // EC测量方式
        public static ushort REG_SNRUSRCFG_ECMEASMETHOD = 0x0025;
        // AQParam类型
        public static ushort REG_AQPARAMTYPE_NUM = 2;
        /// <summary>
        /// The two type registers are adjacent, so REG_AQPARAMTYPE_NUM = 2 spans 0x002A and 0x002B.
        /// They start four addresses past the end of the six-register block 0x0020 to 0x0025.
        /// </summary>
        public static ushort REG_SNRUSRCFG_AQ0PARAMTYPE = 0x002A;
        public static ushort REG_SNRUSRCFG_AQ1PARAMTYPE = 0x002B;

        // 传感器自定义参数段点-块定义地址
        public static ushort MBR_VWCUDF_SEG_NUM = 5;
        // K0
        public static ushort MBR_VWCUDF_SEG0 = 0x0060;
        // K1
        public static ushort MBR_VWCUDF_SEG1 = 0x0061;
        // K2
        public static ushort MBR_VWCUDF_SEG2 = 0x0062;
        // K3
        public static ushort MBR_VWCUDF_SEG3 = 0x0063;
        // K4
        public static ushort MBR_VWCUDF_SEG4 = 0x0064;

        // 传感器自定义参数系数-块定义地址
        public static ushort MBR_VWCUDF_COFF_NUM = 32;
        // A0
        public static ushort MBR_VWCUDF_COFF00 = 0x0070;
        // B0
        public static ushort MBR_VWCUDF_COFF01 = 0x0072;
        // C0
        public static ushort MBR_VWCUDF_COFF02 = 0x0074;
        // D0
        public static ushort MBR_VWCUDF_COFF03 = 0x0076;
        // A1
        public static ushort MBR_VWCUDF_COFF10 = 0x0078;
        // B1
        public static ushort MBR_VWCUDF_COFF11 = 0x007A;
        // C1
        public static ushort MBR_VWCUDF_COFF12 = 0x007C;
        // D1
        public static ushort MBR_VWCUDF_COFF13 = 0x007E;
        // A2
        public static ushort MBR_VWCUDF_COFF20 = 0x0080;
        // B2
        public static ushort MBR_VWCUDF_COFF21 = 0x0082;
        // C2
        public static ushort MBR_VWCUDF_COFF22 = 0x0084;
        // D2
        public static ushort MBR_VWCUDF_COFF23 = 0x0086;
        // A3
        public static ushort MBR_VWCUDF_COFF30 = 0x0088;
        // B3
        public static ushort MBR_VWCUDF_COFF31 = 0x008A;
        // C3
        public static ushort MBR_VWCUDF_COFF32 = 0x008C;
        // D3
        public static ushort MBR_VWCUDF_COFF33 = 0x008E;

        /// <summary>
        /// This is the same address as REG_SNRUSRCFG_SOILTYPE, so either name reaches the first
        /// register of the six-register user-config block.
        /// </summary>
        public static ushort MBR_SOILTYPE = 0x0020;
        /// <summary>
        /// 0x0030 lies outside the span 0x0020 to 0x0025 that REG_SNRUSRCFG_NUM counts, so a block
        /// transfer sized by that count does not include it.
        /// </summary>
        public static ushort REG_SNRUSRCFG_ECTEMPCALIB = 0x0030;

        //-----------------------------------------------------------------
        //  通讯参数配置
        //-----------------------------------------------------------------
        // RS485 端口定义
        public static ushort MBR_USART_NUM = 8;
        // RS485通讯地址
        public static ushort MBR_USART_ADDRESS = 0x0200;
        // RS485通讯波特率
        public static ushort MBR_USART_BAUDRATE = 0x0201;
        // RS485通讯协议
        public static ushort MBR_USART_PROTOCOL = 0x0202;
        // RS485通讯校验方式
        public static ushort MBR_USART_PARITY = 0x0203;
        // RS485通讯数据位
        public static ushort MBR_USART_DATABITS = 0x0204;
        // RS485通讯停止位
        public static ushort MBR_USART_STOPBITS = 0x0205;
        // RS485通讯响应时间
        public static ushort MBR_USART_RESPONSEDELAY = 0x0206;
        // 主动输出间隔
        public static ushort MBR_USART_ACTIVEOUTPUTINTERVAL = 0x0207;

        //-----------------------------------------------------------------
        //  传感器信息
        //-----------------------------------------------------------------
        // 传感器型号/传感器种类/硬件版本/软件版本--占用端口
        public static ushort MBR_DEVICE_NAMEVERSION_NUM = 4;
        // 传感器ModuleName 第1部分~传感器ModuleName 第2部分
        public static ushort MBR_DEVICE_MODULENAME1 = 0x0210;
        /// <summary>
        /// The two name registers and the two version registers below form one run, 0x0210 to
        /// 0x0213, which is the four that MBR_DEVICE_NAMEVERSION_NUM counts.
        /// </summary>
        public static ushort MBR_DEVICE_MODULENAME2 = 0x0211;
        // 硬件版本~软件版本 0x0212~0x0213
        public static ushort MBR_DEVICE_VERSION1 = 0x0212;
        public static ushort MBR_DEVICE_VERSION2 = 0x0213;

        /// <summary>
        /// This counts the single register at 0xEF00, which sits apart from every other block here.
        /// </summary>
        public static ushort MBR_ADDTCFG_NUM = 1;
        // RS485通讯地址转换
        public static ushort MBR_USART_SWITCHADDRESS = 0xEF00;

        //-----------------------------------------------------------------
        //  系统生产定义
        //-----------------------------------------------------------------
        // 系统生产配置信息,制式：年/月日/时分
        public static ushort MBR_D_MODINFO_NUM = 4;
        /// <summary>
        /// Year, month-day, hour-minute and product id occupy 0xF000 to 0xF003, the four registers
        /// MBR_D_MODINFO_NUM counts.
        /// </summary>
        public static ushort MBR_D_MODINFO_YYYY = 0xF000;
        public static ushort MBR_D_MODINFO_MMDD = 0xF001;
        public static ushort MBR_D_MODINFO_HHMM = 0xF002;
        public static ushort MBR_D_MODINFO_PRODUCTID = 0xF003;

        // 系统运行模式和管理权限
        public static ushort MBR_D_MEASUREMODE = 0xF010;
        // 系统重新启动，该寄存器按写权限目前系统，当没有调试使能权限时，不允许操作
        public static ushort MBR_D_RESTART = 0xF011;
        // 系统时间校正
        public static ushort MBR_D_SYSTEMOFFSET = 0xF012;
        // 系统调试使能
        public static ushort MBR_D_DEBUGENABLE_PASSWORD_NUM = 2;
        /// <summary>
        /// The two debug-enable registers are consecutive, 0xF005 and 0xF006, matching
        /// MBR_D_DEBUGENABLE_PASSWORD_NUM = 2.
        /// </summary>
        public static ushort MBR_D_DEBUGENABLE_PASSWORD1 = 0xF005;
        /// <summary>
        /// The addresses 0xF010 to 0xF012 below carry two sets of names: MBR_D_MEASUREMODE, RESTART
        /// and SYSTEMOFFSET, and the first three MBR_SENSORDEF_ fields, so either name reaches the
        /// same register. MBR_SENSORDEF_NUM = 5 spans 0xF010 to 0xF014, and TEMPSENSORSEL at 0xF015
        /// lies one past that span.
        /// </summary>
        public static ushort MBR_D_DEBUGENABLE_PASSWORD2 = 0xF006;

        // 系统传感器定义
        public static ushort MBR_SENSORDEF_NUM = 5;
        // 传感器定义
        public static ushort MBR_SENSORDEF_SENSORTYPE = 0xF010;
        // 输出模式
        public static ushort MBR_SENSORDEF_OUTPUTTYPE = 0xF011;
        // 体积含水率响应范围
        public static ushort MBR_SENSORDEF_MSUPPERRANGE = 0xF012;
        // 电导率响应范围
        public static ushort MBR_SENSORDEF_ECUPPERRANGE = 0xF013;
        // 水分受电导率影响补偿使能
        public static ushort MBR_SENSORDEF_VWCECCOMPENSATE = 0xF014;
        // 温度传感器的工作方式
        public static ushort MBR_SENSORDEF_TEMPSENSORSEL = 0xF015;

        // 系统出厂调零--块定义数据
        public static ushort MBR_FACTORYMEAS_NUM = 2;
        // 干燥空气中AD值
        public static ushort MBR_FACTORYMEAS_MSFACTORYRAWAD = 0xF020;
        // 纯水中AD值
        public static ushort MBR_FACTORYMEAS_ECFACTORYRAWAD = 0xF021;

        // 现场调零--块定义数据
        public static ushort MBR_ENGCALIB_NUM = 2;
        // 干燥空气 调零
        public static ushort MBR_ENGCALIB_AIR = 0xF100;
        // 纯水 调零
        public static ushort MBR_ENGCALIB_WATER = 0xF101;

        //-----------------------------------------------------------------
        //  系统定标系数定义
        //-----------------------------------------------------------------
        // 系统电导率出厂定标系数--块定义地址
        public static ushort REG_ECCALIB_ECNUM = 2;
        // 系统电导率出厂定标系数--纯水对应0us/cm
        public static ushort REG_ECCALIB_EC0 = 0xF110;
        // 系统电导率出厂定标系数--干燥对应20000us/cm
        public static ushort REG_ECCALIB_EC20000 = 0xF111;

        // 系统温度出厂定标系数--块定义地址
        public static ushort REG_ENGCALIB_TEMPNUM = 1;
        // 系统温度出厂定标系数--仅第1个
        public static ushort REG_ENGCALIB_TEMP = 0xF120;

        //-----------------------------------------------------------------
        //  电流输出配置和校准定义
        //-----------------------------------------------------------------
        public static ushort MBR_DACMODE_NUM = 1;
        // DAC输出模式配置
        public static ushort MBR_DACMODE = 0xF02F;

        // 相应索引下的DAC输出校准配置--DAC索引0 --块定义地址
        public static ushort MBR_DACCALIBIDX_NUM = 8;
        // 当前传感器参数采集电压
        public static ushort MBR_DACCALIBIDX_VLOT = 0xF030;  // VIN 电压模式
        // 采集电压43视为满量程电压
        public static ushort MBR_DACCALIBIDX_VHIT = 0xF031;  
        // 用户配置VIN最小值
        public static ushort MBR_DACCALIBIDX_VLOM = 0xF032;
        // 用户配置VIN最大值
        public static ushort MBR_DACCALIBIDX_VHIM = 0xF033;
        // 当前传感器参数采集电流
        public static ushort MBR_DACCALIBIDX_ILOT = 0xF034;  // VIN 电流模式
        // 采集电压20mA视为满量程电流
        public static ushort MBR_DACCALIBIDX_IHIT = 0xF035;  
        // 用户配置IIN 4mA
        public static ushort MBR_DACCALIBIDX_ILOM = 0xF036;  
        // 用户配置IIN 20mA
        public static ushort MBR_DACCALIBIDX_IHIM = 0xF037;

        /// <summary>
        /// The runtime runs this once, before any static member is first used. The order of Add
        /// calls fixes each entry's position in its list. The lists are public and mutable, so
        /// anything a caller adds or removes later is seen by every other reader.
        /// </summary>
        static MEC20DataModel()
        {
            //-----------------------------------------------------------------
            //  常量设置
            //-----------------------------------------------------------------
            DataItem v_DataItem;
            //-----------------------------------------------------------------
            v_DataItem = new DataItem();
            v_DataItem.name = "1200bps";
            v_DataItem.value = SERCOMM_BAUDRATE_1200;
            // Baud entries are added in code order, so position equals value: 9600bps is at index
            // 3 with value 3.
            commBaudrate.Add(v_DataItem);

            // A fresh DataItem is made for every entry. If DataItem is a class and one instance
            // were reused, every entry would show the last name and value written.
            v_DataItem = new DataItem();
            v_DataItem.name = "2400bps";
            v_DataItem.value = SERCOMM_BAUDRATE_2400;
            commBaudrate.Add(v_DataItem);

            v_DataItem = new DataItem();
            v_DataItem.name = "4800bps";
            v_DataItem.value = SERCOMM_BAUDRATE_4800;
            commBaudrate.Add(v_DataItem);

            v_DataItem = new DataItem();
            v_DataItem.name = "9600bps";
            v_DataItem.value = SERCOMM_BAUDRATE_9600;
            commBaudrate.Add(v_DataItem);

            v_DataItem = new DataItem();
            v_DataItem.name = "19200bps";
            v_DataItem.value = SERCOMM_BAUDRATE_19200;
            commBaudrate.Add(v_DataItem);

            v_DataItem = new DataItem();
            v_DataItem.name = "38400bps";
            v_DataItem.value = SERCOMM_BAUDRATE_38400;
            commBaudrate.Add(v_DataItem);
            //-----------------------------------------------------------------
            v_DataItem = new DataItem();
            v_DataItem.name = "Modbus-RTU";
            v_DataItem.value = SERCOMM_PROTOCOL_MODRTU;
            commProtocol.Add(v_DataItem);

            v_DataItem = new DataItem();
            v_DataItem.name = "Modbus-ASCII";
            v_DataItem.value = SERCOMM_PROTOCOL_MODASC;
            commProtocol.Add(v_DataItem);
            //-----------------------------------------------------------------
            v_DataItem = new DataItem();
            // Parity entries land at positions 0, 1 and 2 with values none 0, even 1, odd 2, so
            // position and value agree.
            v_DataItem.name = "无校验";
            v_DataItem.value = SERCOMM_PARITY_NONE;
            commParity.Add(v_DataItem);

            v_DataItem = new DataItem();
            v_DataItem.name = "偶校验";
            v_DataItem.value = SERCOMM_PARITY_EVEN;
            commParity.Add(v_DataItem);

            v_DataItem = new DataItem();
            v_DataItem.name = "奇校验";
            v_DataItem.value = SERCOMM_PARITY_ODD;
            commParity.Add(v_DataItem);
            //-----------------------------------------------------------------
            v_DataItem = new DataItem();
            // Only the 8-bit entry is added, so position 0 holds value 1; matching by position
            // instead of value would pick the wrong code.
            v_DataItem.name = "8位";
            v_DataItem.value = SERCOMM_DATABITS_8;
            commDatabits.Add(v_DataItem);
            //-----------------------------------------------------------------
            v_DataItem = new DataItem();
            // Stop-bit entries sit at positions matching their codes: 1 bit → 0, 2 bits → 1.
            v_DataItem.name = "1位";
            v_DataItem.value = SERCOMM_STOPBITS_1;
            commStopbits.Add(v_DataItem);

            v_DataItem = new DataItem();
            v_DataItem.name = "2位";
            v_DataItem.value = SERCOMM_STOPBITS_2;
            commStopbits.Add(v_DataItem);
            //-----------------------------------------------------------------
            v_DataItem = new DataItem();
            // Four soil entries with values 0–3 are added; SOILTYPE_UDF0 = 4 gets no entry, so a
            // device value of 4 has no match in this list.
            v_DataItem.name = "矿物质土(MINERAL)";
            v_DataItem.value = SOILTYPE_MINERAL;
            soilType.Add(v_DataItem);

            v_DataItem = new DataItem();
            v_DataItem.name = "沙土(SAND)";
            v_DataItem.value = SOILTYPE_SAND;
            soilType.Add(v_DataItem);

            v_DataItem = new DataItem();
            v_DataItem.name = "粘土(CLAY)";
            v_DataItem.value = SOILTYPE_CLAY;
            soilType.Add(v_DataItem);

            v_DataItem = new DataItem();
            v_DataItem.name = "有机质土(ORGANIC)";
            v_DataItem.value = SOILTYPE_ORGANIC;
            soilType.Add(v_DataItem);
            //-----------------------------------------------------------------
            v_DataItem = new DataItem();
            v_DataItem.name = "摄氏度(℃)";
            v_DataItem.value = CONST_TEMPUNIT_C;
            tempUnit.Add(v_DataItem);

            v_DataItem = new DataItem();
            v_DataItem.name = "华氏度(℉)";
            v_DataItem.value = CONST_TEMPUNIT_F;
            tempUnit.Add(v_DataItem);
            //-----------------------------------------------------------------
            v_DataItem = new DataItem();
            // Continuous measurement is code 0 and measure-on-request is code 1, at matching
            // positions.
            v_DataItem.name = "连续测量";
            v_DataItem.value = CONST_ECMEASMETHOD_CONTINIOUS;
            ecMeasMethod.Add(v_DataItem);

            v_DataItem = new DataItem();
            v_DataItem.name = "请求数据时测量";
            v_DataItem.value = CONST_ECMEASMETHOD_REQUEST;
            ecMeasMethod.Add(v_DataItem);
            //-----------------------------------------------------------------
            //-----------------------------------------------------------------
            v_DataItem = new DataItem();
            // This is the only sensor-type entry: position 0 holds value 4, not 0.
            v_DataItem.name = "水分/电导率/温度";
            v_DataItem.value = CONST_SENSORTYPE_MSECT;
            sensorType.Add(v_DataItem);
            //-----------------------------------------------------------------
            v_DataItem = new DataItem();
            // The five output entries go in at positions 0–4, equal to their codes.
            v_DataItem.name = "电压";
            v_DataItem.value = CONST_OUTPUTTYPE_U;
            outputType.Add(v_DataItem);

            v_DataItem = new DataItem();
            v_DataItem.name = "电压+RS485";
            v_DataItem.value = CONST_OUTPUTTYPE_U_RS485;
            outputType.Add(v_DataItem);

            v_DataItem = new DataItem();
            v_DataItem.name = "电流";
            v_DataItem.value = CONST_OUTPUTTYPE_I;
            outputType.Add(v_DataItem);

            v_DataItem = new DataItem();
            v_DataItem.name = "电流+RS485";
            v_DataItem.value = CONST_OUTPUTTYPE_I_RS485;
            outputType.Add(v_DataItem);

            v_DataItem = new DataItem();
            v_DataItem.name = "RS485";
            v_DataItem.value = CONST_OUTPUTTYPE_RS485;
            outputType.Add(v_DataItem);
            //-----------------------------------------------------------------
            v_DataItem = new DataItem();
            // The entries follow the code order rather than the range order, so the list reads
            // 5000, 10000, 20000, 2000 with values 0–3.
            v_DataItem.name = "5000us/cm";
            v_DataItem.value = CONST_ECUPPERRANGE_5000;
            ecUpperRange.Add(v_DataItem);

            v_DataItem = new DataItem();
            v_DataItem.name = "10000us/cm";
            v_DataItem.value = CONST_ECUPPERRANGE_10000;
            ecUpperRange.Add(v_DataItem);

            v_DataItem = new DataItem();
            v_DataItem.name = "20000us/cm";
            v_DataItem.value = CONST_ECUPPERRANGE_20000;
            ecUpperRange.Add(v_DataItem);

            v_DataItem = new DataItem();
            v_DataItem.name = "2000us/cm";
            v_DataItem.value = CONST_ECUPPERRANGE_2000;
            ecUpperRange.Add(v_DataItem);
            //-----------------------------------------------------------------
            v_DataItem = new DataItem();
            // Off is code 0 at position 0 and on is code 1 at position 1.
            v_DataItem.name = "关闭水分电导率补偿";
            v_DataItem.value = CONST_VWCECCOMPENSATE_OFF;
            ecVwcEcCompensate.Add(v_DataItem);

            v_DataItem = new DataItem();
            v_DataItem.name = "打开水分电导率补偿";
            v_DataItem.value = CONST_VWCECCOMPENSATE_ON;
            ecVwcEcCompensate.Add(v_DataItem);
            //-----------------------------------------------------------------
            v_DataItem = new DataItem();
            v_DataItem.name = "外部+内部温度";
            v_DataItem.value = CONST_TEMPSENSORSEL_OUTTER;
            tempSensorSel.Add(v_DataItem);

            v_DataItem = new DataItem();
            v_DataItem.name = "内部温度";
            v_DataItem.value = CONST_TEMPSENSORSEL_INNER;
            tempSensorSel.Add(v_DataItem);
            //-----------------------------------------------------------------
            v_DataItem = new DataItem();
            // Enable is added first because its code is 0, keeping position equal to value in this
            // list.
            v_DataItem.name = "开启温补";
            v_DataItem.value = CONST_ECTEMPCALIB_ENABLE;
            ecTempCalib.Add(v_DataItem);

            v_DataItem = new DataItem();
            v_DataItem.name = "关闭温补";
            v_DataItem.value = CONST_ECTEMPCALIB_DISABLE;
            ecTempCalib.Add(v_DataItem);
            //-----------------------------------------------------------------
            //-----------------------------------------------------------------
            v_DataItem = new DataItem();
            // EC units take codes 0–2 in the order µS/cm, dS/m, mS/cm; position equals value.
            v_DataItem.name = "us/cm";
            v_DataItem.value = ECUNIT_US_CM;
            ecUnit.Add(v_DataItem);

            v_DataItem = new DataItem();
            v_DataItem.name = "ds/m";
            v_DataItem.value = ECUNIT_DS_M;
            ecUnit.Add(v_DataItem);
            
            v_DataItem = new DataItem();
            v_DataItem.name = "ms/cm";
            v_DataItem.value = ECUNIT_MS_CM;
            ecUnit.Add(v_DataItem);
            
            // The moisture range entries hold values 1 and 2 at positions 0 and 1, so position and
            // value differ by one: 100% is index 1, value 2.
            v_DataItem = new DataItem();
            v_DataItem.name = "50%";
            v_DataItem.value = CONST_MOISUPPERRANGE_50;
            msUpperRange.Add(v_DataItem);

            v_DataItem = new DataItem();
            v_DataItem.name = "100%";
            v_DataItem.value = CONST_MOISUPPERRANGE_100;
            msUpperRange.Add(v_DataItem);

            // Each of the three items is added to both aqParam lists in the same order, so both
            // lists show temperature 0, moisture 1 and EC 2 at matching positions.
            v_DataItem = new DataItem();
            v_DataItem.name = "温度";
            v_DataItem.value = CONST_AQPARAMTYPE_TEMP;
            aqParam0.Add(v_DataItem);
            aqParam1.Add(v_DataItem);

            v_DataItem = new DataItem();
            v_DataItem.name = "水分";
            v_DataItem.value = CONST_AQPARAMTYPE_VWC;
            aqParam0.Add(v_DataItem);
            aqParam1.Add(v_DataItem);

            v_DataItem = new DataItem();
            v_DataItem.name = "电导";
            v_DataItem.value = CONST_AQPARAMTYPE_ECCALIBED;
            aqParam0.Add(v_DataItem);
            aqParam1.Add(v_DataItem);

        }
    }
}
